using System.Text.Json;
using Bunit;
using BRIRENEX.APP.Models;
using BRIRENEX.GO.Components.Pages;
using Xunit;

namespace BRIRENEX.Tests;

/// <summary>The Reports page shows what KonfigurationOperation holds (nothing runs scripts here).</summary>
public class ReportsTests : BunitContext
{
    /// <summary>
    /// The export is searched for here and the folder is removed in Dispose.
    /// </summary>
    private readonly string folder = Path.Combine(Setup.Home, "reports");
    /// <summary>
    /// Kept so Dispose can restore the process-wide current directory the test changes.
    /// </summary>
    private readonly string cwd = Environment.CurrentDirectory;

    public ReportsTests() => JSInterop.Mode = JSRuntimeMode.Loose;

    protected override void Dispose(bool disposing)
    {
        // _reports is static, so it is cleared here to keep these reports away from other tests.
        KonfigurationOperation._reports.Clear();
        Environment.CurrentDirectory = cwd;
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        base.Dispose(disposing);
    }

    /// <summary>
    /// A brick report whose content holds the given field/value pairs, in order.
    /// </summary>
    private static BrickReport Brick(int order, string id, string name, params (string Field, string Value)[] responses) => new()
    {
        brickOrder = order, brickId = id, brickDescription = name,
        brickContent = new ScriptResponse { Responses = responses.Select(r => new ResponseFormat { Field = r.Field, Value = r.Value }).ToList() },
    };

    [Fact]
    public async Task ReportsAreShownPerTerminalAndBrickFilteredAndExported()
    {
        // Rendered before any report is added.
        Assert.Contains("Keine Reports vorhanden.", Render<Reports>().Markup);
        var start = new DateTime(2025, 5, 6, 7, 8, 9);
        KonfigurationOperation._reports.Add(new KonfigurationReport
        {
            Kartenterminal = new KonfigurationKartenterminal { SICCTName = "ORGA-Empfang", IpAdresse = "10.0.0.21", MacAdresse = "00:0D:F8:00:00:21" },
            StartExecution = start, EndExecution = start.AddSeconds(2), ExecutionDuration = 1234,
            ScriptResponse = new List<BrickReport>
            {
                Brick(1, "GetDeviceInformation", "Geräteinformationen abfragen", ("Firmware", "4.9.1"), ("Seriennummer", "61410001")),
                Brick(2, "MakeReboot", "Reboot durchführen", ("Ergebnis", "Neustart\nausgelöst")),
            },
        });
        KonfigurationOperation._reports.Add(new KonfigurationReport
        {
            Kartenterminal = new KonfigurationKartenterminal { SICCTName = "CHERRY-Labor", IpAdresse = "10.0.0.22" },
            StartExecution = start, EndExecution = start.AddSeconds(1), ExecutionDuration = 987,
            ScriptResponse = new List<BrickReport> { Brick(1, "GetDeviceInformation", "Geräteinformationen abfragen", ("Firmware", "2.1.0")) },
        });
        // The current directory is one level down. The export must still land in the folder
        // itself, which GetFiles searches without subfolders.
        Directory.CreateDirectory(Path.Combine(folder, "cwd"));
        Environment.CurrentDirectory = Path.Combine(folder, "cwd");

        var cut = Render<Reports>();
        // Header text is collapsed to single spaces, since the markup spreads it over several
        // lines.
        string[] Terminals() => cut.FindAll("th.fixed-header").Select(h => string.Join(" ", h.TextContent.Split(default(char[]), StringSplitOptions.RemoveEmptyEntries))).ToArray();
        Assert.Equal(new[] { "ORGA-Empfang (10.0.0.21)", "CHERRY-Labor (10.0.0.22)" }, Terminals());
        Assert.Equal(new[] { "Ausführungsdaten", "Geräteinformationen abfragen", "Reboot durchführen" }, cut.FindAll("th.fixed-col").Select(h => h.TextContent.Trim()));
        var rows = cut.FindAll("table.table > tbody > tr");
        // Row 0 holds the execution data. Column 1 is the first terminal.
        Assert.Contains("1234 ms", rows[0].Children[1].TextContent);
        Assert.Equal(new[] { "Firmware:", "4.9.1", "Seriennummer:", "61410001" }, rows[1].Children[1].QuerySelectorAll("td").Select(td => td.TextContent.Trim()));
        Assert.Equal("2.1.0", rows[1].Children[2].QuerySelectorAll("td")[1].TextContent.Trim());
        // The newline is kept in the text and shown through pre-line white-space.
        Assert.Equal("Neustart\nausgelöst", rows[2].Children[1].QuerySelector("span[style*=pre-line]").TextContent);
        // A brick that a terminal did not run shows a dashed line.
        Assert.Equal("---------------------------", rows[2].Children[2].TextContent.Trim());

        // The filter ignores case and matches the IP as well as the name.
        cut.Find("input[placeholder='Kartenterminals filtern...']").Input("Cherry");
        Assert.Equal(new[] { "CHERRY-Labor (10.0.0.22)" }, Terminals());
        cut.Find("input[placeholder='Kartenterminals filtern...']").Input("10.0.0.21");
        Assert.Equal(new[] { "ORGA-Empfang (10.0.0.21)" }, Terminals());
        cut.Find("input[placeholder='Kartenterminals filtern...']").Input("xyz");
        Assert.Contains("Keine Reports mit dem Kartenterminalfilter \"xyz\" gefunden.", cut.Markup);

        // The "xyz" filter is still set, yet both reports are exported in their order: the export
        // ignores the filter.
        cut.FindAll("button").First(b => b.TextContent.Contains("Exportieren")).Click();
        var file = Assert.Single(Directory.GetFiles(folder, "Skript-Reports-*.json"));
        var exported = JsonSerializer.Deserialize<List<KonfigurationReport>>(await File.ReadAllTextAsync(file));
        Assert.Equal(new[] { "ORGA-Empfang", "CHERRY-Labor" }, exported.Select(r => r.Kartenterminal.SICCTName));
        // Compares everything by serializing both sides, so every field must survive the round
        // trip.
        Assert.Equal(JsonSerializer.Serialize(KonfigurationOperation._reports), JsonSerializer.Serialize(exported));
    }
}
