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
        static bool _pinsemaphore = false;
        
        public string? getErrorMessage()
        {
            string? msg = _errormessage;
            _errormessage = null;
            return (msg);
        }

        public async void SMCBAuthentifizierungCancel()
        {
            _ctapi.CancelOutputRequestMessage();
        }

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

        public async Task<string?> SMCBAuthentifizierungRequest(string IpAdresse, string Devicename, int waitinTimeInSec = 300)
        {
            string? eingabe = null;
            // A new request has not reached the PIN stage yet, whatever an earlier one did.
            _pinsemaphore = false;

            _ctapi = new CherryCTAPIBibliothek();
            try
            {
                await _ctapi.CreateClient("wss://" + IpAdresse + ":443", 5000, "cobra");
                await _ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                string? xx = _ctapi.GetResponseMessage();
                if (xx != null)
                {
                    var mm = JsonSerializer.Deserialize<CTAPIMessage>(xx);
                    var res = JsonSerializer.Deserialize<CTAPILoginResponse>(mm.payload.ToString());
                    if (res.error != null)
                    {
                        _errormessage += res.error;
                        return (null);
                    }
                    _sessionid = res.sessionId;
                    await _ctapi.SmcbAuthenticationRequest(res.sessionId);
                    xx = _ctapi.GetResponseMessage();
                    mm = JsonSerializer.Deserialize<CTAPIMessage>(xx);
                    var res1 = JsonSerializer.Deserialize<CTAPISmcbAuthenticationResponse>(mm.payload.ToString());
                    if (res1.error != null)
                    {
                        _errormessage = res1.error;
                        await _ctapi.Logout(res.sessionId);
                        return (null);
                    }
                    await _ctapi.Logout(res.sessionId);

                    await _ctapi.CreateClient("wss://" + IpAdresse + ":443", 30000, "cobra-smcb");
                    await _ctapi.GetSmcbAuthenticationRequestChallenge();
                    xx = _ctapi.GetResponseMessage();
                    if (xx != null)
                    {
                        mm = JsonSerializer.Deserialize<CTAPIMessage>(xx);
                        if (mm.Payload != null)
                        {
                            var ress = JsonSerializer.Deserialize<CTAPISmcbAuthenticationRequestChallenge>(mm.Payload.ToString());
                            if (ress.Challenge != null)
                            {
                                string? cmacStr = APICMAC.AESCMAC(res1.key
                                    , ress.Challenge);
                                await _ctapi.GetSmcbAuthenticationResponseChallenge(mm.Header.MsgId, cmacStr);
                                xx = _ctapi.GetResponseMessage();
                                mm = JsonSerializer.Deserialize<CTAPIMessage>(xx);
                                var mdmc = JsonSerializer.Deserialize<CTAPISmcbNotify>(mm.Payload.ToString());
                                if (mdmc.Code == 0)
                                {
                                    string sId = mm.Header.SessionId;
                                    _sessionid = sId;
                                    _pinsemaphore = true;
                                    
                                    await _ctapi.GetOutputRequestMessage(waitinTimeInSec * 1000);
                                 
                                    xx = _ctapi.GetResponseMessage();
                                    if (xx != null)
                                    {
                                        mm = JsonSerializer.Deserialize<CTAPIMessage>(xx);
                                        var ctapiInputPinRequest = JsonSerializer.Deserialize<CTAPIInputPinRequest>(mm.Payload.ToString());
                                        eingabe = ctapiInputPinRequest.Message;
                                        _msgid = mm.Header.MsgId;
                                    }
                                }
                                else
                                {
                                    _errormessage += "Code=" + _ctapi.GetNotifyMessage(mdmc.Code);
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
                string? s1 = _ctapi.GetResponseMessage();
                var mm = JsonSerializer.Deserialize<CTAPIMessage>(s1);
                var ress = JsonSerializer.Deserialize<CTAPISmcbNotify>(mm.Payload.ToString());
                if (ress.Code == 0)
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
                    message += "Code=" + _ctapi.GetNotifyMessage(ress.Code);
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
