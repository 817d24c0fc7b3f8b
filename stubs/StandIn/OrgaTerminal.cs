// Stand-in for an ORGA card terminal's WebSocket API (wss://IP:443, no subprotocol), answering the
// JSON envelopes of shared/notes/orga-protocol.md §2 one reply per message: Auth (login, logout,
// password change), Settings (properties kept in memory with strict JSON types), System (reboot),
// Pairing (blocks and keys), Smartcard (card info, remote PIN), Update (firmware upload), Dialog
// (pairing prompt). Standing in for the Konnektor, it pushes a PIN verification or pairing prompt
// right after the client has subscribed. The terminal keeps its own IP: a static address other
// than that is refused.
using System.Net.WebSockets;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace StandIn;

/// <summary>What an ORGA terminal keeps (Terminal.State): properties, pairing blocks, the SMC-B in slot 2.</summary>
public class OrgaState
{
    public JsonObject Props;
    public JsonArray Blocks;
    public string SmcbIccsn;
    /// <summary>
    /// The SMC-B PIN is the same fixed value for every terminal, whereas on a real card it is
    /// whatever PIN the card holder set.
    /// </summary>
    public string SmcbPin = "123456";
    public int PinAttempts = 3;
    public bool PinVerified;
    /// <summary>When set, no Konnektor starts a PIN verification or pairing after a subscription.</summary>
    public bool NoKonnektor;

    public OrgaState(Terminal t)
    {
        Props = JsonNode.Parse(Defaults).AsObject();
        Props["sys_terminalName"] = t.Name;
        Props["net_hostname"] = t.Name.ToLowerInvariant();
        Props["net_lan_ipAddr"] = t.Ip;
        Props["net_lan_macAddr"] = t.Mac.ToLowerInvariant();
        Props["vendor_serialNumber"] = t.Serial;
        Props["card_smkt_iccsn"] = t.Iccsn;
        // The SMC-B ICCSN is derived from the terminal's serial (serial 123 gives the fixed prefix
        // followed by 0000000123), whereas a real terminal reads it from the card plugged in slot
        // 2.
        SmcbIccsn = "8027688311" + t.Serial.PadLeft(10, '0');
        Blocks = new JsonArray(Block(1, "RSA", 1, 2), Block(2, "ECC", 1));
    }

    /// <summary>The state of an ORGA terminal, made on first use.</summary>
    public static OrgaState Of(Terminal t)
    {
        lock (t) return (OrgaState)(t.State ??= new OrgaState(t));
    }

    public static JsonObject Block(int id, string type, params int[] keys) => new()
    {
        ["id"] = id, ["name"] = "Konnektor " + id,
        ["publicKeys"] = new JsonArray(keys.Select(k => (JsonNode)new JsonObject
        {
            ["id"] = k, ["name"] = "key" + k, ["type"] = type,
            ["key"] = Convert.ToBase64String(BitConverter.GetBytes(id * 1000 + k))
        }).ToArray())
    };

