using System.Net.Security;
using System.Net.WebSockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using BRIRENEX.APP.Models;

namespace BRIRENEX.APP.CTAPIBibliothek;
/// <summary>
/// Client for the connector's JSON interface over one WebSocket. Every operation follows the same
/// steps: it draws a new token, serializes one request, sends it as a single text message, and
/// waits for exactly one message, which it stores for GetResponseMessage. Calls must be awaited one
/// at a time. The socket allows one send and one receive at a time, and _receiveBuffer,
/// _pendingReceive and _responseMessage are shared by all calls.
/// </summary>
internal class OrgaCTAPIBibliothek
{
    /// <summary>
    /// Null until CreateClient has run, so every operation before that throws
    /// NullReferenceException.
    /// </summary>
    ClientWebSocket _client;
    private JsonSerializerOptions _options = new JsonSerializerOptions();
    string _uuid;
    /// <summary>
    /// Holds only the latest reply. Each successful receive overwrites it.
    /// </summary>
    string _responseMessage;
    CancellationTokenSource _cancellationTokenReceive;
    /// <summary>
    /// Default wait per reply fragment in milliseconds. CreateClient always overwrites it.
    /// </summary>
    int _timeout = 5000;
    // A receive that timed out or was cancelled stays pending here, since cancelling the receive
    // itself would abort the socket; the next receive takes its result.
    Task<WebSocketReceiveResult> _pendingReceive;
    /// <summary>
    /// 2048 bytes is the size of a single read, not a limit on message size; longer messages are
    /// collected across several reads.
    /// </summary>
    byte[] _receiveBuffer = new byte[2048];

    /// <summary>
    /// Aufbau einer Verbindung zum Konnektor
    /// </summary>
    /// <param name="url">Adresse des Konnektors</param>
    /// <param name="CancelTimeout">max.: Antwortzeit auf die Kommunikationsanfrage</param>
    /// <returns></returns>
    public async Task CreateClient(string url, int CancelTimeout = 5000)
    {
        // The same value bounds the connect here and becomes the default wait for every later
        // reply.
        _timeout = CancelTimeout;

        // The connect is bounded by the same milliseconds. -1 means no limit, and other negative
        // values throw ArgumentOutOfRangeException.
        CancellationTokenSource cancellationTokenSource = new CancellationTokenSource(
            new TimeSpan(0, 0, 0, 0, CancelTimeout)
        );

        Uri uri = new Uri(url);

        _client = new ClientWebSocket();
        // A receive left pending belongs to the previous socket, so it must not be reused on the
        // new one.
        _pendingReceive = null;

        _client.Options.RemoteCertificateValidationCallback = (
            sender,
            certificate,
            chain,
            policyErrors
        ) =>
        {
            return true;
        };


        await _client.ConnectAsync(uri, cancellationTokenSource.Token);

        // JsonSerializerOptions cannot be changed once it has been used to serialize, and any
        // attempt throws InvalidOperationException. The check keeps a second CreateClient call on
        // the same instance from writing to options already in use.
        if (_options.DefaultIgnoreCondition != JsonIgnoreCondition.WhenWritingNull)
        {
            // Null properties are left out of every request. For example, SetNetworkConfiguration
            // with dns = null sends no net_dns key at all, so that setting is not part of the
            // request.
            _options.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
        }
    }

    /// <summary>
    /// Send String data
    /// </summary>
    /// <param name="data">JSON data for Connector</param>
    /// <returns></returns>
    private async Task SendAsync(string data)
    {
        // One complete text message per call, with no cancellation. The send waits as long as the
        // socket does.
        await _client.SendAsync(
            Encoding.UTF8.GetBytes(data),
            WebSocketMessageType.Text,
            true,
            CancellationToken.None
        );
    }

    /// <summary>
    /// Binäre Nachricht Asynchron an den Konnektor senden.
    /// </summary>
    /// <param name="data">Bytearray expl.: Encoding.UTF8.GetBytes(Sendata)</param>
    /// <returns></returns>
    private async Task SendAsync(byte[] data)
    {
        // One complete binary message per call, with no cancellation.
        await _client.SendAsync(
            data,
            WebSocketMessageType.Binary,
            true,
            CancellationToken.None
        );
    }

    /// <summary>
    /// Nachricht vom Konnektor Asynchron empfangen.
    /// Ergebnis wird in der Variable _responseMessage gespeichert
    /// </summary>
    /// <param name="CancelTimeout">max.: Antwortzeit auf die Kommunikationsanfrage</param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    private async Task ReceiveAsync(int? CancelTimeout = null)
    {
        // This must wrap the shared _receiveBuffer field and not a fresh array. A receive left
        // pending by an earlier call writes into that array, and this call reads its bytes back
        // from here.
        var buffer = new ArraySegment<byte>(_receiveBuffer);

        // A null timeout falls back to the value given to CreateClient. A value of -1 ms waits
        // without limit, 0 ms cancels at once, and any other negative value throws
        // ArgumentOutOfRangeException when the source is created.
        if (CancelTimeout == null)
        {
            CancelTimeout = _timeout;
        }

        using (var ms = new MemoryStream())
        {
            try
            {
                WebSocketReceiveResult result;

                do
                {
                    // Dispose the previous timer source before replacing it.
                    // CancelOutputRequestMessage always targets the source of the most recent
                    // fragment.
                    _cancellationTokenReceive?.Dispose();
                    _cancellationTokenReceive = new CancellationTokenSource(
                    new TimeSpan(0, 0, 0, 0, (int)CancelTimeout)
                    );
                    // Reuse a receive left over from an earlier timeout before starting a new one,
                    // because ClientWebSocket allows only one outstanding receive. The receive
                    // itself gets CancellationToken.None, so the timeout only ends the wait and
                    // never the socket.
                    _pendingReceive ??= _client.ReceiveAsync(buffer, CancellationToken.None);
                    // Each fragment gets its own full timeout, so the total wait is not bounded.
                    // For example, three fragments at 5000 ms each may take up to 15000 ms.
                    // CancelOutputRequestMessage cancels this same token and ends the wait in the
                    // same way.
                    result = await _pendingReceive.WaitAsync(_cancellationTokenReceive.Token);
                    // Clear the pending receive only after it has completed, so the next loop pass
                    // or the next call starts a fresh receive.
                    _pendingReceive = null;
                    // A message larger than 2048 bytes arrives in several reads that are collected
                    // here. For example, 5000 bytes arrive as 2048 + 2048 + 904.
                    ms.Write(buffer.Array, buffer.Offset, result.Count);

                } while (!result.EndOfMessage);

                // Decode only after the whole message is in the stream. A multi-byte UTF-8
                // character split across two fragments then still decodes correctly.
                ms.Seek(0, SeekOrigin.Begin);

                using (var reader = new StreamReader(ms, Encoding.UTF8))
                {
                    // The message type is not checked, so text and binary replies are both decoded
                    // as UTF-8. A close frame carries no payload and yields an empty response.
                    _responseMessage = await reader.ReadToEndAsync();
                    return;
                }
            }
            catch (OperationCanceledException)
            {
                // A timeout and a manual cancel both end here with the same message, and the
                // socket stays open. Other failures, such as a WebSocketException, pass through
                // unchanged. _responseMessage is only set on success, so after a failure it still
                // holds the previous reply.
                throw new Exception("Timeout der Wartezeit auf die Antwort");
            }
        }
    }

