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
        bool _confirmsemaphore = false;

        public string? getErrorMessage()
        {
            string? msg = _errormessage;
            _errormessage = null;
            return (msg);
        }

        public async Task<bool> PairingOpen(string ipAddress, string Devicename)
        {
            bool res = false;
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
            string? xx = _ctapi.GetResponseMessage();
            if (xx != null)
            {
                var mm = JsonSerializer.Deserialize<CTAPIMessage>(xx);
                var res1 = JsonSerializer.Deserialize<CTAPILoginResponse>(mm.payload.ToString());
                if (res1.error != null)
                {
                    _errormessage = res1.error;
                }
                else
                {
                    _sessionId = res1.sessionId;
                    res = true;
                }
            }
            return (res);
        }

 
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

        public async Task<string?> PairingRequest(int waitingTimeInSec = 60)
        {
            string? eingabe = null;
            try
            {
                await _ctapi.SetOutputSession(_sessionId, "pairingRequest");
                string? s1 = _ctapi.GetResponseMessage();
                if (s1 != null)
                {
                    var cm = JsonSerializer.Deserialize<CTAPIMessage>(s1);
                    var setPairingResponse = JsonSerializer.Deserialize<CTAPISetPairingResponse>(cm.payload.ToString());
                    if (setPairingResponse.error != null)
                    {
                        _errormessage = setPairingResponse.error;
                        return (null);
                    }
                    _confirmsemaphore = true;
                    await _ctapi.GetOutputRequestMessage(waitingTimeInSec * 1000);
                    s1 = _ctapi.GetResponseMessage();
                    if (s1 != null)
                    {
                        cm = JsonSerializer.Deserialize<CTAPIMessage>(s1);
                        var cmp = JsonSerializer.Deserialize<CTAPIWsOutputRequest>(cm.payload.ToString());
                        if (cmp.messageType == "pairingRequest")
                        {
                            _requestId = cmp.requestId;
                            eingabe = cmp.message;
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

        public async Task<string?> ConfirmPairing(bool cancel, int waitingTimeInSec = 30)
        {
            string? message = null;
            string? s1 = null;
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
                s1 = _ctapi.GetResponseMessage();
                if (s1 != null )
                {
                    var cm = JsonSerializer.Deserialize<CTAPIMessage>(s1);
                    var cmp = JsonSerializer.Deserialize<CTAPIWsNotify>(cm.payload.ToString());
                    if (cmp.error != null)
                    {
                        message += " => " + cmp.error;
                        return (message);
                    }
                    message += " => " + cmp.reason;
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