    /// <summary>
    /// Firmware, hardware, card and counter values are fixed here and equal for every terminal
    /// apart from the fields the constructor sets, whereas a real terminal reports its own.
    /// </summary>
    const string Defaults = """
    {"sys_firmwareVersion":"3.9.2","sys_firmwareBuildDate":"2024-05-17","sys_locale":"de_DE",
     "update_allowedVersionSetId":7,"update_allowedVersionSet":"3.9.x","vendor_hardwareVersion":"6141-A",
     "vendor_deviceManufacturerId":"INGHC","vendor_deviceModelName":"ORGA6141","vendor_productName":"ORGA 6141 online",
     "vendor_ciVersion":"1.0.0","vendor_url_productInfo":"https://example.invalid/orga6141","vendor_productVersion":"1.3.0",
     "sicct_tls_caList":"pu","net_lan_enabled":true,"net_lan_dhcpEnabled":false,"net_lan_subnetMask":"255.255.255.0",
     "net_lan_gatewayIpAddr":"127.0.0.1","net_dns":"127.0.0.1","gui_kioskModeEnabled":false,
     "gui_idleMessage":"Praxis Dr. Muster - Empfang 1","gui_smkt_expirationWarningEnabled":true,
     "rmi_smcb_pinEnabled":true,"rmi_pairingEHealthTerminal_enabled":true,"card_smkt_version":"4.4.0",
     "card_smkt_slotNum":4,"card_smkt_autType":"RSA","card_smkt_autCed":"2021-03-01","card_smkt_autCxd":"2026-03-01",
     "card_smkt_aut2Type":"ECC","card_smkt_aut2Ced":"2021-03-01","card_smkt_aut2Cxd":"2026-03-01",
     "card_smkt_rpsType":"CVC","card_smkt_rpsCed":"2021-03-01","card_smkt_rpsCxd":"2026-03-01",
     "card_slot1_status":0,"card_slot2_status":1,"card_slot3_status":0,"card_slot4_status":1,
     "tls_connction_status":"connected","sicct_session_status":"idle","net_vpn_connected":false,"net_vpn_shortInfo":"",
     "net_vpn_client_enabled":false,"net_vpn_client_name":"wireguard","net_vpn_client_configuration":"",
     "sicct_keepAliveIntervalSec":5,"sicct_keepAliveTimeoutSec":180,"sicct_ipAddrUnicast":"0.0.0.0",
     "sicct_blockReadTimeoutSec":10,"sicct_messageReadTimeoutSec":60,"sicct_maxErrors":10,"sicct_tls_acceptTimeoutSec":10,
     "sicct_announcementIntervalSec":300,"sicct_adminSessionEnabled":false,"sicct_access_setStatusEnabled":false,
     "sicct_access_downloadEnabled":false,"sicct_tcpPort":4742,"sicct_udpPort":4742,"sound_keyClickEnabled":true,
     "sound_acousticSignalingEnabled":true,"sound_jingleEnabled":false,"sound_volume":50,"sound_pinNoiseVolume":30,
     "sys_uptime_durationTotal":"1234:56:07","sys_uptime_durationSinceBoot":"12:34:56","sys_uptime_durationSinceFwUpdate":"345:12:00",
     "sys_boot_countTotal":42,"sys_boot_countCold":17,"sicct_connDisconn_byTerm_countTotal":3,
     "sicct_connDisconn_byTerm_countSinceBoot":0,"sicct_connDisconn_byHost_countTotal":11,
     "sicct_connDisconn_byHost_countSinceBoot":1,"card_slot1_plugCycles":5,"card_slot2_plugCycles":120,
     "card_slot3_plugCycles":0,"card_slot4_plugCycles":2,"sys_ntp_enabled":true,"sys_ntp_serverIpAddr":"127.0.0.1",
     "sys_locale_timeZone":"Europe/Berlin"}
    """;
}

public static class OrgaTerminal
{
    /// <summary>A failure answer: failure.exception.{Kind} = {error, description, ...}.</summary>
    class Fail(string kind, string error, string description, int? attempts = null, JsonArray invalid = null) : Exception(description)
    {
        public JsonObject Json()
        {
            var content = new JsonObject { ["error"] = error, ["description"] = description };
            if (attempts != null) content["attemptsRemaining"] = attempts;
            if (invalid != null) content["invalidProperties"] = invalid;
            return new JsonObject { [kind] = content };
        }
    }

    /// <summary>One connection: its login session, subscriptions, pending prompts and upload.</summary>
    class Conn
    {
        public Terminal T;
        public OrgaState S;
        public string Session;
        public bool Anonymous, Closing;
        public Dictionary<string, string> Subscriptions = new();
        public string PendingPin, PendingDialog;
        public MemoryStream Upload;
        public bool UploadComplete;
        public List<JsonObject> Push = new();
    }

