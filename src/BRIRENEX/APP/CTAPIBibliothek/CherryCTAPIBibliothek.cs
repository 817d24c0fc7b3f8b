using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using BRIRENEX.APP.Models;

namespace BRIRENEX.APP.CTAPIBibliothek
{
    /// <summary>
    /// WebSocket-Client des Cherry-Kartenterminals (wss://IP:443). Subprotokoll "cobra" für die
    /// Verwaltung (camelCase-Umschlag CTAPIMessage, sessionId im Header), "cobra-smcb" für die
    /// Remote-PIN der SMC-B (PascalCase-Umschlag). Jede Anfrage wird gesendet und die Antwort in
    /// _responseMessage abgelegt (GetResponseMessage).
    /// </summary>
    internal class CherryCTAPIBibliothek
    {
        ClientWebSocket _client;
        private JsonSerializerOptions _options = new JsonSerializerOptions { DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull };
        string _responseMessage;
        string _subProtocol;
        CancellationTokenSource _cancellationTokenReceive;
        int _timeout = 5000;
        // Ein abgelaufener oder abgebrochener Empfang bleibt hier offen, denn den Empfang selbst
        // abzubrechen würde die Verbindung beenden; der nächste Empfang übernimmt sein Ergebnis.
        Task<WebSocketReceiveResult> _pendingReceive;
        byte[] _receiveBuffer = new byte[8192];

        /// <summary>
        /// Aufbau einer Verbindung zum Kartenterminal. Eine vorhandene Verbindung dieser Instanz
        /// wird vorher geschlossen.
        /// </summary>
        /// <param name="url">Adresse des Kartenterminals</param>
        /// <param name="CancelTimeout">max.: Antwortzeit auf die Kommunikationsanfrage</param>
        /// <param name="subProtocol">"cobra" (Verwaltung) oder "cobra-smcb" (Remote-PIN SMC-B)</param>
        public async Task CreateClient(string url, int CancelTimeout = 5000, string subProtocol = "cobra")
        {
            _timeout = CancelTimeout;
            _subProtocol = subProtocol;
            _responseMessage = null;
            _client?.Dispose();
            _pendingReceive = null;

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource(CancelTimeout);
            _client = new ClientWebSocket();
            _client.Options.AddSubProtocol(subProtocol);
            _client.Options.RemoteCertificateValidationCallback = (sender, certificate, chain, policyErrors) => true;

            await _client.ConnectAsync(new Uri(url), cancellationTokenSource.Token);
        }

        private async Task SendAsync(string data)
        {
            _responseMessage = null;
            await _client.SendAsync(Encoding.UTF8.GetBytes(data), WebSocketMessageType.Text, true, CancellationToken.None);
        }

        /// <summary>
        /// Nachricht vom Kartenterminal empfangen, Ergebnis in _responseMessage.
        /// </summary>
        private async Task ReceiveAsync(int? CancelTimeout = null)
        {
            var buffer = new ArraySegment<byte>(_receiveBuffer);
            using var ms = new MemoryStream();
            try
            {
                _cancellationTokenReceive?.Dispose();
                _cancellationTokenReceive = new CancellationTokenSource(CancelTimeout ?? _timeout);
                WebSocketReceiveResult result;
                do
                {
                    _pendingReceive ??= _client.ReceiveAsync(buffer, CancellationToken.None);
                    result = await _pendingReceive.WaitAsync(_cancellationTokenReceive.Token);
                    _pendingReceive = null;
                    ms.Write(buffer.Array, buffer.Offset, result.Count);
                } while (!result.EndOfMessage);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    throw new WebSocketException();
                }
            }
            catch (Exception)
            {
                throw new Exception("Timeout der Wartezeit auf die Antwort");
            }
            _responseMessage = Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>
        /// Eine Anfrage über "cobra" senden und die Antwort empfangen.
        /// </summary>
        private async Task Request(string sessionId, string payloadType, object payload)
        {
            var message = new CTAPIMessage
            {
                header = new CTAPIHeader { msgId = Guid.NewGuid().ToString("N"), sessionId = sessionId },
                payloadType = payloadType,
                payload = payload
            };
            await SendAsync(JsonSerializer.Serialize(message, _options));
            await ReceiveAsync();
        }

