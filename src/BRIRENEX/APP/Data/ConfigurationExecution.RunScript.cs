using System.Text;
using System.Text.Json;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Services;

namespace BRIRENEX.APP.Data;

public partial class ConfigurationExecution
{
    public async Task<ScriptResponse> RunScript(string ip, string port, string password, string scriptFile)
    {
        var browser = DependencyService.Get<IBrowserService>();
        // A new client per call with a 20-second timeout; when a browser service is registered,
        // requests go through it instead of a plain handler.
        using var http = new HttpClient(browser != null ? new BrowserMessageHandler(browser) : new HttpClientHandler());
        http.Timeout = TimeSpan.FromSeconds(20);

        var reader = new Applications.CherryReaderExecutionService(http);
        // Make reader aware of device IP for authentication (some reader firmwares expect this)
        try { await reader.SetDeviceContextAsync(ip, password); } catch { }

        // Split the script text into single commands separated by ';'.
        var commands = new List<string>();
        if (!string.IsNullOrWhiteSpace(scriptFile))
        {
            // Empty pieces are dropped, so "a;;b;" yields two commands; pieces are not trimmed, so
            // surrounding whitespace is sent as is.
            var parts = scriptFile.Split(';', StringSplitOptions.RemoveEmptyEntries);
            commands.AddRange(parts);
        }

    // With no script text an empty command list is still passed on to the reader.
    var resp = await reader.ExecuteCommandsAsync(commands,1,ip);
        // Map CherryScriptResponse to ScriptResponse
        var mapped = new BRIRENEX.APP.Models.ScriptResponse();
        if (resp.Success)
        {
            // collect textual output from responses
            var sb = new StringBuilder();
            if (resp.Responses != null)
            {
                foreach (var r in resp.Responses)
                {
                    sb.AppendLine(r.RawResponse);
                }
            }

            // Attempt to decompress any base64-encoded deflate segments embedded in the responses
            try
            {
                var outputText = sb.ToString();
                // Find base64 substrings of reasonable length
                var matches = System.Text.RegularExpressions.Regex.Matches(outputText, "[A-Za-z0-9+/=]{32,}");
                var decompressedCombined = new StringBuilder();
                foreach (System.Text.RegularExpressions.Match m in matches)
                {
                    var candidate = m.Value;
                    try
                    {
                        var bytes = Convert.FromBase64String(candidate);
                        // Decompress
                        var settings = new OwaspDecompressionSettings { MaxOutputSize = 20 * 1024 * 1024 };
                        using var input = new MemoryStream(bytes);
                        var raw = DeflateDecompress.Decompress(input, false, settings);
                        // The decompressed stream is rewound before reading so the reader starts
                        // at its first byte.
                        raw.Position = 0;
                        // Latin1 maps every byte to one character, so reading never fails on byte
                        // sequences that are not valid UTF-8.
                        using var sr = new StreamReader(raw, Encoding.Latin1);
                        var decompressedText = sr.ReadToEnd();

                        // If decompressed content contains XML responses, convert each
                        if (decompressedText.Contains("<?xml") || decompressedText.Contains("<response"))
                        {
                            var reqInfo = new HTTPReqRes(null, null) { Timestamp = DateTime.Now };
                            var lines = CherryXmlConverter.ConvertResponses(decompressedText, reqInfo, null);
                            foreach (var l in lines)
                            {
                                decompressedCombined.AppendLine(l);
                            }
                        }
                    }
                    catch
                    {
                        // not base64 or decompression failed - ignore
                    }
                }

                // Converted segments replace the whole raw output rather than being appended to
                // it.
                if (decompressedCombined.Length > 0)
                {
                    // Prefer decompressed content as output text
                    mapped.Output = decompressedCombined.ToString();
                }
                else
                {
                    mapped.Output = outputText;
                }
            }
            catch
            {
                // if decompression handling fails, fallback to raw output
                mapped.Output = sb.ToString();
            }

            // If any response has error info, record it
            var err = resp.Responses?.FirstOrDefault(r => !string.IsNullOrWhiteSpace(r.ErrorMessage) || r.ErrorCode != 0);
            if (err != null)
            {
                mapped.Errors = $"{err.ErrorCode}: {err.ErrorMessage}";
            }
        }
        else
        {
            // On overall failure no output is set, only the error text.
            mapped.Errors = resp.ErrorMessage;
        }

        return mapped;
    }
}