    const int MaxDataLength = 4096;
    static readonly string[] UdpTopics = { "vendor_serialNumber", "sys_terminalName", "net_lan_ipAddr", "net_lan_macAddr", "sicct_udpPort", "sys_firmwareVersion", "vendor_hardwareVersion" };
    static readonly HashSet<string> Writable = new()
    {
        "gui_idleMessage", "sys_terminalName", "net_hostname", "gui_kioskModeEnabled", "gui_smkt_expirationWarningEnabled", "sicct_tls_caList",
        "net_lan_dhcpEnabled", "net_lan_enabled", "net_lan_ipAddr", "net_lan_subnetMask", "net_lan_gatewayIpAddr", "net_dns",
        "sicct_adminSessionEnabled", "sicct_access_setStatusEnabled", "sicct_access_downloadEnabled", "sicct_blockReadTimeoutSec",
        "sicct_messageReadTimeoutSec", "sicct_maxErrors", "sicct_tls_acceptTimeoutSec", "sicct_announcementIntervalSec",
        "sicct_keepAliveIntervalSec", "sicct_keepAliveTimeoutSec", "sicct_ipAddrUnicast", "sound_keyClickEnabled",
        "sound_acousticSignalingEnabled", "sound_jingleEnabled", "sound_volume", "sound_pinNoiseVolume", "sys_ntp_enabled",
        "sys_ntp_serverIpAddr", "sys_locale_timeZone", "rmi_smcb_pinEnabled", "rmi_pairingEHealthTerminal_enabled",
        "net_vpn_client_name", "net_vpn_client_enabled", "net_vpn_client_configuration"
    };
    /// <summary>The allowed ranges of the int settings (the terminal's own limits, as the page shows them).</summary>
    static readonly Dictionary<string, (int Min, int Max)> Ranges = new()
    {
        ["sicct_announcementIntervalSec"] = (0, 3000), ["sicct_keepAliveIntervalSec"] = (1, 10), ["sicct_keepAliveTimeoutSec"] = (120, 300),
        ["sicct_blockReadTimeoutSec"] = (5, 60), ["sicct_messageReadTimeoutSec"] = (5, 600), ["sicct_maxErrors"] = (5, 60),
        ["sicct_tls_acceptTimeoutSec"] = (1, 30), ["sound_volume"] = (0, 100), ["sound_pinNoiseVolume"] = (0, 100)
    };
    static readonly Dictionary<string, string[]> Choices = new() { ["sicct_tls_caList"] = new[] { "pu", "ru", "tu", "lu" } };

    /// <summary>Service.Method -> handler; a handler returns the result (null: none) or throws Fail.</summary>
    static readonly Dictionary<string, Func<Conn, JsonObject, JsonNode>> Methods = new()
    {
        ["Auth.Login"] = Login,
        ["Auth.Logout"] = (c, a) => { c.Closing = true; return null; },
        ["Auth.KeepAlive"] = (c, a) => null,
        ["Auth.SetLoginCredentials"] = SetLoginCredentials,
        ["Settings.GetSettings"] = GetSettings,
        ["Settings.SetSettings"] = SetSettings,
        ["System.Reboot"] = (c, a) => { Reboot(c); return null; },
        ["Pairing.GetPairingInformation"] = (c, a) => new JsonObject { ["blocks"] = c.S.Blocks.DeepClone() },
        ["Pairing.DeletePairingKeys"] = DeletePairingKeys,
        ["Pairing.DeletePairingBlock"] = DeletePairingBlock,
        ["Smartcard.GetCardInfo"] = GetCardInfo,
        ["Smartcard.PinVerificationSubscription"] = PinVerificationSubscription,
        ["Smartcard.VerifyPinValue"] = VerifyPinValue,
        ["Smartcard.AbortPinVerification"] = (c, a) => { PinPending(c, a); c.PendingPin = null; return null; },
        ["Dialog.PairingSubscription"] = PairingSubscription,
        ["Dialog.DialogFeedback"] = DialogFeedback,
        ["Update.UploadFwUpdateBeginTransmission"] = (c, a) => { c.Upload = new MemoryStream(); c.UploadComplete = false; return new JsonObject { ["maxDataLength"] = MaxDataLength }; },
        ["Update.UploadFwUpdateTransmitData"] = TransmitData,
        ["Update.UploadFwUpdateEndTransmission"] = EndTransmission,
        ["Update.UploadFwUpdateInstall"] = (c, a) => { Ended(c); c.Upload = null; Reboot(c); return new JsonObject { ["estimatedRebootSeconds"] = 60 }; },
        ["Update.UploadFwUpdateAbort"] = (c, a) => { if (c.Upload == null) throw NoUpload(); c.Upload = null; return null; },
    };

