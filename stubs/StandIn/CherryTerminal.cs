// Stand-in for a Cherry card terminal's WebSocket API on wss://IP:443, as the program's
// CherryCTAPIBibliothek speaks it. Subprotocol "cobra": management, envelope
// {"header":{"msgId","sessionId","inReplyToId"},"payloadType":"XxxRequest","payload":{..}}, answered
// with "XxxResponse" whose payload carries "error" on failure. Subprotocol "cobra-smcb": remote
// SMC-B PIN with the PascalCase envelope (AuthenticateRequest / AuthenticateResponse with AES-CMAC,
// Notify, InputPinRequest / InputPinResponse). Settings are kept in memory in t.State, grouped as
// the Get/Set requests name them, so what is set is read back. The pairing prompt and the PIN
// request, which a Konnektor would start, are pushed once the client has asked for them.
using System.Net;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace StandIn;

public static class CherryTerminal
{
    /// <summary>The PIN the SMC-B behind the stand-in Konnektor accepts.</summary>
    public const string SmcbPin = "123456";

    class State
    {
        public JsonObject Groups;
        public HashSet<string> Sessions = new();
        public string FactoryName, FactoryUser, FactoryPassword, SmcbKey, PairingRequestId, Update = "idle";
        public JsonObject Ping = new() { ["status"] = "none" };
        public int PingSequence;
    }

    public static async Task Run(HttpContext ctx, Terminal t)
    {
        string protocol = ctx.WebSockets.WebSocketRequestedProtocols.FirstOrDefault();
        using var ws = await ctx.WebSockets.AcceptWebSocketAsync(protocol);
        State s;
        lock (t)
        {
            s = (State)(t.State ??= new State { Groups = Defaults(t), FactoryName = t.Name, FactoryUser = t.User, FactoryPassword = t.Password });
        }
        try
        {
            if (protocol == "cobra-smcb") await Smcb(ws, t, s);
            else await Cobra(ws, t, s);
        }
        catch (WebSocketException) { }
    }

    static JsonObject Defaults(Terminal t) => new()
    {
        ["DeviceInformation"] = new JsonObject
        {
            ["deviceName"] = t.Name, ["deviceSerialNumber"] = t.Serial, ["providerId"] = "CHERRY", ["productShortName"] = "ST-1506",
            ["hwVersion"] = "1.0.0;B", ["productType"] = "KT", ["productTypeVersion"] = "1.6.0", ["fwVersion"] = "4.2.1",
            ["fwGroupVersion"] = "4.2.0", ["buildVersion"] = "2024-05-02", ["bootloaderVersion"] = "1.2.0", ["environment"] = "pu",
            ["activeInterface"] = "ethernet", ["useDhcp"] = false, ["networkMode"] = "static", ["ipAddress"] = t.Ip,
            ["ipNetmask"] = "255.255.255.0", ["dns1"] = "", ["dns2"] = "", ["gateway"] = "", ["ethernetMacAddress"] = t.Mac,
            ["idleScreenMessage"] = "Bitte Karte stecken", ["kioskMode"] = false, ["remotePairing"] = false,
            ["remotepin1"] = "0", ["remotepin2"] = "0", ["remotepin3"] = "0", ["remotepin4"] = "0",
            ["ntpSyncStatus"] = "off", ["terminalSignOffTimeout"] = 30, ["sicctPeerIp"] = "", ["lastSicctPeerIp"] = "127.0.0.1",
            ["sicctPeerConnected"] = false, ["sicctConnectionStatus"] = "disconnected", ["smcktProductTypeVersion"] = "4.5.0",
            ["smcktSerialNumber"] = t.Iccsn, ["smcktPersonalization"] = "RSA+ECC", ["smcktExpirationDateAUT"] = "2029-12-31"
        },
        ["DisplaySettings"] = new JsonObject { ["brightness"] = 80, ["timeout"] = 120, ["touchSound"] = "on" },
        ["PinEntry"] = new JsonObject { ["mode"] = "unscrambled" },
        ["ServiceAnnouncement"] = new JsonObject { ["active"] = "on", ["interval"] = 30, ["unicast"] = "off", ["unicastPort"] = 4742, ["unicastIp"] = "" },
        ["NtpConfiguration"] = new JsonObject { ["active"] = "off", ["serverList"] = "", ["minPollInterval"] = 6, ["maxPollInterval"] = 10 },
        ["VpnConfiguration"] = new JsonObject
        {
            ["useVpn"] = "off", ["webinterfaceAlwaysOn"] = true, ["sicctinterfaceLocal"] = false, ["wireguardPeerAddress"] = "",
            ["wireguardPeerPublicKey"] = "", ["wireguardPersistentKeepaliveInterval"] = 25, ["wireguardAllowedIps"] = "",
            ["wireguardClientIp"] = "", ["wireguardDnsIps"] = "", ["wireguardMtuSize"] = 1420
        },
        ["WireguardConfiguration"] = new JsonObject { ["peerPresharedKey"] = "", ["clientPrivateKey"] = "" },
        ["MultiWireguardConfiguration"] = new JsonObject
        {
            ["configuration"] = new JsonArray(Enumerable.Range(1, 3).Select(i => (JsonNode)new JsonObject { ["index"] = i, ["name"] = "wg" + i, ["config"] = "" }).ToArray())
        },
        ["PairingInformation"] = new JsonObject
        {
            ["pairingBlocks"] = new JsonObject
            {
                ["pairingBlock1"] = new JsonObject { ["isUsed"] = true, ["key1"] = Key(), ["key2"] = Key() },
                ["pairingBlock2"] = new JsonObject { ["isUsed"] = true, ["key1"] = Key() },
                ["pairingBlock3"] = new JsonObject { ["isUsed"] = false }
            }
        }
    };

