/*
 * Holds one parameter: name, value, default, description and a flag; IDE1006 is silenced for the
 * lowercase property.
 */
namespace BRIRENEX.APP.Models;
#pragma warning disable IDE1006 // Benamensrichtlinien
public class ParameterModel
{
    public string? Parametername { get; set; }
    public string? Parameterwert { get; set; }
    public string? ParameterDefault { get; set; }
    public string? Beschreibung { get; set; }
    public bool standard { get; set; }
}
#pragma warning restore IDE1006 // Benamensrichtlinien
