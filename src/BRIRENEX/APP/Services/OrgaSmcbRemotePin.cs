using System.Text.Json;
using BRIRENEX.APP.CTAPIBibliothek;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Data;

namespace BRIRENEX.APP.Services
{
    /// <summary>
    /// Remote SMC-B PIN entry on an ORGA terminal, all on one connection: log in, subscribe to the
    /// PIN verifications of the card, wait until the Konnektor starts one (pinVerificationEvent),
    /// send the PIN or abort, cancel the subscription and log out.
    /// </summary>
    class OrgaSmcbRemotePin
    {
        OrgaCTAPIBibliothek _ctapi;
        string? _sessionid;
        string? _subscriptionid;
        string? _pinid;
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

        /// <summary>
        /// Opens the connection and logs in with the stored credentials. The card is named later,
        /// in SMCBAuthentifizierungRequest, so iccsn may be null.
        /// </summary>
        public async Task<bool> SMCBAuthentifizierungOpen(string ipAddress, string terminalName, string? iccsn)
        {
            bool res = false;
            _ctapi = new OrgaCTAPIBibliothek();
            try
            {
                await _ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await _ctapi.Login(Parameter.getParameter("CardTerminal_" + terminalName + "_User"), Parameter.getParameter("CardTerminal_" + terminalName + "_Password"));
                var ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(_ctapi.GetResponseMessage());
                if (ctapiresponse.failure != null)
                {
                    _errormessage = Failure(ctapiresponse);
                }
                else
                {
                    _sessionid = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString()).session.id;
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
        /// Subscribes to the PIN verifications of the card and waits up to timeoutSec for the
        /// Konnektor to start one. Returns the terminal's dialog text, or null with the reason in
        /// getErrorMessage.
        /// </summary>
        public async Task<string?> SMCBAuthentifizierungRequest(string iccsn, int timeoutSec = 300)
        {
            string? eingabe = null;
            try
            {
                await _ctapi.PinVerificationSubscription(_sessionid, iccsn);
                var ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(_ctapi.GetResponseMessage());
                if (ctapiresponse.failure != null)
                {
                    _errormessage = Failure(ctapiresponse);
                    return (null);
                }
                _subscriptionid = ctapiresponse.response.result.ToString();

                await _ctapi.GetOutputRequestMessage(timeoutSec * 1000);
                var notification = JsonSerializer.Deserialize<OrgaCTAPINotificationModel>(_ctapi.GetResponseMessage());
                var pinevent = notification.notification == null ? null : JsonSerializer.Deserialize<OrgaCTAPIPinVerificationEventModel>(notification.notification.Event.ToString()).pinVerificationEvent;
                if (pinevent == null)
                {
                    _errormessage = "Das Kartenterminal hat keine PIN-Verifikation gemeldet.";
                }
                else
                {
                    _pinid = pinevent.pinId;
                    eingabe = pinevent.dialogMsg;
                }
            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return (eingabe);
        }

        /// <summary>
        /// Sends the PIN for the announced verification, or aborts it with cancel, then cancels
        /// the subscription and logs out. Returns the text for the user.
        /// </summary>
        public async Task<string?> SetSMCBPin(string pin, string iccsn, bool cancel)
        {
            string? message = null;
            try
            {
                if (_pinid != null)
                {
                    if (cancel == true)
                        await _ctapi.AbortPinVerification(_sessionid, iccsn, _pinid);
                    else
                        await _ctapi.PinVerifyEvent(_sessionid, iccsn, _pinid, pin);
                    var ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(_ctapi.GetResponseMessage());
                    if (ctapiresponse.failure != null)
                        message = Failure(ctapiresponse);
                    else if (cancel == true)
                        message = "PIN-Verifikation wurde abgebrochen.";
                    else
                        message = "Die PIN wurde vom Kartenterminal verifiziert.";
                }
                else
                {
                    message = "PIN-Verifikation wurde abgebrochen.";
                }
                if (_subscriptionid != null)
                    await _ctapi.PinVerificationSubscriptionCancellation(_subscriptionid);
                if (_sessionid != null)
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
