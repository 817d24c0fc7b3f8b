/*
 * Runs a remote PIN entry for an SMC-B card on a card terminal through the CTAPI library.
 * SMCBAuthentifizierungRequest logs in on a "cobra" connection to obtain an authentication key and
 * logs out, then reconnects as "cobra-smcb" and answers the terminal's challenge with
 * APICMAC.AESCMAC under that key. It then waits for a PIN input request and keeps its message and
 * id. SetSMCBPin must follow to send the PIN or a cancel and log out, while WaitForPinVerify
 * watches a static flag set once the challenge succeeds.
 */
using BRIRENEX.APP.CTAPIBibliothek;
using BRIRENEX.APP.Models;
using System.Text.Json;
using BRIRENEX.APP.Data;

namespace BRIRENEX.APP.Services
{
    class CherrySmcbRemotePin
    {
        CherryCTAPIBibliothek _ctapi;
        string? _msgid;
        string? _sessionid;
        string? _errormessage;
        /// <summary>
        /// Static, so all instances share it: a request on any instance sets or resets it for every
        /// waiter.
        /// </summary>
        static bool _pinsemaphore = false;
        
        public string? getErrorMessage()
        {
            string? msg = _errormessage;
            _errormessage = null;
            return (msg);
        }

        /// <summary>
        /// Calls CancelOutputRequestMessage on the library instance created by the latest
        /// SMCBAuthentifizierungRequest; before any request _ctapi is unset.
        /// </summary>
        public async void SMCBAuthentifizierungCancel()
        {
            _ctapi.CancelOutputRequestMessage();
        }

        /// <summary>
        /// Polls the flag once a second for at most 10 seconds regardless of the argument, then
        /// always waits waitForPinVerifyDelay more milliseconds, even on timeout. Example: flag set
        /// after 3 s with a delay of 500 gives about 3.5 s and null, and a flag never set gives
        /// about 10.5 s and the timeout text.
        /// </summary>
        public async Task<string?> WaitForPinVerify(int waitForPinVerifyDelay)
        {
            int i = 0;
            int maxWaitInSec = 10;
            do
            {
                await Task.Delay(1000);
                i++;
            }
            while (!_pinsemaphore && i < maxWaitInSec);
            await Task.Delay(waitForPinVerifyDelay);
            return (i >= maxWaitInSec ? "Wartezeit wurde überschritten!" : null);
        }