    public static async Task Run(HttpContext ctx, Terminal t)
    {
        // An ORGA terminal speaks no subprotocol; refusing one lets discovery tell it from a Cherry.
        if (ctx.WebSockets.WebSocketRequestedProtocols.Count > 0) { ctx.Response.StatusCode = 400; return; }
        using var ws = await ctx.WebSockets.AcceptWebSocketAsync();
        var s = OrgaState.Of(t);
        var c = new Conn { T = t, S = s };
        try
        {
            while (!c.Closing)
            {
                var text = await Terminal.Receive(ws);
                if (text == null) break;
                JsonObject reply;
                lock (s) reply = Answer(c, text);
                await Terminal.Send(ws, reply);
                foreach (var p in c.Push) await Terminal.Send(ws, p);
                c.Push.Clear();
            }
            await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
        }
        catch (Exception) { /* the client abandoned the connection */ }
    }

    static JsonObject Answer(Conn c, string text)
    {
        string kind = null, token = null, service = null;
        try
        {
            var q = JsonNode.Parse(text).AsObject();
            kind = new[] { "request", "subscription", "cancellation" }.First(q.ContainsKey);
            var env = q[kind].AsObject();
            token = (string)env["token"];
            service = (string)env["service"];
            JsonNode result;
            if (kind == "cancellation")
            {
                if (!c.Subscriptions.Remove((string)env["subscriptionId"] ?? "", out var sv) || sv != service)
                    throw new Fail("subscriptionException", "UNKNOWN_SUBSCRIPTION", "Subscription nicht vorhanden");
                result = null;
            }
            else
            {
                var (name, args) = (env[kind == "request" ? "method" : "topic"].AsObject()).Single();
                var key = service + "." + name;
                if (!Methods.TryGetValue(key, out var handler))
                    throw new Fail("unexpectedRequestException", "UNKNOWN_METHOD", "Unbekannte Operation " + key);
                var a = args?.AsObject() ?? new JsonObject();
                if (key != "Auth.Login")
                {
                    if (c.Session == null || (string)a["sessionId"] != c.Session)
                        throw new Fail("authException", "INVALID_SESSION", "Keine gültige Sitzung");
                    if (c.Anonymous && key != "Auth.Logout" && !(key == "Settings.GetSettings" && Topics(a).All(UdpTopics.Contains)))
                        throw new Fail("accessDeniedException", "ACCESS_DENIED", "Keine Berechtigung für " + key);
                }
                result = handler(c, a);
            }
            var response = new JsonObject { ["token"] = token, ["service"] = service };
            if (result != null) response["result"] = result;
            return new JsonObject { ["response"] = response };
        }
        catch (Exception e)
        {
            var f = e as Fail ?? new Fail("rpcException", "BAD_REQUEST", "Nachricht nicht lesbar: " + e.Message);
            return new JsonObject { ["failure"] = new JsonObject { ["token"] = token, ["service"] = service, ["exception"] = f.Json() } };
        }
    }

    static JsonNode Login(Conn c, JsonObject a)
    {
        string user = (string)a["username"], password = (string)a["password"];
        c.Anonymous = user == "anonymous" && password == "";
        if (!c.Anonymous && (user == null || user != c.T.User || password != c.T.Password))
            throw new Fail("authException", "AUTHENTICATION_FAILED", "Benutzername oder Passwort falsch");
        c.Session = Guid.NewGuid().ToString();
        var permissions = c.Anonymous ? new JsonArray("Settings") : new JsonArray("Settings", "System", "Pairing", "Smartcard", "Update", "Dialog");
        return new JsonObject { ["session"] = new JsonObject { ["id"] = c.Session, ["userName"] = user, ["permissions"] = permissions } };
    }

    static JsonNode SetLoginCredentials(Conn c, JsonObject a)
    {
        if ((string)a["username"] != c.T.User || (string)a["oldPassword"] != c.T.Password)
            throw new Fail("authException", "AUTHENTICATION_FAILED", "Benutzername oder altes Passwort falsch");
        if (string.IsNullOrEmpty((string)a["newPassword"]))
            throw new Fail("invalidArgumentException", "INVALID_PASSWORD", "Das neue Passwort ist leer");
        c.T.Password = (string)a["newPassword"];
        return null;
    }