    static JsonObject Key() => new() { ["certificateFingerprint"] = Hex(20), ["key"] = Hex(16) };
    static string Hex(int bytes) => Convert.ToHexString(RandomNumberGenerator.GetBytes(bytes));
    static string Id() => Guid.NewGuid().ToString("N");

    /// <summary>Set requests that change fields of another group.</summary>
    static readonly Dictionary<string, string> SetGroup = new()
    {
        ["DeviceName"] = "DeviceInformation", ["KioskMode"] = "DeviceInformation", ["Environment"] = "DeviceInformation",
        ["TerminalSignOff"] = "DeviceInformation", ["RemotePin"] = "DeviceInformation", ["RemotePairing"] = "DeviceInformation",
        ["NetworkConfiguration"] = "DeviceInformation"
    };

    static async Task Cobra(WebSocket ws, Terminal t, State s)
    {
        JsonObject m;
        while ((m = await Receive(ws)) != null)
        {
            var outbox = new List<JsonObject>();
            string type = (string)m["payloadType"] ?? "";
            var header = m["header"] as JsonObject;
            JsonObject payload;
            lock (t)
            {
                try { payload = Handle(t, s, type, m["payload"] as JsonObject ?? new JsonObject(), (string)header?["sessionId"], outbox); }
                catch (Exception) { payload = new JsonObject { ["error"] = "ParserError" }; }
            }
            string answer = type == "WsOutputResponse" ? "WsNotify" : (type.EndsWith("Request") ? type[..^7] : type) + "Response";
            await Terminal.Send(ws, new JsonObject
            {
                ["header"] = new JsonObject { ["msgId"] = Id(), ["inReplyToId"] = (string)header?["msgId"] },
                ["payloadType"] = answer,
                ["payload"] = payload
            });
            foreach (var o in outbox) await Terminal.Send(ws, o);
        }
    }

    static JsonObject Error(string error) => new() { ["error"] = error };