    /// <summary>
    /// Nachricht vom Konnektor Asynchron empfangen.
    /// Ergebnis wird in der Variable _responseMessage gespeichert
    /// </summary>
    /// <param name="Timeout">max.: Antwortzeit auf die Kommunikationsanfrage</param>
    /// <returns></returns>
    public async Task GetOutputRequestMessage(int Timeout = 30000)
    {
        // Waits for a message without sending anything first, so the reply to an earlier request,
        // or a message the connector sends on its own, can be picked up here. The default wait is
        // 30000 ms per fragment.
        await ReceiveAsync(Timeout); // 30 Sekunden
    }

    /// <summary>
    /// Abbrechen des Empfangens vom Konnektor.
    /// </summary>
    public void CancelOutputRequestMessage()
    {
        // A wait cancelled here surfaces in ReceiveAsync as the same timeout exception. If no
        // receive is running, the call has no effect on the next one, because ReceiveAsync creates
        // a new source for each fragment.
        _cancellationTokenReceive?.Cancel();
    }
    /// <summary>
    /// Rückgabe der letzten Konnektor Antwortmeldung als JSON
    /// </summary>
    /// <returns></returns>
    public string GetResponseMessage()
    {
        return _responseMessage;
    }

    /// <summary>
    /// Rückgabe der letzten gestellten Anfrage an den Konnektor
    /// </summary>
    /// <returns></returns>
    public string GetUUID()
    {
        return _uuid;
    }

    /// <summary>
    /// Erzuegen einer neuen Anfragen UUID
    /// </summary>
    /// <returns></returns>
    public string GetNewUUID()
    {
        // Every request builder calls this inside its object initializer, before serialization.
        // The token sent is therefore always the one GetUUID returns afterwards, until the next
        // request is built.
        _uuid = Guid.NewGuid().ToString();
        return _uuid;
    }

