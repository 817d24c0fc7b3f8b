using Bunit;
using BRIRENEX.APP.Models;
using Xunit;
using Store = BRIRENEX.APP.Data.Parameter;

namespace BRIRENEX.Tests;

public class ParameterTests : BunitContext
{
    /// <summary>
    /// Null when no entry has that name.
    /// </summary>
    static ParameterModel Stored(string name) => Store.getAllParameter().FirstOrDefault(p => p.Parametername == name);

    /// <summary>
    /// Finds a row by its first cell, the parameter name. Null if there is none.
    /// </summary>
    static AngleSharp.Dom.IElement Row(IRenderedComponent<GO.Components.Pages.Parameter> cut, string name) =>
        cut.FindAll("tbody tr").FirstOrDefault(r => r.QuerySelector("td").TextContent == name);

    [Fact]
    public void PageListsTheParametersAndStoresAChangedValue()
    {
        // Starts from the defaults, because the other tests change the shared store.
        Store.resetAllParameter();
        var cut = Render<GO.Components.Pages.Parameter>();
        Assert.Equal(Store.getAllParameter().Count, cut.FindAll("tbody tr").Count);
        Assert.Contains("Standard-Administrationspasswort", Row(cut, "CardTerminalStandardPassword").TextContent);

        // The change is stored at once. The default and the standard flag are left as they were.
        Row(cut, "CardTerminalStandardPassword").QuerySelector("input").Change("geheim99");

        var stored = Stored("CardTerminalStandardPassword");
        Assert.Equal("geheim99", stored.Parameterwert);
        Assert.Equal("12345678", stored.ParameterDefault);
        Assert.True(stored.standard);
    }

    [Fact]
    public void OnlyNonStandardParametersCanBeDeleted()
    {
        Store.resetAllParameter();
        Store.setParameter("CardTerminal_KT1_Password", "pw", "Administrationspasswort für KT1");
        var cut = Render<GO.Components.Pages.Parameter>();
        // Only the added non-standard entry has a delete button.
        Assert.Single(cut.FindAll("tbody button"));

        Row(cut, "CardTerminal_KT1_Password").QuerySelector("button").Click();

        Assert.Null(Stored("CardTerminal_KT1_Password"));
        Assert.Null(Row(cut, "CardTerminal_KT1_Password"));
        Assert.NotNull(Stored("CardTerminalStandardAdminUser"));
    }

    [Fact]
    public void ResetRestoresTheDefaultsAndKeepsTheLicenceEntries()
    {
        // A changed default, an added terminal entry and a licence entry: the reset must restore,
        // drop and keep them, in that order.
        Store.setParameter("CardTerminalStandardAdminUser", "root", null, true);
        Store.setParameter("CardTerminal_KT1_User", "kt1", null);
        Store.setParameter("LicenceIssuer", "Aussteller", "Lizenzherausgeber", true);
        var cut = Render<GO.Components.Pages.Parameter>();

        // The small buttons delete single rows; this selector picks the page-wide reset.
        cut.Find("button.btn-outline-danger.shadow:not(.btn-sm)").Click();

        Assert.Equal("admin", Stored("CardTerminalStandardAdminUser").Parameterwert);
        Assert.Null(Stored("CardTerminal_KT1_User"));
        Assert.Equal("Aussteller", Stored("LicenceIssuer").Parameterwert);
        Assert.Null(Row(cut, "CardTerminal_KT1_User"));
        Assert.NotNull(Row(cut, "LicenceIssuer"));
    }
}