    static IEnumerable<string> Topics(JsonObject a) => (a["topics"] as JsonArray ?? new JsonArray()).Select(x => (string)x);

    static JsonNode GetSettings(Conn c, JsonObject a)
    {
        var unknown = Topics(a).Where(k => !c.S.Props.ContainsKey(k)).Distinct().ToList();
        if (unknown.Count > 0)
            throw Invalid(unknown.Select(k => (k, "", "unbekannte Eigenschaft")));
        var props = new JsonObject();
        foreach (var k in Topics(a).Distinct()) props[k] = c.S.Props[k].DeepClone();
        return new JsonObject { ["properties"] = props };
    }

    /// <summary>Checks every setting (writable, same JSON type as held, in range), then applies all or none.</summary>
    static JsonNode SetSettings(Conn c, JsonObject a)
    {
        var settings = a["settings"] as JsonObject ?? throw new Fail("invalidArgumentException", "NO_SETTINGS", "settings fehlt");
        var issues = new List<(string, string, string)>();
        foreach (var (k, v) in settings)
        {
            var old = c.S.Props[k];
            string issue = !Writable.Contains(k) || old == null ? "nicht änderbar"
                : v == null || Kind(v) != Kind(old) || (old.GetValueKind() == JsonValueKind.Number && !v.AsValue().TryGetValue(out int _)) ? "falscher Typ"
                : Ranges.TryGetValue(k, out var r) && ((int)v < r.Min || (int)v > r.Max) ? $"erlaubt {r.Min}..{r.Max}"
                : Choices.TryGetValue(k, out var ch) && !ch.Contains((string)v) ? "erlaubt " + string.Join("/", ch)
                : k == "net_lan_ipAddr" && (string)v != c.T.Ip ? "Stand-in: nur die eigene Adresse " + c.T.Ip
                : k == "sys_terminalName" && ((string)v).Length is 0 or > 255 ? "Länge 1..255"
                : null;
            if (issue != null) issues.Add((k, v == null ? "null" : Kind(v) == JsonValueKind.String ? (string)v : v.ToJsonString(), issue));
        }
        if (issues.Count > 0) throw Invalid(issues);
        foreach (var (k, v) in settings) c.S.Props[k] = v.DeepClone();
        c.T.Name = (string)c.S.Props["sys_terminalName"];
        // The short info names what the configuration sets up: its address and peer endpoint.
        var conf = ((string)c.S.Props["net_vpn_client_configuration"]).Split('\n').Select(l => l.Trim());
        c.S.Props["net_vpn_shortInfo"] = string.Join(", ", conf.Where(l => l.StartsWith("Address") || l.StartsWith("Endpoint")));
        return null;
    }

    static JsonValueKind Kind(JsonNode n) => n.GetValueKind() is JsonValueKind.False ? JsonValueKind.True : n.GetValueKind();

    static Fail Invalid(IEnumerable<(string Id, string Value, string Issue)> list) =>
        new("invalidPropertiesException", "INVALID_PROPERTIES", "Ungültige Eigenschaften", null,
            new JsonArray(list.Select(i => (JsonNode)new JsonObject { ["propertyId"] = i.Id, ["invalidValue"] = i.Value, ["issue"] = i.Issue }).ToArray()));

    static void Reboot(Conn c)
    {
        // A reboot here only bumps the counters, resets the uptime text and clears the PIN state;
        // the WebSocket stays open and the loop in Run goes on reading, whereas a real terminal
        // restarts and the connection drops.
        c.T.Reboots++;
        c.S.Props["sys_boot_countTotal"] = (int)c.S.Props["sys_boot_countTotal"] + 1;
        c.S.Props["sys_uptime_durationSinceBoot"] = "0:00:00";
        c.S.PinVerified = false;
    }

    static JsonObject FindBlock(Conn c, int id) => c.S.Blocks.OfType<JsonObject>().FirstOrDefault(b => (int)b["id"] == id)
        ?? throw new Fail("pairingException", "UNKNOWN_BLOCK", $"Block {id} nicht vorhanden");