    static JsonObject Handle(Terminal t, State s, string type, JsonObject p, string sessionId, List<JsonObject> outbox)
    {
        var g = s.Groups;
        var info = (JsonObject)g["DeviceInformation"];
        if (type == "LoginRequest")
        {
            if ((string)p["username"] != t.User || (string)p["password"] != t.Password) return Error("LoginFailed");
            string sid = Id();
            s.Sessions.Add(sid);
            return new JsonObject { ["sessionId"] = sid };
        }
        if (type == "GetDeviceStatusRequest")
        {
            return new JsonObject
            {
                ["deviceName"] = info["deviceName"]?.DeepClone(), ["deviceSerialNumber"] = t.Serial, ["fwVersion"] = info["fwVersion"]?.DeepClone(),
                ["hwVersion"] = info["hwVersion"]?.DeepClone(), ["ipAddress"] = info["ipAddress"]?.DeepClone(), ["macAddress"] = t.Mac,
                ["sicctConnectionStatus"] = info["sicctConnectionStatus"]?.DeepClone(), ["sicctPeerConnected"] = info["sicctPeerConnected"]?.DeepClone(),
                ["lastSicctPeerIp"] = info["lastSicctPeerIp"]?.DeepClone(), ["environment"] = info["environment"]?.DeepClone(),
                ["wireguardStatus"] = WireguardUp(g) ? "up" : "down",
                ["multiWireguardStatus"] = new JsonArray(MultiConfigs(g).Select(c => (JsonNode)ConfigStatus(g, c)).ToArray())
            };
        }
        if (sessionId == null || !s.Sessions.Contains(sessionId)) return Error("InvalidSessionId");
        string op = type.EndsWith("Request") ? type[..^7] : type;
        switch (op)
        {
            case "Logout":
                s.Sessions.Remove(sessionId);
                return new JsonObject();
            case "GetWireguardInformation":
                var v = (JsonObject)g["VpnConfiguration"];
                return new JsonObject
                {
                    ["information"] = "", ["status"] = WireguardUp(g) ? "up" : "down",
                    ["webinterfaceAlwaysOn"] = v["webinterfaceAlwaysOn"]?.DeepClone(), ["sicctinterfaceLocal"] = v["sicctinterfaceLocal"]?.DeepClone(),
                    ["peerAddress"] = v["wireguardPeerAddress"]?.DeepClone(), ["peerPublicKey"] = v["wireguardPeerPublicKey"]?.DeepClone(),
                    ["persistentKeepaliveInterval"] = v["wireguardPersistentKeepaliveInterval"]?.DeepClone(), ["allowedIps"] = v["wireguardAllowedIps"]?.DeepClone(),
                    ["clientIp"] = v["wireguardClientIp"]?.DeepClone(), ["dnsIps"] = v["wireguardDnsIps"]?.DeepClone(), ["mtuSize"] = v["wireguardMtuSize"]?.DeepClone()
                };
            case "GetMultiWireguardConfiguration":
                foreach (var c in MultiConfigs(g)) c["status"] = ConfigStatus(g, c);
                return (JsonObject)g["MultiWireguardConfiguration"].DeepClone();
            case "SetMultiWireguardConfiguration":
                foreach (var c in ((JsonArray)p["configuration"]).OfType<JsonObject>())
                {
                    var slot = MultiConfigs(g).FirstOrDefault(x => (int)x["index"] == (int)c["index"]);
                    if (slot == null) return Error("InvalidIndex");
                    slot["name"] = c["name"]?.DeepClone();
                    slot["config"] = c["config"]?.DeepClone() ?? "";
                }
                return new JsonObject();
            case "DeletePairingKey":
            case "DeletePairingBlock":
                var block = g["PairingInformation"]["pairingBlocks"]["pairingBlock" + (int)p["blockId"]] as JsonObject;
                if (block == null || !(bool)block["isUsed"]) return Error("InvalidBlockId");
                if (op == "DeletePairingBlock")
                {
                    block.Clear();
                    block["isUsed"] = false;
                    return new JsonObject();
                }
                if (!block.Remove("key" + (int)p["keyId"])) return Error("InvalidKeyId");
                return new JsonObject();
            case "TriggerPing":
                if (!IPAddress.TryParse((string)p["targetIp"], out IPAddress target)) return Error("InvalidIpAddress");
                // Only loopback targets are really pinged; nothing leaves this machine.
                string result = "unreachable";
                if (IPAddress.IsLoopback(target))
                {
                    using var ping = new Ping();
                    PingReply reply = ping.Send(target, 1000);
                    result = reply.Status == IPStatus.Success ? $"reply, {reply.RoundtripTime} ms" : reply.Status.ToString();
                }
                s.Ping = new JsonObject { ["sequenceNumber"] = ++s.PingSequence, ["status"] = "finished", ["lastIp"] = target.ToString(), ["pingResult"] = $"{target}: {result}" };
                return new JsonObject { ["sequenceNumber"] = s.PingSequence };
            case "GetPingStatus":
                if (p["sequenceNumber"] != null && (int)p["sequenceNumber"] != s.PingSequence) return Error("InvalidSequenceNumber");
                return (JsonObject)s.Ping.DeepClone();
            case "InitiateFwUpdate":
                if (string.IsNullOrEmpty((string)p["updateUrl"])) return Error("InvalidUpdateUrl");
                s.Update = "ready: " + (string)p["updateUrl"];
                return new JsonObject();
            case "InitiateFwUpdateFromFile":
                // Only the length of the decoded bytes is kept. Unlike a real update file, the
                // content is neither checked nor installed, so any non-empty Base64 text is
                // accepted.
                int length = p["updateFileBytes"] == null ? 0 : Convert.FromBase64String((string)p["updateFileBytes"]).Length;
                if (length == 0) return Error("InvalidUpdateFile");
                s.Update = $"ready: file of {length} bytes";
                return new JsonObject();
            case "GetFwUpdateState":
                return new JsonObject { ["state"] = s.Update };
            // A real reboot restarts the device and so drops the WebSocket connection. Here the
            // socket stays open and the settings in t.State are kept. The only effects are the
            // counter, the cleared sessions and the update state, plus the rebuilt defaults for
            // FactoryReset.
            case "Reboot":
            case "FactoryReset":
                if ((string)p["adminPassword"] != t.Password) return Error("InvalidAdminPassword");
                t.Reboots++;
                s.Sessions.Clear();
                s.Update = s.Update.StartsWith("ready: ") ? "installed: " + s.Update[7..] : s.Update;
                if (op == "FactoryReset")
                {
                    (t.Name, t.User, t.Password, s.Update) = (s.FactoryName, s.FactoryUser, s.FactoryPassword, "idle");
                    s.Groups = Defaults(t);
                }
                return new JsonObject();
            case "SetLoginCredentials":
                if ((string)p["adminPassword"] != t.Password) return Error("InvalidAdminPassword");
                if ((string)p["username"] != t.User) return Error("UnknownUser");
                if (string.IsNullOrEmpty((string)p["newPassword"])) return Error("InvalidPassword");
                t.Password = (string)p["newPassword"];
                return new JsonObject();
            case "SmcbAuthentication":
                s.SmcbKey = Hex(16);
                return new JsonObject { ["key"] = s.SmcbKey };
            case "SetOutputSession":
                if ((string)p["messageType"] == "pairingRequest")
                {
                    s.PairingRequestId = Id();
                    outbox.Add(new JsonObject
                    {
                        ["header"] = new JsonObject { ["msgId"] = Id() },
                        ["payloadType"] = "WsOutputRequest",
                        ["payload"] = new JsonObject
                        {
                            ["messageType"] = "pairingRequest", ["timeout"] = 60, ["requestId"] = s.PairingRequestId,
                            ["message"] = $"Pairing mit dem Konnektor {info["lastSicctPeerIp"]} bestätigen?"
                        }
                    });
                }
                return new JsonObject();
            case "WsOutputResponse":
                string requestId = (string)p["requestId"], code = (string)p["code"];
                if (requestId == null || requestId != s.PairingRequestId) return new JsonObject { ["error"] = "InvalidRequestId", ["requestId"] = requestId };
                if (code != "accept" && code != "cancel") return new JsonObject { ["error"] = "InvalidOutputCode", ["requestId"] = requestId };
                s.PairingRequestId = null;
                if (code == "accept" && !AddPairingKey(g)) return new JsonObject { ["error"] = "PairingStorageFull", ["requestId"] = requestId };
                return new JsonObject { ["reason"] = code == "accept" ? "accepted" : "cancelled", ["requestId"] = requestId };
        }
        if (op.StartsWith("Get") && g[op[3..]] is JsonObject group) return (JsonObject)group.DeepClone();
        if (op.StartsWith("Set") && (SetGroup.TryGetValue(op[3..], out string name) || g.ContainsKey(name = op[3..])))
        {
            foreach (var (key, value) in p) g[name][key == "interface" ? "activeInterface" : key] = value?.DeepClone();
            t.Name = (string)info["deviceName"]; // announced over SICCT, as a renamed terminal does
            return new JsonObject();
        }
        return Error("UnknownRequest");
    }

