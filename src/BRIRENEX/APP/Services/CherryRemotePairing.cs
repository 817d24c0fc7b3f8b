/*
 * Pairs a card terminal over a WebSocket link through the CTAPI library, as a sequence of calls on
 * one instance. PairingOpen connects to port 443 of the given address, logs in with credentials
 * read from parameters keyed by the device name, and keeps the session id. PairingRequest then
 * announces a pairing request and waits for the terminal's request text, ConfirmPairing answers it
 * with accept or cancel, and PairingClose logs out. WaitForPairing polls a flag set by
 * PairingRequest and the stored error, so it can run alongside PairingRequest, and getErrorMessage
 * hands out a kept failure once.
 */
using System.Text.Json;
using BRIRENEX.APP.CTAPIBibliothek;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Data;

namespace BRIRENEX.APP.Services
{
    class CherryRemotePairing
    {
        CherryCTAPIBibliothek _ctapi;
        string? _sessionId;
        string? _requestId;
        string? _errormessage;
        /// <summary>
        /// Set by PairingRequest after the terminal accepts the output session and before the long
        /// wait for its request, so WaitForPairing can return early.
        /// </summary>
        bool _confirmsemaphore = false;

        /// <summary>
        /// Read-and-clear: a second call without a new failure returns null.
        /// </summary>
        public string? getErrorMessage()
        {
            string? msg = _errormessage;
            _errormessage = null;
            return (msg);
        }

        public async Task<bool> PairingOpen(string ipAddress, string Devicename)
        {
            bool res = false;
            // Each call builds a new library instance, so a session from an earlier PairingOpen on
            // this object is no longer reachable through _ctapi.
            _ctapi = new CherryCTAPIBibliothek();
            try
            {
                await _ctapi.CreateClient("wss://" + ipAddress + ":443", 5000, "cobra");
                await _ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            // Reached even after an exception; true is returned only if a login response arrives
            // without an error field.
            string? responseMessage = _ctapi.GetResponseMessage();
            if (responseMessage != null)
            {
                var ctapiMessage = JsonSerializer.Deserialize<CTAPIMessage>(responseMessage);
                var loginResponse = JsonSerializer.Deserialize<CTAPILoginResponse>(ctapiMessage.payload.ToString());
                if (loginResponse.error != null)
                {
                    _errormessage = loginResponse.error;
                }
                else
                {
                    _sessionId = loginResponse.sessionId;
                    res = true;
                }
            }
            return (res);
        }

 
        /// <summary>
        /// Checks once a second, so it waits at least one second even if pairing is already
        /// confirmed, and stops on the flag, on a stored error or at the limit. Only the limit
        /// produces the timeout text, so after an error it returns null and the error must be read
        /// through getErrorMessage. With the default 30 the loop runs at most 30 times, about 30
        /// seconds.
        /// </summary>
        public async Task<string?> WaitForPairing(int maxWaitInSec = 30)
        {
            int i = 0;

            do
            {
                await Task.Delay(1000);
                i++;
            }
            while (!_confirmsemaphore && i < maxWaitInSec && _errormessage == null);
            return (i >= maxWaitInSec ? "Wartezeit wurde überschritten!" : null);
        }

        public async Task PairingClose()
        {
            if (_sessionId != null)
            {
                await _ctapi.Logout(_sessionId);
            }
        }

        /// <summary>
        /// Returns the message text of the terminal's next output request only when its type is
        /// "pairingRequest", storing its request id for ConfirmPairing; otherwise it returns null.
        /// The default 60 seconds becomes a 60000 ms wait.
        /// </summary>
        public async Task<string?> PairingRequest(int waitingTimeInSec = 60)
        {
            string? eingabe = null;
            try
            {
                await _ctapi.SetOutputSession(_sessionId, "pairingRequest");
                string? responseMessage = _ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    var ctapiMessage = JsonSerializer.Deserialize<CTAPIMessage>(responseMessage);
                    var setPairingResponse = JsonSerializer.Deserialize<CTAPISetPairingResponse>(ctapiMessage.payload.ToString());
                    if (setPairingResponse.error != null)
                    {
                        _errormessage = setPairingResponse.error;
                        return (null);
                    }
                    _confirmsemaphore = true;
                    await _ctapi.GetOutputRequestMessage(waitingTimeInSec * 1000);
                    responseMessage = _ctapi.GetResponseMessage();
                    if (responseMessage != null)
                    {
                        ctapiMessage = JsonSerializer.Deserialize<CTAPIMessage>(responseMessage);
                        var outputRequest = JsonSerializer.Deserialize<CTAPIWsOutputRequest>(ctapiMessage.payload.ToString());
                        if (outputRequest.messageType == "pairingRequest")
                        {
                            _requestId = outputRequest.requestId;
                            eingabe = outputRequest.message;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return (eingabe);
        }

        /// <summary>
        /// Answers the request stored by PairingRequest. Appending to a null string starts from
        /// empty, so a success gives text such as "Pairing wurde bestätigt. =&gt; " followed by the
        /// notify reason, and an error or exception puts its message in place of the reason.
        /// </summary>
        public async Task<string?> ConfirmPairing(bool cancel, int waitingTimeInSec = 30)
        {
            string? message = null;
            string? responseMessage = null;
            try
            {
                if (cancel == true)
                {
                    await _ctapi.WsOutputResponse(_sessionId, _requestId, "cancel");
                    message += "Pairing Bestätigung wurde unterbrochen.";
                }
                else
                {
                    await _ctapi.WsOutputResponse(_sessionId, _requestId, "accept");
                    message += "Pairing wurde bestätigt.";
                }
                responseMessage = _ctapi.GetResponseMessage();
                if (responseMessage != null )
                {
                    var ctapiMessage = JsonSerializer.Deserialize<CTAPIMessage>(responseMessage);
                    var notify = JsonSerializer.Deserialize<CTAPIWsNotify>(ctapiMessage.payload.ToString());
                    if (notify.error != null)
                    {
                        message += " => " + notify.error;
                        return (message);
                    }
                    message += " => " + notify.reason;
                }
            }
            catch (Exception ex)
            {
                message +=" => " + ex.Message;
            }
            return (message);
        }
    }
}