    static JsonNode DeletePairingKeys(Conn c, JsonObject a)
    {
        var keys = (JsonArray)FindBlock(c, (int)a["blockId"])["publicKeys"];
        var ids = ((JsonArray)a["keyIds"]).Select(x => (int)x).ToHashSet();
        foreach (var k in keys.Where(k => ids.Contains((int)k["id"])).ToList()) keys.Remove(k);
        return null;
    }

    static JsonNode DeletePairingBlock(Conn c, JsonObject a)
    {
        var blocks = ((JsonArray)a["blockIds"]).Select(x => FindBlock(c, (int)x)).ToList();
        foreach (var b in blocks) c.S.Blocks.Remove(b);
        return null;
    }

    static JsonNode GetCardInfo(Conn c, JsonObject a) => new JsonObject
    {
        ["cardInfos"] = new JsonArray(new JsonObject
        {
            ["slotNo"] = 2, ["formfactor"] = "ID-1", ["iccsn"] = c.S.SmcbIccsn,
            ["pinInfos"] = new JsonArray(new JsonObject
            {
                ["pinId"] = "PIN.SMC", ["attemptsRemaining"] = c.S.PinAttempts,
                ["pinStatus"] = c.S.PinAttempts == 0 ? "BLOCKED" : c.S.PinVerified ? "VERIFIED" : "VERIFIABLE"
            })
        })
    };

    static string Subscribe(Conn c, string service, string eventName, JsonObject ev)
    {
        var id = Guid.NewGuid().ToString();
        c.Subscriptions[id] = service;
        if (!c.S.NoKonnektor) c.Push.Add(new JsonObject { ["notification"] = new JsonObject { ["subscriptionId"] = id, ["service"] = service, ["event"] = new JsonObject { [eventName] = ev } } });
        return id;
    }

    static JsonNode PinVerificationSubscription(Conn c, JsonObject a)
    {
        if (c.S.Props["rmi_smcb_pinEnabled"].GetValue<bool>() != true)
            throw new Fail("subscriptionException", "REMOTE_PIN_DISABLED", "Remote-PIN ist am Kartenterminal ausgeschaltet");
        if ((string)a["iccsn"] != c.S.SmcbIccsn)
            throw new Fail("invalidIccsnException", "UNKNOWN_ICCSN", "Keine Karte mit dieser ICCSN gesteckt");
        c.PendingPin = c.S.SmcbIccsn;
        return Subscribe(c, "Smartcard", "pinVerificationEvent", new JsonObject
        {
            ["iccsn"] = c.S.SmcbIccsn, ["pinId"] = "PIN.SMC", ["minPinLength"] = 6, ["maxPinLength"] = 8,
            ["dialogMsg"] = "Der Konnektor fordert die PIN-Eingabe für die SMC-B " + c.S.SmcbIccsn + " an.",
            ["pinPrompt"] = "Bitte PIN eingeben", ["successMsg"] = "PIN korrekt", ["abortMsg"] = "Abgebrochen",
            ["idleTimeoutSeconds"] = 30, ["overallTimeoutSeconds"] = 120
        });
    }

    static void PinPending(Conn c, JsonObject a)
    {
        if (c.PendingPin == null || (string)a["iccsn"] != c.PendingPin || (string)a["pinId"] != "PIN.SMC")
            throw new Fail("unexpectedRequestException", "NO_PIN_VERIFICATION", "Keine PIN-Verifikation für diese Karte offen");
    }

    static JsonNode VerifyPinValue(Conn c, JsonObject a)
    {
        PinPending(c, a);
        c.PendingPin = null;
        if (c.S.PinAttempts == 0)
            throw new Fail("pinException", "PIN_BLOCKED", "Die PIN ist gesperrt", 0);
        if ((string)a["pin"] != c.S.SmcbPin)
        {
            c.S.PinAttempts--;
            throw new Fail("pinException", "PIN_WRONG", "Falsche PIN", c.S.PinAttempts);
        }
        c.S.PinAttempts = 3;
        c.S.PinVerified = true;
        return null;
    }