    static IEnumerable<JsonObject> MultiConfigs(JsonObject g) => ((JsonArray)g["MultiWireguardConfiguration"]["configuration"]).OfType<JsonObject>();
    static bool VpnOn(JsonObject g) => (string)g["VpnConfiguration"]["useVpn"] == "wireguard";
    static string ConfigStatus(JsonObject g, JsonObject c) => VpnOn(g) && !string.IsNullOrEmpty((string)c["config"]) ? "up" : "down";
    static bool WireguardUp(JsonObject g) => VpnOn(g) && (!string.IsNullOrEmpty((string)g["VpnConfiguration"]["wireguardPeerAddress"]) || MultiConfigs(g).Any(c => ConfigStatus(g, c) == "up"));

    /// <summary>A confirmed pairing stores a new key in the first free key slot.</summary>
    static bool AddPairingKey(JsonObject g)
    {
        var blocks = (JsonObject)g["PairingInformation"]["pairingBlocks"];
        foreach (var block in blocks.Select(b => (JsonObject)b.Value))
        {
            var free = new[] { "key1", "key2", "key3" }.FirstOrDefault(k => !(bool)block["isUsed"] || block[k] == null);
            if (free == null) continue;
            if (!(bool)block["isUsed"]) block.Clear();
            block["isUsed"] = true;
            block[free] = Key();
            return true;
        }
        return false;
    }