        /// <summary>
        /// Returns the PIN prompt text, or null with the reason recorded in _errormessage. The
        /// default 300 seconds becomes a 300000 ms wait for the input request.
        /// </summary>
        public async Task<string?> SMCBAuthentifizierungRequest(string IpAdresse, string Devicename, int waitingTimeInSec = 300)
        {
            string? eingabe = null;
            // A new request has not reached the PIN stage yet, whatever an earlier one did.
            _pinsemaphore = false;

            _ctapi = new CherryCTAPIBibliothek();
            try
            {
                await _ctapi.CreateClient("wss://" + IpAdresse + ":443", 5000, "cobra");
                await _ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                string? responseMessage = _ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    var ctapiMessage = JsonSerializer.Deserialize<CTAPIMessage>(responseMessage);
                    var loginResponse = JsonSerializer.Deserialize<CTAPILoginResponse>(ctapiMessage.payload.ToString());
                    if (loginResponse.error != null)
                    {
                        // Most failures append with +=, so texts from several failed calls pile up
                        // until getErrorMessage clears them; the authentication error below
                        // replaces the text instead.
                        _errormessage += loginResponse.error;
                        return (null);
                    }
                    _sessionid = loginResponse.sessionId;
                    await _ctapi.SmcbAuthenticationRequest(loginResponse.sessionId);
                    responseMessage = _ctapi.GetResponseMessage();
                    ctapiMessage = JsonSerializer.Deserialize<CTAPIMessage>(responseMessage);
                    var authResponse = JsonSerializer.Deserialize<CTAPISmcbAuthenticationResponse>(ctapiMessage.payload.ToString());
                    if (authResponse.error != null)
                    {
                        _errormessage = authResponse.error;
                        // Both outcomes log out of the first session; only the key from
                        // authResponse is carried into the second connection.
                        await _ctapi.Logout(loginResponse.sessionId);
                        return (null);
                    }
                    await _ctapi.Logout(loginResponse.sessionId);

                    // Second connection on the same library instance, with 30000 in place of the
                    // 5000 used for the login connection.
                    await _ctapi.CreateClient("wss://" + IpAdresse + ":443", 30000, "cobra-smcb");
                    await _ctapi.GetSmcbAuthenticationRequestChallenge();
                    responseMessage = _ctapi.GetResponseMessage();
                    if (responseMessage != null)
                    {
                        ctapiMessage = JsonSerializer.Deserialize<CTAPIMessage>(responseMessage);
                        if (ctapiMessage.Payload != null)
                        {
                            var challenge = JsonSerializer.Deserialize<CTAPISmcbAuthenticationRequestChallenge>(ctapiMessage.Payload.ToString());
                            if (challenge.Challenge != null)
                            {
                                string? cmacStr = APICMAC.AESCMAC(authResponse.key
                                    , challenge.Challenge);
                                // The reply refers to the challenge by its message id.
                                await _ctapi.GetSmcbAuthenticationResponseChallenge(ctapiMessage.Header.MsgId, cmacStr);
                                responseMessage = _ctapi.GetResponseMessage();
                                ctapiMessage = JsonSerializer.Deserialize<CTAPIMessage>(responseMessage);
                                var notify = JsonSerializer.Deserialize<CTAPISmcbNotify>(ctapiMessage.Payload.ToString());
                                if (notify.Code == 0)
                                {
                                    // The session id now comes from the notify header of the
                                    // second connection and replaces the login session, which is
                                    // already closed; SetSMCBPin and SMCBAuthentifizierungClose
                                    // use it.
                                    _sessionid = ctapiMessage.Header.SessionId;
                                    // Set before the long wait so WaitForPinVerify can return as
                                    // soon as the challenge is accepted.
                                    _pinsemaphore = true;
                                    
                                    await _ctapi.GetOutputRequestMessage(waitingTimeInSec * 1000);
                                 
                                    responseMessage = _ctapi.GetResponseMessage();
                                    if (responseMessage != null)
                                    {
                                        ctapiMessage = JsonSerializer.Deserialize<CTAPIMessage>(responseMessage);
                                        var ctapiInputPinRequest = JsonSerializer.Deserialize<CTAPIInputPinRequest>(ctapiMessage.Payload.ToString());
                                        eingabe = ctapiInputPinRequest.Message;
                                        // Kept so that SetSMCBPin answers this particular request.
                                        _msgid = ctapiMessage.Header.MsgId;
                                    }
                                }
                                else
                                {
                                    _errormessage += "Code=" + _ctapi.GetNotifyMessage(notify.Code);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _errormessage += ex.Message;
            }
            return (eingabe);
        }

        public async Task SMCBAuthentifizierungClose()
        {
            if (_sessionid != null)
            {
                await _ctapi.Logout(_sessionid);
            }
        }

        /// <summary>
        /// Needs the session and message ids from a successful SMCBAuthentifizierungRequest. A
        /// cancel sends code "CancelButton" with no PIN, and otherwise code "Pin" with the given
        /// value. The session is logged out after either notify result but not when an earlier step
        /// throws, in which case the exception text is returned.
        /// </summary>
        public async Task<string?> SetSMCBPin(string pin, bool cancel)
        {
            string? message = null;
            try
            {
                var ctapiInputPinResponse = new CTAPIInputPinResponse
                {
                    Code = cancel == true ? "CancelButton" : "Pin",
                    Pin = cancel == true ? null : pin,
                };

                await _ctapi.InputPinResponse(_sessionid, _msgid, ctapiInputPinResponse);
                string? responseMessage = _ctapi.GetResponseMessage();
                var ctapiMessage = JsonSerializer.Deserialize<CTAPIMessage>(responseMessage);
                var notify = JsonSerializer.Deserialize<CTAPISmcbNotify>(ctapiMessage.Payload.ToString());
                if (notify.Code == 0)
                {
                    if (cancel == true)
                    {
                        message += "PINVerify wurde unterbrochen.";
                    }
                    else
                    {
                        message += "PIN wurde an das Kartenterminal übertragen.";
                    }
                }
                else
                {
                    // A nonzero notify code is turned into text by the library and returned after
                    // "Code=".
                    message += "Code=" + _ctapi.GetNotifyMessage(notify.Code);
                }
                await _ctapi.Logout(_sessionid);
            }

            catch (Exception ex)
            {
                message += ex.Message;
            }
            return (message);
        }
    }
}