    static JsonNode PairingSubscription(Conn c, JsonObject a)
    {
        if (c.S.Props["rmi_pairingEHealthTerminal_enabled"].GetValue<bool>() != true)
            throw new Fail("subscriptionException", "REMOTE_PAIRING_DISABLED", "Remote-Pairing ist am Kartenterminal ausgeschaltet");
        c.PendingDialog = Guid.NewGuid().ToString();
        var next = c.S.Blocks.Select(b => (int)b["id"]).DefaultIfEmpty(0).Max() + 1;
        return Subscribe(c, "Dialog", "dialogPromptEvent", new JsonObject
        {
            ["dialogId"] = c.PendingDialog, ["purpose"] = "pairingEHealthTerminal", ["severity"] = "info", ["priority"] = 1,
            ["title"] = "Pairing", ["message"] = $"Pairing mit Konnektor {next} bestätigen?",
            ["confirmationButton"] = "OK", ["rejectionButton"] = "Abbrechen", ["submitTimeoutSeconds"] = 60
        });
    }

    /// <summary>A confirmed pairing stores the Konnektor's keys as a new pairing block.</summary>
    static JsonNode DialogFeedback(Conn c, JsonObject a)
    {
        if (c.PendingDialog == null || (string)a["dialogId"] != c.PendingDialog)
            throw new Fail("invalidArgumentException", "UNKNOWN_DIALOG", "Kein offener Dialog mit dieser dialogId");
        c.PendingDialog = null;
        if ((string)a["behavior"] == "confirmed")
            c.S.Blocks.Add(OrgaState.Block(c.S.Blocks.Select(b => (int)b["id"]).DefaultIfEmpty(0).Max() + 1, "ECC", 1, 2));
        return null;
    }

    static Fail NoUpload() => new("updateException", "NO_UPLOAD", "Keine Update-Übertragung begonnen");

    static JsonNode TransmitData(Conn c, JsonObject a)
    {
        if (c.Upload == null || c.UploadComplete) throw NoUpload();
        byte[] data;
        try { data = Convert.FromBase64String((string)a["data"] ?? ""); }
        catch (FormatException) { throw new Fail("invalidArgumentException", "INVALID_DATA", "data ist kein Base64"); }
        if (data.Length > MaxDataLength) throw new Fail("updateException", "CHUNK_TOO_LONG", $"Mehr als {MaxDataLength} Bytes");
        c.Upload.Write(data);
        // A chunk shorter than the maximum (also an empty one) ends the image.
        c.UploadComplete = data.Length < MaxDataLength;
        return new JsonObject { ["moreDataNeeded"] = !c.UploadComplete };
    }

    static void Ended(Conn c)
    {
        if (c.Upload == null || !c.UploadComplete) throw new Fail("updateException", "UPLOAD_INCOMPLETE", "Update-Übertragung nicht abgeschlossen");
    }

    /// <summary>Checks what can be checked of the image here: it has content.</summary>
    static JsonNode EndTransmission(Conn c, JsonObject a)
    {
        Ended(c);
        bool size = c.Upload.Length > 0;
        var fw = (string)c.S.Props["sys_firmwareVersion"];
        return new JsonObject
        {
            ["title"] = $"{c.S.Props["vendor_productName"]} Firmware-Update ({c.Upload.Length} Bytes)",
            ["supportedHardware"] = new JsonArray((string)c.S.Props["vendor_hardwareVersion"]),
            ["validity"] = new JsonObject { ["size"] = size, ["format"] = size, ["checksum"] = size, ["signature"] = size, ["compatibility"] = size, ["effectivity"] = size, ["version"] = size },
            ["versionPolicy"] = new JsonObject
            {
                ["currentVersionWhitelistId"] = (int)c.S.Props["update_allowedVersionSetId"], ["currentVersionWhitelist"] = new JsonArray(fw),
                ["updateVersionWhitelistId"] = (int)c.S.Props["update_allowedVersionSetId"], ["updateVersionWhitelist"] = new JsonArray(fw), ["willInstall"] = size
            },
            ["firmwareComponents"] = new JsonArray(new JsonObject { ["name"] = "application", ["currentVersion"] = fw, ["updateVersion"] = fw, ["change"] = "reinstall", ["willInstall"] = size }),
            ["estimatedRebootSeconds"] = 60
        };
    }
}