    /// <summary>cobra-smcb: challenge, CMAC check, then the PIN request of the stand-in Konnektor.</summary>
    static async Task Smcb(WebSocket ws, Terminal t, State s)
    {
        string challenge = Hex(16), challengeId = Id(), sessionId = null, pinRequestId = null, key;
        lock (t)
        {
            (key, s.SmcbKey) = (s.SmcbKey, null);
        }
        await Terminal.Send(ws, Smcb(challengeId, null, null, "AuthenticateRequest", new JsonObject { ["ApiVersion"] = "02", ["Challenge"] = challenge }));
        JsonObject m;
        while ((m = await Receive(ws)) != null)
        {
            var h = m["Header"] as JsonObject;
            var p = m["Payload"] as JsonObject;
            string type = (string)m["PayloadType"], inReplyTo = (string)h?["InReplyToId"];
            int code;
            if (type == "AuthenticateResponse")
            {
                code = inReplyTo != challengeId ? 6
                    : key == null || !string.Equals(Convert.ToHexString(Cmac(Convert.FromHexString(key), Convert.FromHexString(challenge))), (string)p?["Response"], StringComparison.OrdinalIgnoreCase) ? 8 : 0;
                if (code == 0) sessionId = Id();
            }
            else if (type == "InputPinResponse")
            {
                string pin = (string)p?["Pin"], answer = (string)p?["Code"];
                code = sessionId == null ? 2 : (string)h?["SessionId"] != sessionId ? 4 : pinRequestId == null || inReplyTo != pinRequestId ? 6
                    : answer == "CancelButton" ? 0 : answer != "Pin" ? 13 : string.IsNullOrEmpty(pin) ? 9 : pin.Length < 6 || pin.Length > 8 ? 11 : pin != SmcbPin ? 10 : 0;
                if (code == 0) pinRequestId = null;
            }
            else code = 1;
            await Terminal.Send(ws, Smcb(Id(), (string)h?["MsgId"], sessionId, "Notify", new JsonObject { ["Code"] = code }));
            if (type == "AuthenticateResponse" && code == 0)
            {
                pinRequestId = Id();
                await Terminal.Send(ws, Smcb(pinRequestId, null, sessionId, "InputPinRequest", new JsonObject
                {
                    ["Slot"] = "1", ["Atr"] = "", ["Prompt"] = "PIN.SMC", ["Message"] = "Bitte geben Sie die PIN der SMC-B ein.", ["MessageType"] = "PinVerify",
                    ["MinLen"] = 6, ["MaxLen"] = 8, ["TimeoutFirst"] = 30, ["TimeoutOther"] = 10, ["TimeoutAll"] = 300, ["OKButton"] = true, ["CancelButton"] = true
                }));
            }
        }
    }

    static JsonObject Smcb(string msgId, string inReplyTo, string sessionId, string type, JsonObject payload) => new()
    {
        ["Header"] = new JsonObject { ["MsgId"] = msgId, ["InReplyToId"] = inReplyTo, ["SessionId"] = sessionId },
        ["PayloadType"] = type,
        ["Payload"] = payload
    };

    /// <summary>AES-CMAC (RFC 4493).</summary>
    static byte[] Cmac(byte[] key, byte[] message)
    {
        using var aes = Aes.Create();
        aes.Key = key;
        byte[] k1 = Double(aes.EncryptEcb(new byte[16], PaddingMode.None)), k2 = Double(k1);
        int n = Math.Max(1, (message.Length + 15) / 16);
        bool complete = message.Length > 0 && message.Length % 16 == 0;
        byte[] x = new byte[16];
        for (int b = 0; b < n; b++)
        {
            byte[] block = new byte[16];
            for (int i = 0; i < 16; i++)
            {
                int at = b * 16 + i;
                block[i] = at < message.Length ? message[at] : (byte)(at == message.Length ? 0x80 : 0);
                if (b == n - 1) block[i] ^= (complete ? k1 : k2)[i];
                block[i] ^= x[i];
            }
            x = aes.EncryptEcb(block, PaddingMode.None);
        }
        return x;
    }

    static byte[] Double(byte[] l)
    {
        byte[] r = new byte[16];
        for (int i = 0; i < 16; i++) r[i] = (byte)(l[i] << 1 | (i < 15 ? l[i + 1] >> 7 : 0));
        if ((l[0] & 0x80) != 0) r[15] ^= 0x87;
        return r;
    }

    static async Task<JsonObject> Receive(WebSocket ws)
    {
        string text = await Terminal.Receive(ws);
        if (text == null)
        {
            await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
            return null;
        }
        try { return JsonNode.Parse(text) as JsonObject ?? new JsonObject(); }
        catch (JsonException) { return new JsonObject(); }
    }
}
