// Stand-in: one card terminal as listed in terminals.json, with the state it keeps in memory.
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace StandIn;

public class Terminal
{
    [JsonPropertyName("kind")] public string Kind { get; set; }
    [JsonPropertyName("name")] public string Name { get; set; }
    [JsonPropertyName("ip")] public string Ip { get; set; }
    [JsonPropertyName("mac")] public string Mac { get; set; }
    [JsonPropertyName("serial")] public string Serial { get; set; }
    [JsonPropertyName("iccsn")] public string Iccsn { get; set; }

    /// <summary>Login of the terminal; admin / 12345678 at start, a password change takes effect.</summary>
    public string User { get; set; } = "admin";
    public string Password { get; set; } = "12345678";

    /// <summary>Kind-specific settings, made by the kind's handler on first use.</summary>
    public object State { get; set; }

    /// <summary>Counts reboots and factory resets, so a test can see they happened.</summary>
    public int Reboots { get; set; }

    public bool IsOrga => Kind == "ORGA";

    /// <summary>One whole text message of the client, null once it closes (both kinds frame alike).</summary>
    public static async Task<string> Receive(WebSocket ws)
    {
        var buffer = new byte[8192];
        using var ms = new MemoryStream();
        WebSocketReceiveResult r;
        do
        {
            r = await ws.ReceiveAsync(buffer, CancellationToken.None);
            if (r.MessageType == WebSocketMessageType.Close) return null;
            ms.Write(buffer, 0, r.Count);
        } while (!r.EndOfMessage);
        return Encoding.UTF8.GetString(ms.ToArray());
    }

    public static Task Send(WebSocket ws, JsonObject m) =>
        ws.SendAsync(Encoding.UTF8.GetBytes(m.ToJsonString()), WebSocketMessageType.Text, true, CancellationToken.None);
}
