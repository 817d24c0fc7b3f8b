/*
 * Two render checks: MainLayout, given a body fragment, shows the six menu entries inside nav and
 * the body inside main, and the Information page shows its release and version labels.
 */
using Bunit;
using BRIRENEX.GO.Components.Layout;
using BRIRENEX.GO.Components.Pages;
using Microsoft.AspNetCore.Components;
using Xunit;

namespace BRIRENEX.Tests;

public class StartTests : BunitContext
{
    [Fact]
    public void LayoutShowsTheSideMenuBesideThePage()
    {
        var layout = Render<MainLayout>(p => p.Add(l => l.Body, (RenderFragment)(b => b.AddContent(0, "Seiteninhalt"))));
        foreach (var link in new[] { "KARTENTERMINALS", "DETAILS", "SKRIPT", "REPORTS", "PARAMETER", "LIZENZ" })
            Assert.Contains(link, layout.Find("nav").TextContent);
        Assert.Contains("Seiteninhalt", layout.Find("main").TextContent);
    }

    [Fact]
    public void InformationShowsSupportAndRelease()
    {
        var page = Render<Information>();
        Assert.Contains("BRIRENEX.GO Release:", page.Markup);
        Assert.Contains("Version:", page.Markup);
    }
}
