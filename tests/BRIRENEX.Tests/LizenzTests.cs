using System.Text;
using Bunit;
using BRIRENEX.GO.Components.Pages;
using Xunit;

namespace BRIRENEX.Tests;

public class LizenzTests : IDisposable
{
    private readonly BunitContext ctx = new();
    private readonly string pickFolder = Directory.CreateTempSubdirectory().FullName;

    public LizenzTests()
    {
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        Environment.SetEnvironmentVariable("BRIRENEX_PICK", pickFolder);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("BRIRENEX_PICK", null);
        ctx.Dispose();
    }

    /// <summary>A token in the form the licence portal hands out: JWT plus the server address as 4th segment.</summary>
    private static string Token()
    {
        var url = Setup.Services + "/lizenzserver/api/GetLicenceFile";
        var segment = Convert.ToBase64String(Encoding.UTF8.GetBytes(url)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        return "eyJhbGciOiJSUzI1NiJ9.eyJzdWIiOiJ0ZXN0In0.c2lnbmF0dXJl." + segment;
    }

    private IRenderedComponent<Lizenz> OpenActivation()
    {
        var page = ctx.Render<Lizenz>();
        Assert.Contains("Keine Paket-Lizenz vorhanden!", page.Markup);
        page.Find("button.btn-outline-danger.shadow").Click();
        return page;
    }

    [Fact]
    public void ImportedLicenceFileOffersActivation()
    {
        File.WriteAllText(Path.Combine(pickFolder, "kunde.lic"), Token());
        var page = OpenActivation();
        page.FindAll("button").First(b => b.TextContent.Contains("Lizenzdatei auswählen")).Click();
        page.WaitForAssertion(() => Assert.Contains("Lizenz aktivieren", page.Find(".modal-body").TextContent));
        Assert.Contains("Klicken Sie jetzt auf", page.Markup);
    }

    [Fact]
    public void FileThatIsNoTokenIsRefused()
    {
        File.WriteAllText(Path.Combine(pickFolder, "kaputt.lic"), "kein token");
        var page = OpenActivation();
        page.FindAll("button").First(b => b.TextContent.Contains("Lizenzdatei auswählen")).Click();
        page.WaitForAssertion(() => Assert.Contains("nicht das richtige Format", page.Markup));
    }

    [Fact]
    public void ActivationShowsTheLicenceServersRefusal()
    {
        Setup.StandInRunning();
        var page = OpenActivation();
        page.Find("textarea").Input(Token());
        page.FindAll("button").First(b => b.TextContent == "Lizenz aktivieren").Click();
        page.WaitForAssertion(() => Assert.Contains("Keine Lizenz für dieses Token", page.Find(".modal-body").TextContent), TimeSpan.FromSeconds(10));
        Assert.Null(BRIRENEX.APP.Data.Parameter.getParameter("LicenceName"));
    }
}