        /// <summary>
        /// Eine Nachricht über "cobra-smcb" senden und die Antwort (Notify) empfangen.
        /// </summary>
        private async Task SmcbRequest(string sessionId, string inReplyToMsgId, string payloadType, object payload)
        {
            var message = new CTAPIMessage
            {
                Header = new CTAPIHeader { MsgId = Guid.NewGuid().ToString("N"), InReplyToId = inReplyToMsgId, SessionId = sessionId },
                PayloadType = payloadType,
                Payload = payload
            };
            await SendAsync(JsonSerializer.Serialize(message, _options));
            await ReceiveAsync();
        }

        /// <summary>
        /// Rückgabe der letzten Antwort des Kartenterminals als JSON (null, wenn keine kam).
        /// </summary>
        public string GetResponseMessage()
        {
            return _responseMessage;
        }

        /// <summary>
        /// Nachricht empfangen, die das Kartenterminal von sich aus sendet (Ausgabe- oder PIN-Anfrage).
        /// </summary>
        public async Task GetOutputRequestMessage(int Timeout = 30000)
        {
            _responseMessage = null;
            await ReceiveAsync(Timeout);
        }

        /// <summary>
        /// Abbrechen des Empfangens vom Kartenterminal.
        /// </summary>
        public void CancelOutputRequestMessage()
        {
            _cancellationTokenReceive?.Cancel();
        }

        /// <summary>
        /// Login am Kartenterminal, Antwort: LoginResponse {error | sessionId}
        /// </summary>
        public async Task Login(string username, string password)
        {
            await Request(null, "LoginRequest", new CTAPILoginRequest { username = username, password = password });
        }

        /// <summary>
        /// Logout am Kartenterminal und Schließen der Verbindung. "cobra-smcb" kennt kein Logout und
        /// ohne sessionId gibt es keine Session, dort wird nur die Verbindung geschlossen (auch
        /// mehrfach ohne Fehler).
        /// </summary>
        public async Task Logout(string sessionId)
        {
            if (_client?.State != WebSocketState.Open)
            {
                return;
            }
            if (_subProtocol != "cobra-smcb" && sessionId != null)
            {
                await Request(sessionId, "LogoutRequest", new { });
            }
            await _client.CloseAsync(WebSocketCloseStatus.NormalClosure, null, new CancellationTokenSource(_timeout).Token);
        }

        /// <summary>
        /// Ausgabe-Anfragen des Typs messageType (z.B. "pairingRequest") an diese Session leiten.
        /// Antwort: {error}
        /// </summary>
        public async Task SetOutputSession(string sessionId, string messageType)
        {
            await Request(sessionId, "SetOutputSessionRequest", new { messageType = messageType });
        }

        /// <summary>
        /// Antwort auf eine Ausgabe-Anfrage ("accept" oder "cancel"), Antwort: WsNotify {error | reason}
        /// </summary>
        public async Task WsOutputResponse(string sessionId, string requestId, string code)
        {
            await Request(sessionId, "WsOutputResponse", new { requestId = requestId, code = code });
        }

        /// <summary>
        /// Schlüssel für die SMC-B-Authentisierung anfordern, Antwort: {key (hex) | error}
        /// </summary>
        public async Task SmcbAuthenticationRequest(string sessionId)
        {
            await Request(sessionId, "SmcbAuthenticationRequest", new { });
        }

        /// <summary>
        /// "cobra-smcb": die Challenge empfangen, die das Kartenterminal nach dem Verbinden sendet
        /// (AuthenticateRequest {ApiVersion, Challenge}).
        /// </summary>
        public async Task GetSmcbAuthenticationRequestChallenge()
        {
            _responseMessage = null;
            await ReceiveAsync();
        }

        /// <summary>
        /// "cobra-smcb": die CMAC-Antwort auf die Challenge senden (AuthenticateResponse),
        /// Antwort: Notify {Code}, bei Code 0 mit der Session im Header.
        /// </summary>
        public async Task GetSmcbAuthenticationResponseChallenge(string inReplyToMsgId, string cmacResponse)
        {
            await SmcbRequest(null, inReplyToMsgId, "AuthenticateResponse", new CTAPISmcbAuthenticationResponseChallenge { Response = cmacResponse });
        }

        /// <summary>
        /// "cobra-smcb": Antwort auf InputPinRequest (Code "Pin" mit Pin oder "CancelButton"),
        /// Antwort: Notify {Code}
        /// </summary>
        public async Task InputPinResponse(string sessionId, string inReplyToMsgId, CTAPIInputPinResponse response)
        {
            await SmcbRequest(sessionId, inReplyToMsgId, "InputPinResponse", response);
        }

