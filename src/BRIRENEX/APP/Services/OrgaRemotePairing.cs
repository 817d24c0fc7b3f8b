using System.Text.Json;
using BRIRENEX.APP.CTAPIBibliothek;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Data;

namespace BRIRENEX.APP.Services
{
    /// <summary>
    /// Remote pairing confirmation on an ORGA terminal, all on one connection: log in, subscribe
    /// to the pairing dialogs, wait until the Konnektor starts a pairing (dialogPromptEvent),
    /// answer the dialog, cancel the subscription and log out.
    /// </summary>
    class OrgaRemotePairing
    {
        OrgaCTAPIBibliothek _ctapi;
        string? _sessionId;
        string? _subscriptionId;
        string? _dialogId;
        string? _errormessage;

        public string? getErrorMessage()
        {
            string? msg = _errormessage;
            _errormessage = null;
            return (msg);
        }

        /// <summary>
        /// The terminal's answer to a rejected request, as the page shows it.
        /// </summary>
        static string Failure(OrgaCTAPIResponseModel ctapiresponse)
        {
            return ExceptionMessage.GetExceptionString(JsonSerializer.Deserialize<OrgaCTAPIException>(ctapiresponse.failure.exception.ToString()));
        }

        public async Task<bool> PairingOpen(string ipAddress, string Devicename)
        {
            bool res = false;
            _ctapi = new OrgaCTAPIBibliothek();
            try
            {
                await _ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await _ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                var ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(_ctapi.GetResponseMessage());
                if (ctapiresponse.failure != null)
                {
                    _errormessage = Failure(ctapiresponse);
                }
                else
                {
                    _sessionId = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString()).session.id;
                    res = true;
                }
            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return (res);
        }

        /// <summary>
        /// Subscribes to the pairing dialogs and waits up to waitingTimeInSec for one. Returns the
        /// dialog's question, or null with the reason in getErrorMessage.
        /// </summary>
        public async Task<string?> PairingRequest(int waitingTimeInSec = 60)
        {
            string? eingabe = null;
            try
            {
                await _ctapi.PairingSubscription(_sessionId);
                var ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(_ctapi.GetResponseMessage());
                if (ctapiresponse.failure != null)
                {
                    _errormessage = Failure(ctapiresponse);
                    return (null);
                }
                _subscriptionId = ctapiresponse.response.result.ToString();

                await _ctapi.GetOutputRequestMessage(waitingTimeInSec * 1000);
                var notification = JsonSerializer.Deserialize<OrgaCTAPINotificationModel>(_ctapi.GetResponseMessage());
                var dialog = notification.notification == null ? null : JsonSerializer.Deserialize<OrgaCTAPIPairingEventModel>(notification.notification.Event.ToString()).dialogPromptEvent;
                if (dialog == null)
                {
                    _errormessage = "Das Kartenterminal hat keinen Pairing-Dialog gemeldet.";
                }
                else
                {
                    _dialogId = dialog.dialogId;
                    eingabe = dialog.message;
                }
            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return (eingabe);
        }

        /// <summary>
        /// Confirms the announced pairing, or rejects it with cancel. Returns the text for the user.
        /// </summary>
        public async Task<string?> ConfirmPairing(bool cancel)
        {
            string? message = cancel == true ? "Pairing Bestätigung wurde unterbrochen." : "Pairing wurde bestätigt.";
            try
            {
                if (_dialogId != null)
                {
                    await _ctapi.PairingEvent(_sessionId, _dialogId, cancel == true ? "rejected" : "confirmed");
                    var ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(_ctapi.GetResponseMessage());
                    if (ctapiresponse.failure != null)
                        message += " => " + Failure(ctapiresponse);
                }
            }
            catch (Exception ex)
            {
                message += " => " + ex.Message;
            }
            return (message);
        }

        /// <summary>
        /// Cancels the subscription and logs out. Errors are dropped: the page does not wait for it.
        /// </summary>
        public async Task PairingClose()
        {
            try
            {
                if (_subscriptionId != null)
                    await _ctapi.PairingSubscriptionCancellation(_subscriptionId);
                if (_sessionId != null)
                    await _ctapi.Logout(_sessionId);
            }
            catch (Exception)
            {
            }
        }
    }
}