    /// <summary>
    /// Login am Konnektor
    /// </summary>
    /// <param name="username">Kann im Konnektor eingestellt werden, dier Standardwert ist: dau<br />
    /// (der Service sieht wie folgt aus: Servicename zusammen mit verfügbaren Konnektoroperationen) </param>
    /// <param name="password">Kann im Konnektor eingestellt werden, dier Standardwert ist: dau<br />
    /// (der Service sieht wie folgt aus: Servicename zusammen mit verfügbaren Konnektoroperationen)</param>
    /// <returns></returns>
    public async Task Login(string username, string password)
    {
        // The reply to this request carries the sessionId that the later operations expect as a
        // parameter.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Auth",
                method = new
                {
                    Login = new { username = username, password = password }
                }
            }
        };
        // All requests are serialized with the shared _options, so null values are left out the
        // same way everywhere.
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// Logout am Konnektor
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task Logout(string sessionId)
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Auth",
                method = new
                {
                    Logout = new { sessionId = sessionId }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// Die Verbindung inner halb der Session wieder aktivieren.<br />
    /// Informationen im GiuHub unter Auth KeepAlive
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task keepAlive(string sessionId)
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Auth",
                method = new
                {
                    KeepAlive = new
                    {
                        sessionId = sessionId
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }


    /// <summary>
    /// Der Konnektor wird für den Restart vorbereitet<br />
    /// Informationen im GiuHub unter System Reboot
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task Reboot(string sessionId)
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "System",
                method = new
                {
                    Reboot = new
                    {
                        sessionId = sessionId
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetDeviceInformation abfragen<br />
    /// Response<br />
    /// Gibt die Geräteinformation (Geräteidentifizierung) des Konnektors zurück.<br />
    /// Informationen im GiuHub unter Settings GetDeviceInformation
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetDeviceInformation(string sessionId)
    {
        // Topics are sent in this list order. The connector answers only for the names listed
        // here.
        var returnSettings = new List<string>
        {
            "vendor_serialNumber",
            "sys_firmwareVersion",
            "sys_firmwareBuildDate",
            "sys_terminalName",
            "sys_locale",
            "update_allowedVersionSetId",
            "update_allowedVersionSet",
            "vendor_hardwareVersion",
            "vendor_deviceManufacturerId",
            "vendor_deviceModelName",
            "vendor_productName",
            "vendor_ciVersion",
            "vendor_url_productInfo",
            "vendor_productVersion",
            "sicct_tls_caList",
            "net_hostname",
            "net_lan_dhcpEnabled",
            "net_lan_ipAddr",
            "net_lan_subnetMask",
            "net_lan_gatewayIpAddr",
            "net_dns",
            "net_lan_macAddr",
            "sys_terminalName",
            "gui_kioskModeEnabled",
            "gui_idleMessage",
            "gui_smkt_expirationWarningEnabled",
            "rmi_smcb_pinEnabled",
            "rmi_pairingEHealthTerminal_enabled",
            "card_smkt_iccsn",
            "card_smkt_version",
            "card_smkt_slotNum",
            "card_smkt_autType",
            "card_smkt_autCed",
            "card_smkt_autCxd",
            "card_smkt_aut2Type",
            "card_smkt_aut2Ced",
            "card_smkt_aut2Cxd",
            "card_smkt_rpsType",
            "card_smkt_rpsCed",
            "card_smkt_rpsCxd",
            "card_slot1_status",
            "card_slot2_status",
            "card_slot3_status",
            "card_slot4_status",
            "tls_connction_status",
            "sicct_session_status",
            "net_vpn_connected",
            "net_vpn_shortInfo",
            "net_vpn_client_enabled",
            "net_vpn_client_name",
            "net_vpn_client_configuration",
            "sicct_keepAliveIntervalSec",
            "sicct_keepAliveTimeoutSec",
            "sicct_ipAddrUnicast",
            "sicct_blockReadTimeoutSec",
            "sicct_messageReadTimeoutSec",
            "sicct_maxErrors",
            "sicct_tls_acceptTimeoutSec",
            "sicct_announcementIntervalSec",
            "sicct_adminSessionEnabled",
            "sicct_access_setStatusEnabled",
            "sicct_access_downloadEnabled",
            "sicct_tcpPort",
            "sicct_udpPort",
            "sound_keyClickEnabled",
            "sound_acousticSignalingEnabled",
            "sound_jingleEnabled",
            "sound_volume",
            "sound_pinNoiseVolume",
            "sys_uptime_durationTotal",
            "sys_uptime_durationSinceBoot",
            "sys_uptime_durationSinceFwUpdate",
            "sys_boot_countTotal",
            "sys_boot_countCold",
            "sicct_connDisconn_byTerm_countTotal",
            "sicct_connDisconn_byTerm_countSinceBoot",
            "sicct_connDisconn_byHost_countTotal",
            "sicct_connDisconn_byHost_countSinceBoot",
            "card_slot1_plugCycles",
            "card_slot2_plugCycles",
            "card_slot3_plugCycles",
            "card_slot4_plugCycles",
            "sys_ntp_enabled",
            "sys_ntp_serverIpAddr",
            "sys_locale_timeZone"
        };

        // GetSettings sends the topic list as is. Adding a name above is enough to request one
        // more value.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetUdpInfo abfragen<br />
    /// Response<br />
    /// Die Abfrage „GetUdpInfo“ entspricht dem Inhalt der Announce-Datei des Konnektors.<br />
    /// Informationen im GiuHub unter Settings GetUdpInfo
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetUdpInfo(string sessionId)
    {
        var returnSettings = new List<string>
        {
            "vendor_serialNumber",
            "sys_terminalName",
            "net_lan_ipAddr",
            "net_lan_macAddr",
            "sicct_udpPort",
            "sys_firmwareVersion",
            "vendor_hardwareVersion"
        };

        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetDeviceStatistics <br />
    /// Response <br />
    /// Gibt die Statistikinformation des Konnektors zurück.<br />
    /// Informationen im GiuHub unter Settings GetDeviceStatistics
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetDeviceStatistics(string sessionId)
    {
        var returnSettings = new List<string>
        {
            "sys_uptime_durationTotal",
            "sys_uptime_durationSinceBoot",
            "sys_uptime_durationSinceFwUpdate",
            "sys_boot_countTotal",
            "sys_boot_countCold",
            "sicct_connDisconn_byTerm_countTotal",
            "sicct_connDisconn_byTerm_countSinceBoot",
            "sicct_connDisconn_byHost_countTotal",
            "sicct_connDisconn_byHost_countSinceBoot",
            "card_slot1_plugCycles",
            "card_slot2_plugCycles",
            "card_slot3_plugCycles",
            "card_slot4_plugCycles",
            "card_slot1_status",
            "card_slot2_status",
            "card_slot3_status",
            "card_slot4_status"
        };

        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetDeviceStatus abfragen<br />
    /// Response<br />
    /// Gibt den Gerätestatus des Konnektors zurück.<br />
    /// Informationen im GiuHub unter Settings GetDeviceStatus
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetDeviceStatus(string sessionId)
    {
        var returnSettings = new List<string>
        {
            "sys_terminalName",
            "net_hostname",
            "sys_firmwareVersion",
            "vendor_serialNumber",
            "net_lan_ipAddr",
            "net_lan_macAddr",
            "tls_client_ipAddr",
            "sicct_ipAddr",
            "tls_connction_status",
            "net_vpn_connected",
            "sicct_tls_caList",
            "sicct_session_status",
            "vendor_hardwareVersion",
            "card_smkt_iccsn",
            "card_smkt_autCxd",
            "card_smkt_aut2Cxd",
            "card_smkt_autType",
            "card_smkt_aut2Type"
        };

        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);


        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetIdleScreen abfragen<br />
    /// Response<br />
    /// Gibt die aktuellen einstellungen für den Ruhemodus des Konnektors zurück.<br />
    /// Informationen im GiuHub unter Settings GetIdleScreen
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetIdleScreen(string sessionId)
    {
        // Reads back the two values SetIdleScreen writes, plus the NTP state.
        var returnSettings = new List<string> { "gui_idleMessage", "gui_smkt_expirationWarningEnabled", "sys_ntp_enabled" };

        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetIdleScreen setzen<br />
    /// Response<br />
    /// Setzt die aktuellen einstellungen für den Ruhemodus des Konnektors<br />
    /// Informationen im GiuHub unter Settings SetIdleScreen
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="idleScreenMessage"></param>
    /// <param name="smcktExpirationWarningEnabled"></param>
    /// <returns></returns>
    public async Task SetIdleScreen(string sessionId, string idleScreenMessage, bool smcktExpirationWarningEnabled = true)
    {
        // Both values are written in one SetSettings call. The warning flag defaults to true when
        // the caller leaves it out.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            gui_idleMessage = idleScreenMessage,
                            gui_smkt_expirationWarningEnabled = smcktExpirationWarningEnabled
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetConfig setzen<br />
    /// Response<br />
    /// Setzt die aktuellen Konfigurationseinstellungen für den Konnektor.<br />
    /// Informationen im GiuHub unter Settings SetConfig
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="newdeviceName"></param>
    /// <param name="newhostname"></param>
    /// <param name="idleScreenMessage"></param>
    /// <param name="kioskModeEnabled"></param>
    /// <param name="smkt_expirationWarningEnabled"></param>
    /// <param name="tls_caList"></param>
    /// <returns></returns>
    public async Task SetConfig(
        string sessionId,
        string newdeviceName,
        string newhostname,
        string idleScreenMessage,
        bool kioskModeEnabled,
        bool smkt_expirationWarningEnabled,
        string tls_caList
    )
    {
        // All six settings go out in one request. A null string among them is left out of the
        // JSON, so that setting is not part of the request.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            gui_idleMessage = idleScreenMessage,
                            sys_terminalName = newdeviceName,
                            net_hostname = newhostname,
                            gui_kioskModeEnabled = kioskModeEnabled,
                            gui_smkt_expirationWarningEnabled = smkt_expirationWarningEnabled,
                            sicct_tls_caList = tls_caList
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }


    /// <summary>
    /// GetNetworkConfiguration abfragen<br />
    /// Response<br />
    /// Gibt die Netzwerkinformationen des Konnektors zurück.<br />
    /// Informationen im GiuHub unter Settings GetNetworkConfiguration
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetNetworkConfiguration(string sessionId)
    {
        var returnSettings = new List<string>
        {
            "net_lan_dhcpEnabled",
            "net_lan_ipAddr",
            "net_lan_subnetMask",
            "net_lan_gatewayIpAddr",
            "net_dns",
            "sicct_tcpPort",
            "sicct_udpPort"
        };

        // Reads the values that SetNetworkConfiguration writes, plus the SICCT TCP and UDP ports.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetNetworkConfiguration setzen<br />
    /// Response<br />
    /// Setzt die aktuellen Netzwerkinformationen des Konnektors.<br />
    /// Informationen im GiuHub unter Settings SetNetworkConfiguration
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="newipAddress"></param>
    /// <param name="dhcp"></param>
    /// <param name="ipNetmask"></param>
    /// <param name="dns"></param>
    /// <param name="gateway"></param>
    /// <returns></returns>
    public async Task SetNetworkConfiguration(
        string sessionId,
        string newipAddress,
        bool dhcp,
        string ipNetmask,
        string dns,
        string gateway
    )
    {
        OrgaCTAPIRequestModel requestModel;
        // With DHCP on, only the DHCP flag and DNS are sent. newipAddress, ipNetmask and gateway
        // are not sent in that case.
        if (dhcp)
        {
            requestModel = new OrgaCTAPIRequestModel
            {
                request = new OrgaCTAPIRequest
                {
                    token = GetNewUUID(),
                    service = "Settings",
                    method = new
                    {
                        SetSettings = new
                        {
                            sessionId = sessionId,
                            settings = new
                            {
                                net_lan_dhcpEnabled = dhcp,
                                net_dns = dns
                            }
                        }
                    }
                }
            };
        }
        else
        {
            // The static branch also sends net_lan_enabled = true together with the address,
            // netmask and gateway.
            requestModel = new OrgaCTAPIRequestModel
            {
                request = new OrgaCTAPIRequest
                {
                    token = GetNewUUID(),
                    service = "Settings",
                    method = new
                    {
                        SetSettings = new
                        {
                            sessionId = sessionId,
                            settings = new
                            {
                                net_lan_dhcpEnabled = dhcp,
                                net_lan_enabled = true,
                                net_lan_ipAddr = newipAddress,
                                net_lan_subnetMask = ipNetmask,
                                net_lan_gatewayIpAddr = gateway,
                                net_dns = dns
                            }
                        }
                    }
                }
            };
        }
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetSicctParameter setzen<br />
    /// Response<br />
    /// Setzt die aktuellen SICCT- / Zertifikatsparameter des Konnektors<br />
    /// Informationen im GiuHub unter Settings SetSicctParameter
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="adminSessionEnabled"></param>
    /// <param name="access_setStatusEnabled"></param>
    /// <param name="access_downloadEnabled"></param>
    /// <param name="blockReadTimeoutSec"></param>
    /// <param name="messageReadTimeoutSec"></param>
    /// <param name="maxErrors"></param>
    /// <param name="tls_acceptTimeoutSec"></param>
    /// <returns></returns>
    public async Task SetSicctParameter(
        string sessionId,
        bool adminSessionEnabled,
        bool access_setStatusEnabled,
        bool access_downloadEnabled,
        int blockReadTimeoutSec,
        int messageReadTimeoutSec,
        int maxErrors,
        int tls_acceptTimeoutSec
    )
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            sicct_adminSessionEnabled = adminSessionEnabled,
                            sicct_access_setStatusEnabled = access_setStatusEnabled,
                            sicct_access_downloadEnabled = access_downloadEnabled,
                            sicct_blockReadTimeoutSec = blockReadTimeoutSec,
                            sicct_messageReadTimeoutSec = messageReadTimeoutSec,
                            sicct_maxErrors = maxErrors,
                            sicct_tls_acceptTimeoutSec = tls_acceptTimeoutSec
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetKonnektorInterface setzen<br />
    /// Response<br />
    /// Setzt die allgemeinen SICCT- und Konnektorschnittstelleneinstellungen<br />
    /// Informationen im GiuHub unter Settings SetKonnektorInterface
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="announcementIntervalSec"></param>
    /// <param name="ipAddrUnicast"></param>
    /// <param name="keepAliveIntervalSec"></param>
    /// <param name="keepAliveTimeoutSec"></param>
    /// <returns></returns>
    public async Task SetKonnektorInterface(
        string sessionId,
        int announcementIntervalSec,
        string ipAddrUnicast,
        int keepAliveIntervalSec,
        int keepAliveTimeoutSec
    )
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            sicct_announcementIntervalSec = announcementIntervalSec,
                            sicct_keepAliveIntervalSec = keepAliveIntervalSec,
                            sicct_keepAliveTimeoutSec = keepAliveTimeoutSec,
                            sicct_ipAddrUnicast = ipAddrUnicast
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetSoundSettings setzen<br />
    /// Response<br />
    /// Konfiguriert die SICCT-Benutzerschnittstellen-Tondaten<br />
    /// Informationen im GiuHub unter Settings SetSoundSettings
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="sound_keyClickEnabled"></param>
    /// <param name="sound_acousticSignalingEnabled"></param>
    /// <param name="sound_jingleEnabled"></param>
    /// <param name="sound_volume"></param>
    /// <param name="sound_pinNoiseVolume"></param>
    /// <returns></returns>
    public async Task SetSoundSettings(
        string sessionId,
        bool sound_keyClickEnabled,
        bool sound_acousticSignalingEnabled,
        bool sound_jingleEnabled,
        int sound_volume,
        int sound_pinNoiseVolume
    )
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            sound_keyClickEnabled = sound_keyClickEnabled,
                            sound_acousticSignalingEnabled = sound_acousticSignalingEnabled,
                            sound_jingleEnabled = sound_jingleEnabled,
                            sound_volume = sound_volume,
                            sound_pinNoiseVolume = sound_pinNoiseVolume
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetServiceAnnouncement abfragen<br />
    /// Response<br />
    /// Rückgabe der Announce-Einstellungen<br />
    /// Informationen im GiuHub unter Settings GetServiceAnnouncement
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetServiceAnnouncement(string sessionId)
    {
        var returnSettings = new List<string>
        {
            "sicct_announcementIntervalSec",
            "sicct_udpPort",
            "sicct_ipAddrUnicast"
        };

        // Reads back the three values that SetServiceAnnouncement writes.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetServiceAnnouncement setzen<br />
    /// Response<br />
    /// Setzt die Announce-Einstellungen des Konnektors<br />
    /// Informationen im GiuHub unter Settings SetServiceAnnouncement
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="sicct_announcementIntervalSec"></param>
    /// <param name="sicct_ipAddrUnicast"></param>
    /// <param name="sicct_udpPort"></param>
    /// <returns></returns>
    public async Task SetServiceAnnouncement(
        string sessionId,
        int sicct_announcementIntervalSec,
        int sicct_udpPort,
        string sicct_ipAddrUnicast
    )
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            sicct_announcementIntervalSec = sicct_announcementIntervalSec,
                            sicct_ipAddrUnicast = sicct_ipAddrUnicast,
                            sicct_udpPort = sicct_udpPort,
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetRemotePinEnabled setzen<br />
    /// Response<br />
    /// Aktiviert die Remote-PIN Verwaltung der SMC-B Karten am Konnektor<br />
    /// Informationen im GiuHub unter Settings SetRemotePinEnabled
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="rmi_smcb_pinEnabled"></param>
    /// <returns></returns>
    public async Task SetRemotePinEnabled(
        string sessionId,
        bool rmi_smcb_pinEnabled
    )
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            rmi_smcb_pinEnabled = rmi_smcb_pinEnabled
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetNTPSettings abfragen<br />
    /// Response<br />
    /// Liefert die NTP-Einstellungen zurück<br />
    /// Informationen im GiuHub unter Settings GetNTPSettings
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetNTPSettings(string sessionId)
    {
        var returnSettings = new List<string>
        {
            "sys_ntp_enabled",
            "sys_ntp_serverIpAddr",
            "sys_locale_timeZone"
        };

        // Reads back the three values that SetNTPSettings writes.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetNTPSettings setzen<br />
    /// Response<br />
    /// Aktiviert den NTP-Client mit einer angegebenen URL eines NTP-Servers<br />
    /// Informationen im GiuHub unter Settings SetNTPSettings
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="sys_ntp_enabled"></param>
    /// <param name="sys_ntp_serverIpAddr"></param>
    /// <param name="sys_locale_timeZone"></param>
    /// <returns></returns>
    public async Task SetNTPSettings(
        string sessionId,
        bool sys_ntp_enabled,
        string sys_ntp_serverIpAddr,
        string sys_locale_timeZone
    )
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            sys_ntp_enabled = sys_ntp_enabled,
                            sys_ntp_serverIpAddr = sys_ntp_serverIpAddr,
                            sys_locale_timeZone = sys_locale_timeZone
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetKioskMode setzen<br />
    /// Response<br />
    /// Setzt den Kiosk-Modus der GUI<br />
    /// Informationen im GiuHub unter Settings SetKioskMode
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="kioskModeEnabled"></param>
    /// <returns></returns>
    public async Task SetKioskMode(
        string sessionId,
        bool kioskModeEnabled
    )
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            gui_kioskModeEnabled = kioskModeEnabled,
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetEnvironment setzen<br />
    /// Response<br />
    /// Wechselt zwischen der TI-Produktiv / Telematik Vertrauensraum Betriebsumgebung und der zentralen Referenzumgebung der TI.<br />
    /// Informationen im GiuHub unter Settings SetEnvironment
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="environment">prod: TI-Produktiv / Telematik Vertrauensraum Betriebsumgebung<br />
    /// ref: TI-Zentrale Referenzumgebung</param>
    /// <returns></returns>
    public async Task SetEnvironment(
        string sessionId,
        string environment
    )
    {
        // The value is passed through unchanged. The summary above names prod and ref.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            environment = environment,
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetEnvironment abfragen<br />
    /// Response<br />
    /// Liefert den Namen der aktuelle Betriebsumgebung und die angegebenen Trust-Service-Status-Listen (TSLs) zurück<br />
    /// Informationen im GiuHub unter Pairing Environment
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="which">15: tsl_puVersion, tsl_ruVersion, tsl_tuVersion, tsl_luVersion, tsl_suVersion<br />
    /// 1: tsl_puVersion<br />
    /// 2: tsl_ruVersion<br />
    /// 3: tsl_tuVersion<br />
    /// 8: tsl_luVersion<br />
    /// Alle weitern Angaben werden alle TSL geliefert.</param>
    /// <returns></returns>
    public async Task GetEnvironment(string sessionId, int which = 15)
    {
        // Values 1, 2, 3 and 8 each request one TSL version. Every other value, 15 included,
        // requests all five. For example, which = 4 also returns all five.
        List<string> returnSettings = new List<string>();
        if (which == 1)
        {
            returnSettings.Add("tsl_puVersion");
        }
        else if (which == 2)
        {
            returnSettings.Add("tsl_ruVersion");
        }
        else if (which == 3)
        {
            returnSettings.Add("tsl_tuVersion");
        }
        else if (which == 8)
        {
            returnSettings.Add("tsl_luVersion");
        }
        else
        {
            returnSettings.AddRange(new List<string>
            {
                "tsl_puVersion",
                "tsl_ruVersion",
                "tsl_tuVersion",
                "tsl_luVersion",
                "tsl_suVersion"
            });
        }

        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetSMCKT abfragen<br />
    /// Response<br />
    /// Liefert Informationen über die gesteckte Konnektor-Dienstkarte(n)<br />
    /// Informationen im GiuHub unter Pairing GetSMCKT
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetSMCKT(string sessionId)
    {
        var returnSettings = new List<string>
        {
            "card_smkt_iccsn",
            "card_smkt_version",
            "card_smkt_slotNum",
            "card_smkt_autType",
            "card_smkt_autCed",
            "card_smkt_autCxd",
            "card_smkt_aut2Type",
            "card_smkt_aut2Ced",
            "card_smkt_aut2Cxd",
            "card_smkt_rpsType",
            "card_smkt_rpsCed",
            "card_smkt_rpsCxd",
        };

        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetPairingInformation abfragen<br />
    /// Response<br />
    /// Rückgabe der für das Pairing notwending Informationen<br />
    /// Informationen im GiuHub unter Pairing GetPairingInformation
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetPairingInformation(string sessionId)
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Pairing",
                method = new
                {
                    GetPairingInformation = new
                    {
                        sessionId = sessionId,
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetLoginCredentials setzen<br />
    /// Response<br />
    /// Ändert die Zugangsdaten für den Login am Konnektor<br />
    /// Informationen im GiuHub unter Auth SetLoginCredentials
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="user"></param>
    /// <param name="oldpassword"></param>
    /// <param name="newpassword"></param>
    /// <returns></returns>
    public async Task SetLoginCredentials(string sessionId, string user, string oldpassword, string newpassword)
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Auth",
                method = new
                {
                    SetLoginCredentials = new
                    {
                        sessionId = sessionId,
                        username = user,
                        oldPassword = oldpassword,
                        newPassword = newpassword
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// UploadFwUpdateBeginTransmission setzen<br />
    /// Response<br />
    /// Die Operation „UploadFwUpdateBeginTransmission startet die Übertragung des Firmware-Abbildes.<br />
    /// Informationen im GiuHub unter Update UploadFwUpdateBeginTransmission
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task UploadFwUpdateBeginTransmission(string sessionId)
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Update",
                method = new
                {
                    UploadFwUpdateBeginTransmission = new
                    {
                        sessionId = sessionId
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// UploadFwUpdateTransmitData senden<br />
    /// Response<br />
    /// Die Operation „UploadFwUpdateTransmitData“ transportiert das Firmware-Abbild an den Konnektor.<br />
    /// Informationen im GiuHub unter Update UploadFwUpdateTransmitData
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="dataBase64"></param>
    /// <returns></returns>
    public async Task UploadFwUpdateTransmitData(string sessionId, string dataBase64)
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Update",
                method = new
                {
                    UploadFwUpdateTransmitData = new
                    {
                        sessionId = sessionId,
                        data = dataBase64
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// UploadFwUpdateEndTransmission setzen<br />
    /// Response<br />
    /// Die Operation „UploadFwUpdateEndTransmission“ beendet die Übertragung und prüft das Firmware-Abbild.<br />
    /// Informationen im GiuHub unter Update UploadFwUpdateEndTransmission
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task UploadFwUpdateEndTransmission(string sessionId)
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Update",
                method = new
                {
                    UploadFwUpdateEndTransmission = new
                    {
                        sessionId = sessionId
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// UploadFwUpdateInstall setzen<br />
    /// Response<br />
    /// Mit der Operation „UploadFwUpdateInstall“ wird die Installation des Firmware-Abbilds gestartet.<br />
    /// Informationen im GiuHub unter Update UploadFwUpdateInstall
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task UploadFwUpdateInstall(string sessionId)
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Update",
                method = new
                {
                    UploadFwUpdateInstall = new
                    {
                        sessionId = sessionId
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// UploadFwUpdateAbort setzen<br />
    /// Response<br />
    /// Die Operation „UploadFwUpdateAbort“ führt in allen (Teil-) Zuständen vor der Installation zu einem Rücksetzen der FW-Update-Statemachine.<br />
    /// Informationen im GiuHub unter Update UploadFwUpdateAbort
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task UploadFwUpdateAbort(string sessionId)
    {
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Update",
                method = new
                {
                    UploadFwUpdateAbort = new
                    {
                        sessionId = sessionId
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetFwUpdateState abfragen<br />
    /// Response<br />
    /// function: Gibt Informationen zum aktuell auf dem Konnektor installierten Versionsstand zurück.<br />
    /// Informationen im GiuHub unter Update GetFwUpdateState
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetFwUpdateState(string sessionId)
    {
        var returnSettings = new List<string>
        {
            "sys_firmwareVersion",
            "sys_firmwareBuildDate",
            "update_allowedVersionSetId",
            "update_allowedVersionSet",
            "vendor_hardwareVersion",
            "vendor_productVersion",
        };

        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetSMCBPinEnabled setzen<br />
    /// Response<br />
    /// SMC-B PIN Authentisierung am Konnektor aktivieren / deaktivieren<br />
    /// Informationen im GiuHub unter Settings SetSMCBPinEnabled
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="pinEnabled"></param>
    /// <returns></returns>    
    public async Task SetSMCBPinEnabled(
        string sessionId,
        bool pinEnabled
    )
    {
        // Writes the same setting, rmi_smcb_pinEnabled, as SetRemotePinEnabled.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            rmi_smcb_pinEnabled = pinEnabled
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// GetCardInfo abfragen<br />
    /// Response<br />
    /// Die Operation GetCardInfo liefert informationen für gesteckte Smartcards.<br />
    /// Informationen im GiuHub unter Smartcard GetCardInfo
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetCardInfo(
        string sessionId
    )
    {
        // Always asks for the smcb card type only.
        var which = new List<string> { "smcb" };

        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Smartcard",
                method = new
                {
                    GetCardInfo = new
                    {
                        sessionId = sessionId,
                        which = which
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// PinVerificationSubscription senden<br />
    /// Response<br />
    /// Mit der Operation PinVerificationSubscription wird eine Subscription für Pinverifikationen<br />
    /// angelegt, die von außerhalb der Sitzung gestartet wurden.<br />
    /// Wichtig ist, dies immer auf der TCP-Verbindung zu senden, on der auch die PinVerifyEvent-Lachrichten<br />
    /// empfangen werden sollen.<br />
    /// Informationen im GiuHub unter Smartcard PinVerificationSubscription
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="iccsn"></param>
    /// <returns></returns>
    public async Task PinVerificationSubscription(
        string sessionId,
        string iccsn
    )
    {
        // Uses the subscription envelope rather than the request envelope. The connector's later
        // event messages are not read here; this method reads only the one reply to the
        // subscription.
        var requestModel = new OrgaCTAPISubscriptionModel
        {
            subscription = new OrgaCTAPISubscription
            {
                token = GetNewUUID(),
                service = "Smartcard",
                topic = new
                {
                    PinVerificationSubscription = new
                    {
                        sessionId = sessionId,
                        iccsn = iccsn
                    }
                }
            }
        };
        // Serialized with the same options as requests, so null values are left out here too.
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        //Response bei erfolgreicher Inbetriebnahme wie gewohnt
        await ReceiveAsync();

    }

    /// <summary>
    /// PinVerificationSubscriptionCancellation senden<br />
    /// Response<br />
    /// Mit der Operation PinVerificationSubscriptionCancellation wird eine PinVerificationSubscription<br />
    /// abbestellt<br />
    /// Informationen im GiuHub unter Smartcard PinVerificationSubscriptionCancellation
    /// </summary>
    /// <param name="subscriptionid">ID des PinVerificationSubscription</param>
    /// <returns></returns>
    public async Task PinVerificationSubscriptionCancellation(
        string subscriptionid
    )
    {
        // The cancellation carries only the subscription id and the service, with no sessionId.
        var requestModel = new OrgaCTAPISubscriptionCancellationModel
        {
            cancellation = new OrgaCTAPISubscriptionCancellation
            {
                token = GetNewUUID(),
                service = "Smartcard",
                subscriptionId = subscriptionid
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        //Response bei erfolgreicher PinVerificationSubscriptionCancellation wie gewohnt
        await ReceiveAsync();
    }

    /// <summary>
    /// VerifyPinValue senden<br />
    /// Response<br />
    /// Mit der Operation VerifyPinValue wird die PIN der angegebenen Karte am Konnektor verifiziert.<br />
    /// Informationen im GiuHub unter Smartcard VerifyPinValue
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="iccsn"></param>
    /// <param name="pinid"></param>
    /// <param name="pin"></param>
    /// <returns></returns>
    public async Task PinVerifyEvent(
        string sessionId,
        string iccsn,
        string pinid,
        string pin)
    {
        // Sends the VerifyPinValue method of the Smartcard service.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Smartcard",
                method = new
                {
                    VerifyPinValue = new
                    {
                        sessionId = sessionId,
                        iccsn = iccsn,
                        pinId = pinid,
                        pin = pin,
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    public async Task AbortPinVerification(
        string sessionId,
        string iccsn,
        string pinid
    )
    {
        // Sent on the same socket and answered like every other request, with one reply read after
        // sending.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Smartcard",
                method = new
                {
                    AbortPinVerification = new
                    {
                        sessionId = sessionId,
                        iccsn = iccsn,
                        pinId = pinid
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        //Response bei erfolgreich wie gewohnt
        await ReceiveAsync();
    }

    #region Pairing mit KIM Modul

    /// <summary>
    /// SetRemotePairingEnabled setzen<br />
    /// Response<br />
    /// Aktiviert das Pairing mit einem KIM-Modul<br />
    /// Informationen im GiuHub unter Settings SetRemotePairingEnabled
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="pairingEnabled"></param>
    /// <returns></returns>
    public async Task SetRemotePairingEnabled(
        string sessionId,
        bool pairingEnabled
    )
    {
        // Writes rmi_pairingEHealthTerminal_enabled, the same name that GetDeviceInformation reads
        // back.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            rmi_pairingEHealthTerminal_enabled = pairingEnabled,
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// PairingSubscription anlegen<br />
    /// Response<br />
    /// Mit der Operation PairingSubscription wird eine Subscription für Pairingdialoge angelegt.<br />
    /// Falls ein HBA in den Konnektor gesteckt ist, können Pairingdialoge mit der Einstellung<br />
    /// nur signierte Nachrichten annehmen und speichern“ an dieser Stelle nur abgelehnt werden.<br />
    /// Informationen im GiuHub unter Dialog PairingSubscription
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task PairingSubscription(
        string sessionId
    )
    {
        // Subscribes to the pairingEHealthTerminal topic only.
        var requestModel = new OrgaCTAPISubscriptionModel
        {
            subscription = new OrgaCTAPISubscription
            {
                token = GetNewUUID(),
                service = "Dialog",
                topic = new
                {
                    PairingSubscription = new
                    {
                        sessionId = sessionId,
                        topics = new List<string> { "pairingEHealthTerminal" }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        //Response bei erfolgreicher PairingSubscription wie gewohnt
        await ReceiveAsync();
    }

    /// <summary>
    /// PairingSubscriptionCancellation anlegen<br />
    /// Response<br />
    /// Mit der Operation PairingSubscriptionCancellation wird eine PairingSubscription<br />
    /// abbestellt.<br />
    /// Informationen im GiuHub unter Dialog PairingSubscriptionCancellation
    /// </summary>
    /// <param name="subscriptionid"></param>
    /// <returns></returns>
    public async Task PairingSubscriptionCancellation(
        string subscriptionid
    )
    {
        // Like the PIN cancellation, this carries only the subscription id and the service.
        var requestModel = new OrgaCTAPISubscriptionCancellationModel
        {
            cancellation = new OrgaCTAPISubscriptionCancellation
            {
                token = GetNewUUID(),
                service = "Dialog",
                subscriptionId = subscriptionid
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        //Response bei erfolgreicher PairingSubscriptionCancellation wie gewohnt
        await ReceiveAsync();
    }

    /// <summary>
    /// PairingEvent behandeln<br />
    /// Response<br />
    /// Mit der Operation PairingEvent teilt der Konnektor das ablaufende Pairing im Hintergrund sowohl beim KIM- als auch beim TI-Messenger-Pairing mit.<br />
    /// Der Parameter behavior enthält hierfür immer den Wert confirmed. <br />
    /// Als Antwort muss der Operationsaufruf wieder mit gleicher dialogId und behavior bestätigt werden<br />
    /// Informationen im GiuHub unter Dialog PairingEvent
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="dialogid"></param>
    /// <param name="behavior"></param>
    /// <returns></returns>
    public async Task PairingEvent(
        string sessionId,
        string dialogid,
        string behavior = "confirmed"
    )
    {
        // The reply to a pairing dialog is a DialogFeedback request. It must carry the dialogId
        // received from the connector, and behavior defaults to confirmed.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Dialog",
                method = new
                {
                    DialogFeedback = new
                    {
                        sessionId = sessionId,
                        dialogId = dialogid,
                        behavior = behavior
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// DeletePairingBlock Löschen<br />
    /// Mit der Operation DeletePairingBlock werden mehrere Einträge in der Pairing-Liste<br />
    /// mittelsBlockId gelöscht. <br />
    /// Informationen im GiuHub unter Pairing DeletePairingBlock
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="blockIds">Liste der zu löschenden Block Ids</param>
    /// <returns></returns>
    public async Task DeletePairingBlock(string sessionId, List<int> blockIds)
    {
        // All block ids go out in one request, in list order.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Pairing",
                method = new
                {
                    DeletePairingBlock = new
                    {
                        sessionId = sessionId,
                        blockIds = blockIds
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// DeletePairingKey Löschen<br />
    /// Mit der Operation DeletePairingKey werden bei einem Eintrag in der Pairing-Liste einzelne<br />
    /// Schlüssel gelöscht. Der zu ändernde Eintrag wird mit der blockId spezifiziert.<br />
    /// Informationen im GiuHub unter Pairing DeletePairingKey
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="blockId"></param>
    /// <param name="keyIds">Liste der zu löschenden Key Ids</param>
    /// <returns></returns>
    public async Task DeletePairingKey(string sessionId, int blockId, List<int> keyIds)
    {
        // Only the keys listed in keyIds are removed from the single entry named by blockId.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Pairing",
                method = new
                {
                    DeletePairingKeys = new
                    {
                        sessionId = sessionId,
                        blockId = blockId,
                        keyIds = keyIds
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    #endregion Pairing mit KIM Modul


    #region Wireguard Settings
    /// <summary>
    /// GetWireguardInformation abfragen<br />
    /// Response<br />
    /// Wireguard-Einstellungen auslesen<br />
    /// Informationen im GiuHub unter Settings SetWireguardInformation
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <returns></returns>
    public async Task GetWireguardInformation(string sessionId)
    {
        var returnSettings = new List<string>
        {
            "net_vpn_connected" ,
            "net_vpn_shortInfo" ,
            "net_vpn_client_enabled" ,
            "net_vpn_client_name" ,
            "net_vpn_client_configuration" ,
        };

        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    GetSettings = new
                    {
                        sessionId = sessionId,
                        topics = returnSettings
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SetWireguardInformation setzen<br />
    /// Response<br />
    /// Wireguard-Einstellungen schreiben<br />
    /// Informationen im GiuHub unter Settings SetWireguardInformation
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="wireguardConfiguration"></param>
    /// <param name="wireguardEnabled"></param>
    /// <returns></returns>
    public async Task SetWireguardInformation(
        string sessionId,
        string wireguardConfiguration,
        bool wireguardEnabled = true
        )
    {
        // The client name is always sent as wireguard, together with the flag and the
        // configuration text.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            net_vpn_client_name = "wireguard",
                            net_vpn_client_enabled = wireguardEnabled,
                            net_vpn_client_configuration = wireguardConfiguration
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }

    /// <summary>
    /// SwitchWireguardInformation setzen<br />
    /// Response<br />
    /// Aktiviert den Wiguard-Client<br />
    /// Informationen im GiuHub unter Settings SetWireguardInformation
    /// </summary>
    /// <param name="sessionId">Die sessionId wurde beim Login am Konnektor zurückgegeben</param>
    /// <param name="wireguardEnabled"></param>
    /// <returns></returns>
    public async Task SwitchWireguardInformation(
        string sessionId,
        bool wireguardEnabled = true
        )
    {
        // The configuration is not sent, so only the name and the on or off flag are written.
        var requestModel = new OrgaCTAPIRequestModel
        {
            request = new OrgaCTAPIRequest
            {
                token = GetNewUUID(),
                service = "Settings",
                method = new
                {
                    SetSettings = new
                    {
                        sessionId = sessionId,
                        settings = new
                        {
                            net_vpn_client_name = "wireguard",
                            net_vpn_client_enabled = wireguardEnabled,
                        }
                    }
                }
            }
        };
        string request = JsonSerializer.Serialize(requestModel, _options);

        await SendAsync(request);

        await ReceiveAsync();
    }



    #endregion Wireguard Settings

}