        /// <summary>
        /// Text zu einem Notify-Code von "cobra-smcb".
        /// </summary>
        public string GetNotifyMessage(int code)
        {
            string[] names = { "Success", "ParserError", "AuthenticationRequired", "AuthenticationDenied", "InvalidSessionId", "InvalidMessageId", "InvalidInReplyToId", "MissingInReplyToId", "InvalidChallengeResponse", "MissingPin", "InvalidPin", "InvalidPinLength", "UnexpectedPin", "InvalidOutputCode" };
            return code >= 0 && code < names.Length ? code + " " + names[code] : code.ToString();
        }

        /// <summary>
        /// Geräteinformationen, Antwort: CTAPIDeviceInformationResponse
        /// </summary>
        public async Task GetDeviceInformation(string sessionId)
        {
            await Request(sessionId, "GetDeviceInformationRequest", new { });
        }

        /// <summary>
        /// Gerätestatus, ohne Session (auch für noch unbekannte Terminals beim Suchen),
        /// Antwort: CTAPIGetDeviceStatusResponse
        /// </summary>
        public async Task GetDeviceStatus(string sessionId)
        {
            await Request(sessionId, "GetDeviceStatusRequest", new { });
        }

        public async Task SetNetworkConfiguration(string sessionId, CTAPINetworkConfigurationRequest request)
        {
            await Request(sessionId, "SetNetworkConfigurationRequest", request);
        }

        public async Task SetDeviceName(string sessionId, string deviceName, string idleScreenMessage)
        {
            await Request(sessionId, "SetDeviceNameRequest", new CTAPIDeviceNameRequest { deviceName = deviceName, idleScreenMessage = idleScreenMessage });
        }

        public async Task SetKioskMode(string sessionId, bool kioskMode)
        {
            await Request(sessionId, "SetKioskModeRequest", new CTAPISetKioskModeRequest { kioskMode = kioskMode });
        }

        public async Task SetEnvironment(string sessionId, string environment)
        {
            await Request(sessionId, "SetEnvironmentRequest", new CTAPISetEnvironmentRequest { environment = environment });
        }

        public async Task GetServiceAnnouncement(string sessionId)
        {
            await Request(sessionId, "GetServiceAnnouncementRequest", new { });
        }

        public async Task SetServiceAnnouncement(string sessionId, CTAPIServiceAnnouncement request)
        {
            await Request(sessionId, "SetServiceAnnouncementRequest", request);
        }

        public async Task SetTerminalSignOff(string sessionId, int terminalSignOffTimeout)
        {
            await Request(sessionId, "SetTerminalSignOffRequest", new CTAPISetTerminalSignOffRequest { terminalSignOffTimeout = terminalSignOffTimeout });
        }

        public async Task SetRemotePin(string sessionId, CTAPISetRemotePinRequest request)
        {
            await Request(sessionId, "SetRemotePinRequest", request);
        }

        /// <summary>
        /// Remote-Pairing ein- oder ausschalten, Antwort: {error}
        /// </summary>
        public async Task SetRemotePairing(string sessionId, bool remotePairing)
        {
            await Request(sessionId, "SetRemotePairingRequest", new { remotePairing = remotePairing });
        }

        public async Task GetDisplaySettings(string sessionId)
        {
            await Request(sessionId, "GetDisplaySettingsRequest", new { });
        }

        public async Task SetDisplaySettings(string sessionId, CTAPISetDisplaySettingsRequest request)
        {
            await Request(sessionId, "SetDisplaySettingsRequest", request);
        }

        public async Task GetPinEntry(string sessionId)
        {
            await Request(sessionId, "GetPinEntryRequest", new { });
        }

        public async Task SetPinEntry(string sessionId, string mode)
        {
            await Request(sessionId, "SetPinEntryRequest", new CTAPISetPinEntryRequest { mode = mode });
        }

        public async Task GetNtpConfiguration(string sessionId)
        {
            await Request(sessionId, "GetNtpConfigurationRequest", new { });
        }

        public async Task SetNtpConfiguration(string sessionId, CTAPISetNtpConfigurationRequest request)
        {
            await Request(sessionId, "SetNtpConfigurationRequest", request);
        }

        /// <summary>
        /// Pairing-Blöcke, Antwort: CTAPIPairingInformationResponse
        /// </summary>
        public async Task GetPairingInformation(string sessionId)
        {
            await Request(sessionId, "GetPairingInformationRequest", new { });
        }

