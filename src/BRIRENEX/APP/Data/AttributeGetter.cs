using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Security.Cryptography;

namespace BRIRENEX.APP.Data;

/// <summary>
/// Hilfsklasse zum Auslesen von DisplayAttribute-Eigenschaften.
/// </summary>
public static class AttributeGetter
{
    public static string DisplayName<T>(string propertyName)
    {
        // Throws NullReferenceException if T has no public property with this name.
        MemberInfo pi = typeof(T).GetProperty(propertyName)!;
        if (pi.GetCustomAttribute<DisplayAttribute>() != null)
        {
            // Falls back to the property name when the attribute exists but Name is unset.
            return pi.GetCustomAttribute<DisplayAttribute>()?.Name ?? propertyName;
        }
        return propertyName;
    }
}
