using Bunit;
using BRIRENEX.APP.Services;
using BRIRENEX.GO.Components.Pages;
using Microsoft.AspNetCore.Components;
using Xunit;

namespace BRIRENEX.Tests;

public class KartenterminalsTests : BunitContext
{
    [Fact]
    public void ScanListsTheTerminalsOfTheSubnetAndOpensTheirPages()
    {
        Setup.StandInRunning();
        Boarding.DeleteCardTerminalList();
        var page = Render<Kartenterminals>();
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll("tbody tr").Count), TimeSpan.FromSeconds(60));

        var orga = page.FindAll("tbody tr").Single(r => r.TextContent.Contains(Setup.Orga.Name));
        var cherry = page.FindAll("tbody tr").Single(r => r.TextContent.Contains(Setup.Cherry.Name));
        Assert.Contains("Worldline Healthcare GmbH", orga.TextContent);
        Assert.Contains(Setup.Orga.Mac, orga.TextContent);
        Assert.Contains("Cherry Digital Health GmbH", cherry.TextContent);
        // Without a licence no terminal is licensed.
        Assert.Contains("nein", cherry.TextContent);
        Assert.Equal("12345678", BRIRENEX.APP.Data.Parameter.getParameter($"CardTerminal_{Setup.Cherry.Name}_Password"));

        page.InvokeAsync(() => page.FindAll("tbody tr").Single(r => r.TextContent.Contains(Setup.Cherry.Name)).Click());
        page.WaitForAssertion(() => Assert.EndsWith($"detailsCherry/{Setup.Cherry.Name}/{Setup.Cherry.Ip}", Services.GetRequiredService<NavigationManager>().Uri));
        page.InvokeAsync(() => page.FindAll("tbody tr").Single(r => r.TextContent.Contains(Setup.Orga.Name)).Click());
        page.WaitForAssertion(() => Assert.EndsWith($"detailsOrga/{Setup.Orga.Name}/{Setup.Orga.Ip}", Services.GetRequiredService<NavigationManager>().Uri));

        page.InvokeAsync(() => page.Find("button").Click());
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll("tbody tr").Count), TimeSpan.FromSeconds(60));
    }

    [Fact]
    public async Task SubnetSmallerThanOneBlockIsScanned()
    {
        Setup.StandInRunning();
        Boarding.DeleteCardTerminalList();
        var found = await Boarding.CardTerminalList(Setup.Subnet.Replace(".0/24", ".0/30"), 0);
        Assert.Equal(new[] { Setup.Orga.Ip, Setup.Cherry.Ip }, found.Select(c => c.ipAddress).OrderBy(ip => ip));
        Boarding.DeleteCardTerminalList();
    }
}