        public async Task DeletePairingKey(string sessionId, int blockId, int keyId)
        {
            await Request(sessionId, "DeletePairingKeyRequest", new CTAPIDeletePairingKeyRequest { blockId = blockId, keyId = keyId });
        }

        public async Task DeletePairingBlock(string sessionId, int blockId)
        {
            await Request(sessionId, "DeletePairingBlockRequest", new CTAPIDeletePairingBlockRequest { blockId = blockId });
        }

        /// <summary>
        /// Firmware-Update von einer URL, Antwort: {error}
        /// </summary>
        public async Task InitiateFwUpdate(string sessionId, string updateUrl)
        {
            await Request(sessionId, "InitiateFwUpdateRequest", new CTAPIInitiateFwUpdateRequest { updateUrl = updateUrl });
        }

        /// <summary>
        /// Firmware-Update aus einer Datei, der Inhalt Base64 in updateFileBytes, Antwort: {error}
        /// </summary>
        public async Task InitiateFwUpdateFromFile(string sessionId, byte[] fileBytes)
        {
            await Request(sessionId, "InitiateFwUpdateFromFileRequest", new CTAPIInitiateFwUpdate { updateFileBytes = fileBytes });
        }

        /// <summary>
        /// Stand des Firmware-Updates, Antwort: CTAPIGetFwUpdateStateResponse
        /// </summary>
        public async Task GetFwUpdateState(string sessionId)
        {
            await Request(sessionId, "GetFwUpdateStateRequest", new { });
        }

        public async Task SetVpnConfiguration(string sessionId, CTAPISetVpnConfigurationRequest request)
        {
            await Request(sessionId, "SetVpnConfigurationRequest", request);
        }

        /// <summary>
        /// WireGuard-Status und -Parameter, Antwort: CTAPIGetWireguardInformationResponse
        /// </summary>
        public async Task GetWireguardInformation(string sessionId)
        {
            await Request(sessionId, "GetWireguardInformationRequest", new { });
        }

        /// <summary>
        /// WireGuard-Schlüssel setzen, Antwort: CTAPISetWireguardConfigurationResponse
        /// </summary>
        public async Task SetWireguardConfiguration(string sessionId, CTAPISetWireguardConfigurationRequest request)
        {
            await Request(sessionId, "SetWireguardConfigurationRequest", request);
        }

        /// <summary>
        /// Liste der WireGuard-Konfigurationen, Antwort: CTAPIMultiWireguardConfigurationResponse
        /// (configuration null: Terminal mit nur einer Konfiguration)
        /// </summary>
        public async Task GetMultiWireguardConfiguration(string sessionId)
        {
            await Request(sessionId, "GetMultiWireguardConfigurationRequest", new { });
        }

        public async Task SetMultiWireguardConfiguration(string sessionId, List<CTAPIMultiWireguardConfiguration> configurations)
        {
            await Request(sessionId, "SetMultiWireguardConfigurationRequest", new { configuration = configurations });
        }

        /// <summary>
        /// Ping an targetIp starten, Antwort: CTAPITriggerPingResponse {sequenceNumber}
        /// </summary>
        public async Task TriggerPing(string sessionId, string targetIp)
        {
            await Request(sessionId, "TriggerPingRequest", new CTAPITriggerPingRequest { targetIp = targetIp });
        }

        /// <summary>
        /// Ergebnis eines Pings (ohne sequenceNumber: der letzte), Antwort: CTAPIGetPingStatusResponse
        /// </summary>
        public async Task GetPingStatus(string sessionId, int? sequenceNumber)
        {
            await Request(sessionId, "GetPingStatusRequest", new CTAPIGetPingStatusRequest { sequenceNumber = sequenceNumber });
        }

        public async Task Reboot(string sessionId, string adminPassword)
        {
            await Request(sessionId, "RebootRequest", new { adminPassword = adminPassword });
        }

        public async Task FactoryReset(string sessionId, string adminPassword)
        {
            await Request(sessionId, "FactoryResetRequest", new CTAPIFactoryResetRequest { adminPassword = adminPassword });
        }

        public async Task SetLoginCredentials(string sessionId, string username, string adminPassword, string newPassword)
        {
            await Request(sessionId, "SetLoginCredentialsRequest", new CTAPISetLoginCredentialsRequest { username = username, adminPassword = adminPassword, newPassword = newPassword });
        }
    }
}
