/*
 * Builds a report page over the shared list KonfigurationOperation._reports. On init it gathers
 * the distinct brick columns across all reports, sorted by brickOrder. Typing in the filter
 * narrows the shown reports by terminal name or IP address. Export always serializes the full
 * shared list, not the filtered view, into a timestamped JSON file.
 */
using CommunityToolkit.Maui.Storage;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;

using BRIRENEX.APP.Models;

namespace BRIRENEX.GO.Components.Pages;

public partial class Reports
{
    List<(string brickId, string brickName, int brickOrder)> brickIds = new();

    private string? filter;
    private List<KonfigurationReport>? reports;

    /// <summary>
    /// The first export dialog opens in the parent of the current working directory.
    /// </summary>
    private string Exportfolder = Path.GetDirectoryName(Environment.CurrentDirectory)!;

    private readonly JsonSerializerOptions _jsonOptions = new()
    {
        DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
        WriteIndented = true,
        Encoder = JavaScriptEncoder.Create(UnicodeRanges.BasicLatin, UnicodeRanges.All)
    };

    protected override async Task OnInitializedAsync()
    {
        reports = KonfigurationOperation._reports;
        foreach (var report in reports)
        {
            if (report is not null)
            {
                brickIds.AddRange(report.ScriptResponse.Select(b => (b.brickId, b.brickDescription, b.brickOrder)).ToList());
            }
        }

        // Distinct compares the whole tuple, so one brickId with two different descriptions or
        // orders stays as two entries.
        brickIds = brickIds.Distinct().OrderBy(b => b.brickOrder).ToList();
    }

    private async Task exportFile()
    {
        var fileName = "Skript-Reports-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".json";
        var configString = JsonSerializer.Serialize(KonfigurationOperation._reports, _jsonOptions);
        // UTF-8 without byte-order mark, as JSON readers expect.
        var bytes = System.Text.Encoding.UTF8.GetBytes(configString);
        using var fs = new MemoryStream(bytes);
        fs.Position = 0;
        var fileSaverResult = await FileSaver.Default.SaveAsync(Exportfolder, fileName, fs);

        if (fileSaverResult.IsSuccessful)
        {
            // The next export opens in the folder of the last successful save.
            Exportfolder = Path.GetDirectoryName(fileSaverResult.FilePath)!;
        }
    }

    private void Filter(ChangeEventArgs e)
    {
        // Only the input is lowered; SICCTName is lowered too, so name matching ignores case,
        // while the IP is matched as stored.
        filter = e.Value!.ToString()!.ToLower();
        if (filter is not null)
        {
            reports = KonfigurationOperation._reports.Where(f => f.Kartenterminal.SICCTName.ToLower().Contains(filter) || f.Kartenterminal.IpAdresse.Contains(filter)).ToList();
        }
        else
        {
            reports = KonfigurationOperation._reports;
        }
    }
}
