/*
 * Reads and changes settings of card terminals over a wss connection on port 443. Most methods
 * follow the same pattern: create an OrgaCTAPIBibliothek client, log in, send one or a few
 * requests with the session id from the login answer, read each answer with GetResponseMessage,
 * parse it as OrgaCTAPIResponseModel, then log out. A non-null failure marks an error. For the
 * methods that change settings, a response with a null result is the only success. The three
 * device-info readers put errors into the returned object's errormessage, while the other methods
 * write them to the shared static _errormessage, which getErrorMessage hands out once. A firmware
 * update spans calls: ImportUpdateFile keeps its client in the static _ctapi and returns the
 * session id that UpdateInstall or UpdateAbort must then use.
 */
using BRIRENEX.APP.CTAPIBibliothek;
using BRIRENEX.APP.Data;
using BRIRENEX.APP.Models;
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using System.Net.WebSockets;
using System.Linq;
using BRIRENEX.APP;
using System.Security.Cryptography;

namespace BRIRENEX.APP.Services
{
    /// <summary>
    /// Has no instance state, only the two static fields below, so every caller in the process
    /// shares the same error text and the same upload client.
    /// </summary>
    static class OrgaKTAttributes
    {
        /// <summary>
        /// Last error text of the methods that report through it, or null. It holds an exception
        /// message, a fixed German message, or the text of a terminal failure.exception, which is
        /// why getErrorMessage checks for JSON. No method clears it on success, and a later failure
        /// overwrites an unread message. Callers should read it right after the call that returned
        /// false or null; otherwise they may see an older error or none.
        /// </summary>
        private static string _errormessage = null;
        /// <summary>
        /// Client of the latest firmware upload. ImportUpdateFile replaces it on every call, and
        /// UpdateInstall and UpdateAbort use whatever it holds at that moment. Until the first
        /// upload it is null.
        /// </summary>
        private static OrgaCTAPIBibliothek _ctapi = null;

        /// <summary>
        /// Returns the stored error once and clears it, so a second call with no new error in
        /// between gives null. Text that ExceptionMessage.IsValidJson accepts is deserialized into
        /// OrgaCTAPIException and formatted by ExceptionMessage.GetExceptionString. Any other text
        /// comes back unchanged.
        /// </summary>
        public static string getErrorMessage()
        {
            string ret;
            // The null check runs first, so IsValidJson only ever sees a stored text.
            if (_errormessage != null && ExceptionMessage.IsValidJson(_errormessage))
            {
                OrgaCTAPIException retobj = JsonSerializer.Deserialize<OrgaCTAPIException>(_errormessage);
                // Cleared before GetExceptionString runs, so the message is consumed on this path
                // even if formatting throws.
                _errormessage = null;
                return ExceptionMessage.GetExceptionString(retobj);
            }
            else
            {
                ret = _errormessage;
                _errormessage = null;
            }
            return ret;
        }

        /// <summary>
        /// Reads one terminal in a single session: the device properties, then the VPN fields if
        /// the firmware is newer than 3.9.0, then the pairing blocks, and the card infos only if
        /// the pairing answer had a result. Errors go to the returned object's errormessage, never
        /// to _errormessage. Only the last error survives, because a later failing step overwrites
        /// an earlier one. For example, a VPN failure followed by a pairing failure leaves only the
        /// pairing text.
        /// </summary>
        public static async Task<OrgaCTAPIDevicePropertyList?> getDeviceAllInfo(String ipAddress, String Devicename, int timeout = 5000)
        {
            // Starts as a shell that holds only the address and name. The caller gets this shell
            // when the login produces no answer or is rejected.
            OrgaCTAPIDevicePropertyList ctapideviceinfos = new OrgaCTAPIDevicePropertyList();
            // Statusanfrage
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            // Verbindung aufbauen
            try
            {
                ctapideviceinfos.net_lan_ipAddr = ipAddress;
                ctapideviceinfos.devicename = Devicename;
                await ctapi.CreateClient("wss://" + ipAddress + ":443", timeout);
                // Credentials are looked up by device name. For Devicename KT1 the keys are
                // CardTerminal_KT1_User and CardTerminal_KT1_Password, the same keys SetPassword
                // writes, so the same Devicename has to be used everywhere for a terminal.
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                // If the login produces no answer, the method skips everything below and returns
                // the shell without an error text.
                if (responseMessage != null)
                {
                    // The login answer is either a failure, whose exception text is kept, or a
                    // response whose result holds the session. That session id is used for every
                    // later request and for the logout.
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        ctapideviceinfos.errormessage = ctapiresponse.failure.exception.ToString();
                        return ctapideviceinfos;
                    }
                    else
                    {
                        // Response and result are taken as present here. If either is missing, the
                        // dereference throws and the catch records its message in the object.
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        // This is the first query of the session. If it fails, the firmware, VPN,
                        // pairing and card queries are all skipped and the method goes straight to
                        // the logout.
                        await ctapi.GetDeviceInformation(ctapiresult.session.id);
                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            ctapideviceinfos.errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            OrgaCTAPIDeviceProperties? properties = JsonSerializer.Deserialize<OrgaCTAPIDeviceProperties>(ctapiresponse.response.result.ToString());
                            // On success the shell is replaced by the property list the terminal
                            // sent. From then on, net_lan_ipAddr and devicename hold whatever that
                            // answer carries, not the values assigned above.
                            if (properties != null)
                                ctapideviceinfos = properties.properties;
                            // Firware-Versionsinfo
                            if (ctapideviceinfos.sys_firmwareVersion != null)
                            {
                                // The firmware version is compared part by part, each part being a
                                // run of digits, with dots and letters dropped. Example: "3.9.1"
                                // is above 3.9.0, so the WireGuard query is sent. "3.8.10" and
                                // "3.9" are not, and the query is skipped; "4.0" is.
                                if (new Version(String.Join(".", System.Text.RegularExpressions.Regex.Matches(ctapideviceinfos.sys_firmwareVersion, @"\d+").Select(m => m.Value).Concat(new[] { "0", "0" }).Take(4))) > new Version(3, 9, 0, 0))
                                {
                                    // The VPN query reuses the login session. If it fails, only
                                    // errormessage is set, and the pairing query below still runs.
                                    await ctapi.GetWireguardInformation(ctapiresult.session.id);
                                    responseMessage = ctapi.GetResponseMessage();
                                    ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                                    if (ctapiresponse.failure != null)
                                    {
                                        ctapideviceinfos.errormessage = ctapiresponse.failure.exception.ToString();
                                    }
                                    else
                                    {
                                        // The VPN answer is parsed with the same property
                                        // container as the device information; its values sit in
                                        // the properties member.
                                        properties = JsonSerializer.Deserialize<OrgaCTAPIDeviceProperties>(ctapiresponse.response.result.ToString());
                                        if (properties != null)
                                        {
                                            // Only the VPN fields are copied. Replacing the
                                            // object here would discard the device properties
                                            // read before.
                                            ctapideviceinfos.net_vpn_connected = properties.properties.net_vpn_connected;
                                            ctapideviceinfos.net_vpn_shortInfo = properties.properties.net_vpn_shortInfo;
                                            ctapideviceinfos.net_vpn_client_enabled = properties.properties.net_vpn_client_enabled;
                                            ctapideviceinfos.net_vpn_client_name = properties.properties.net_vpn_client_name;
                                            ctapideviceinfos.net_vpn_client_configuration = properties.properties.net_vpn_client_configuration;
                                        }
                                    }
                                }
                            }
                            // Pairinginfos
                            await ctapi.GetPairingInformation(ctapiresult.session.id);
                            responseMessage = ctapi.GetResponseMessage();
                            ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                            // A pairing failure overwrites any VPN error set above and also skips
                            // the card query. The card query runs only after a pairing answer with
                            // a result.
                            if (ctapiresponse.failure != null)
                            {
                                ctapideviceinfos.errormessage = ctapiresponse.failure.exception.ToString();
                            }
                            else if (ctapiresponse.response != null && ctapiresponse.response.result != null)
                            {
                                // The pairing blocks are stored before the card query, so they
                                // stay in the returned object even if that query fails.
                                OrgaCTAPIPairingBlocks? pairblocks = JsonSerializer.Deserialize<OrgaCTAPIPairingBlocks>(ctapiresponse.response.result.ToString());
                                ctapideviceinfos.pairingblocks = pairblocks;
                                // The card query uses the same session. If it fails, errormessage
                                // is overwritten, but the pairing blocks already stored are kept.
                                await ctapi.GetCardInfo(ctapiresult.session.id);
                                responseMessage = ctapi.GetResponseMessage();
                                ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                                if (ctapiresponse.failure != null)
                                {
                                    ctapideviceinfos.errormessage = ctapiresponse.failure.exception.ToString();
                                }
                                else if (ctapiresponse.response != null && ctapiresponse.response.result != null)
                                {
                                    OrgaCTAPIPinInfos? pindata = JsonSerializer.Deserialize<OrgaCTAPIPinInfos>(ctapiresponse.response.result.ToString());
                                    ctapideviceinfos.cardInfos = pindata;
                                }
                            }
                        }
                        // Logout follows a successful login whatever the later queries returned.
                        // An exception anywhere above skips it.
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }
            }
            catch (Exception ex)
            {
                // Connection, timeout, deserialization and version-parsing exceptions end up here.
                // The message is written into whichever object the variable holds at that moment:
                // the shell or the terminal's property list.
                ctapideviceinfos.errormessage = ex.Message;
            }

            return ctapideviceinfos;
        }

        /// <summary>
        /// Reduced form of getDeviceAllInfo: one session with only the device-information query.
        /// Errors are reported the same way, through the returned object's errormessage and not
        /// through _errormessage.
        /// </summary>
        public static async Task<OrgaCTAPIDevicePropertyList?> getDeviceInfo(String ipAddress, String Devicename, int timeout = 5000)
        {
            OrgaCTAPIDevicePropertyList ctapideviceinfos = new OrgaCTAPIDevicePropertyList();
            // Statusanfrage
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            // Verbindung aufbauen
            try
            {
                ctapideviceinfos.net_lan_ipAddr = ipAddress;
                ctapideviceinfos.devicename = Devicename;
                await ctapi.CreateClient("wss://" + ipAddress + ":443", timeout);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                // If the login produces no answer, the shell with address and name comes back
                // without error text.
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        ctapideviceinfos.errormessage = ctapiresponse.failure.exception.ToString();
                        return ctapideviceinfos;
                    }
                    else
                    {
                        // The session id from the login result is passed to the single
                        // GetDeviceInformation request and later to Logout.
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        await ctapi.GetDeviceInformation(ctapiresult.session.id);
                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            ctapideviceinfos.errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            OrgaCTAPIDeviceProperties? properties = JsonSerializer.Deserialize<OrgaCTAPIDeviceProperties>(ctapiresponse.response.result.ToString());
                            // As in getDeviceAllInfo, a successful answer replaces the shell, so
                            // the caller receives the terminal's own property list.
                            if (properties != null)
                                ctapideviceinfos = properties.properties;
                        }
                        // Logout follows both outcomes of the query, but is skipped if an
                        // exception is thrown.
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }
            }
            catch (Exception ex)
            {
                ctapideviceinfos.errormessage = ex.Message;
            }

            return ctapideviceinfos;
        }

        /// <summary>
        /// Same flow as getDeviceInfo, but the credentials come from the arguments instead of
        /// Parameter entries, and the request is GetUdpInfo. It therefore needs no stored entries
        /// for the device. devicename is never set on the shell.
        /// </summary>
        public static async Task<OrgaCTAPIDevicePropertyList?> getUdpInfo(String ipAddress, String user, String password, int timeout = 5000)
        {
            OrgaCTAPIDevicePropertyList ctapideviceinfos = new OrgaCTAPIDevicePropertyList();
            // Statusanfrage
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            // Verbindung aufbauen
            try
            {
                ctapideviceinfos.net_lan_ipAddr = ipAddress;
                await ctapi.CreateClient("wss://" + ipAddress + ":443", timeout);
                await ctapi.Login(user, password);
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        ctapideviceinfos.errormessage = ctapiresponse.failure.exception.ToString();
                        return ctapideviceinfos;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        // The answer to GetUdpInfo is parsed into the same device property
                        // container as the device information, and on success it replaces the
                        // shell.
                        await ctapi.GetUdpInfo(ctapiresult.session.id);
                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            ctapideviceinfos.errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            OrgaCTAPIDeviceProperties? properties = JsonSerializer.Deserialize<OrgaCTAPIDeviceProperties>(ctapiresponse.response.result.ToString());
                            if (properties != null)
                                ctapideviceinfos = properties.properties;
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }
            }
            catch (Exception ex)
            {
                ctapideviceinfos.errormessage = ex.Message;
            }

            return ctapideviceinfos;
        }

        /// <summary>
        /// Asks the terminal to reboot. Returns true only when the reboot request is answered with
        /// a response whose result is null. Terminal failures and exceptions are written to
        /// _errormessage. An answer with no response or no result gives false with no message.
        /// </summary>
        public static async Task<bool> SetRebootKT(string ipAddress, string Devicename)
        {
            bool resp = false;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                // The setters pass a fixed timeout of 5000, the same value the info readers use as
                // their default; the caller cannot change it.
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return resp;
                    }
                    else if (ctapiresponse.response != null)
                    {
                        // A session exists only when the login has a result. Without one, nothing
                        // is sent and no logout happens.
                        if (ctapiresponse.response?.result != null)
                        {
                            OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                            await ctapi.Reboot(ctapiresult.session.id);
                            responseMessage = ctapi.GetResponseMessage();
                            ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                            // A failure stores its text. A response with a null result is the only
                            // success, and any other answer shape leaves resp false.
                            if (ctapiresponse.failure != null)
                            {
                                _errormessage = ctapiresponse.failure.exception.ToString();

                            }
                            else if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                            {
                                resp = true;
                            }
                            await ctapi.Logout(ctapiresult.session.id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }

            return resp;
        }

        /// <summary>
        /// Formats idle text as HTML. After the first 23 characters a break is inserted, or one is
        /// appended if the text is no longer than that. With NTP on, the local time and date follow
        /// on further lines. Example: ABCDEFGHIJKLMNOPQRSTUVWXYZ (26 characters) becomes
        /// ABCDEFGHIJKLMNOPQRSTUVW&lt;br /&gt;XYZ, and Willkommen (10 characters) becomes
        /// Willkommen&lt;br /&gt;. Only one break is inserted however long the text is. idle must
        /// not be null, since its Length is read first.
        /// </summary>
        public static String setIdleCr(String idle, bool ntpEnabled)
        {
            string br = "<br />";
            string newidle = idle;
            // Exactly 23 characters counts as short: the break goes to the end rather than in
            // front of an empty remainder.
            if (idle.Length > 23)
            {
                newidle = idle.Substring(0, 23) + br + idle.Substring(23);

            }
            else
            {
                newidle = idle + br;
            }
            if (ntpEnabled)
            {
                // The time comes from this machine's clock and time zone, not the terminal's, as
                // 24-hour HH:mm such as 14:05 and then day.month.four-digit year. These lines use
                // <br/> while the wrap above uses <br />; HTML treats both as a line break.
                newidle += "<br/>" + DateTime.Now.ToString("HH:mm") + "<br/>" + DateTime.Now.ToString("dd.MM.yyyy");
            }
            return newidle;
        }

        /// <summary>
        /// Reads gui_idleMessage from the terminal. With purText the text is returned as received;
        /// otherwise setIdleCr formats it, using the terminal's sys_ntp_enabled flag to decide on
        /// time and date. Returns null on any failure, with the reason in _errormessage.
        /// </summary>
        public static async Task<String> GetIdleScreen(string ipAddress, string Devicename, bool purText = false)
        {
            String idle = null;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        // The login failed, so there is no session and this early return sends no
                        // logout.
                        return idle;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        await ctapi.GetIdleScreen(ctapiresult.session.id);
                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            // The answer is parsed into the full device property container, though
                            // only the idle text and the NTP flag are used. A result without
                            // properties throws, and the catch stores the message.
                            OrgaCTAPIDeviceProperties properties = JsonSerializer.Deserialize<OrgaCTAPIDeviceProperties>(ctapiresponse.response.result.ToString());
                            idle = properties.properties.gui_idleMessage;
                            // A missing sys_ntp_enabled counts as false, so no time or date is
                            // appended. A terminal without idle text gives null.
                            if (!purText && idle != null)
                            {
                                // ZEILENVORSCHUB ergänzen
                                idle = setIdleCr(idle, properties.properties.sys_ntp_enabled.GetValueOrDefault());
                            }
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }
            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }

            return idle;
        }

        /// <summary>
        /// Writes device name, host name, idle text, kiosk mode, expiration warning and CA list in
        /// one SetConfig request. The two nullable flags are sent as false when null, so passing
        /// null switches them off rather than omitting them. Returns true only on a response with a
        /// null result.
        /// </summary>
        public static async Task<bool> SetConfig(string ipAddress, string Devicename, string newdeviceName, string newhostname, string idleScreenMessage, bool? kioskModeEnabled, bool? smkt_expirationWarningEnabled, string tls_caList)
        {
            bool success = false;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return success;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        // Devicename selects the stored credentials for this login; newdeviceName
                        // is the value written to the terminal. This method does not move the
                        // stored credential entries to the new name.
                        await ctapi.SetConfig(ctapiresult.session.id, newdeviceName, newhostname, idleScreenMessage, kioskModeEnabled.GetValueOrDefault(), smkt_expirationWarningEnabled.GetValueOrDefault(), tls_caList);
                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            // Only a response without result counts as the terminal's
                            // acknowledgement; a response carrying a result leaves success false.
                            if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                                success = true;
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }
            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }

            return success;
        }

        /// <summary>
        /// First half of a firmware update. It logs in, opens an upload, sends fileBuffer in chunks
        /// whose size the terminal sets, and closes the upload once the terminal reports it needs
        /// no more data. Unless opening the upload fails, the session stays logged in, and its id
        /// is returned in sessionid for UpdateInstall or UpdateAbort. Returns null when the login
        /// or the opening fails. A non-null result can still come with an error in _errormessage,
        /// so both need checking.
        /// </summary>
        public static async Task<OrgaCTAPIUpdateResult?> ImportUpdateFile(string ipAddress, string Devicename, MemoryStream fileBuffer)
        {
            OrgaCTAPIUpdateResult? updateresponse = null;
            // The client is kept in the static field rather than a local variable so the
            // connection is still there for UpdateInstall and UpdateAbort after this method
            // returns.
            _ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await _ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await _ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = _ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        // The login was rejected: null is returned and no session is open.
                        return updateresponse;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        // Opening the upload returns the transfer details, among them
                        // maxDataLength, which fixes the chunk size below.
                        await _ctapi.UploadFwUpdateBeginTransmission(ctapiresult.session.id);
                        responseMessage = _ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                            // Without an upload session there is nothing to install or abort.
                            await _ctapi.Logout(ctapiresult.session.id);
                        }
                        else if (ctapiresponse.response != null && ctapiresponse.response.result != null)
                        {
                            // UpdateData Übertragen
                            /* Beginn der Datenübertragung signalisieren und Informationen zur Dateiübertragung erhalten */
                            /* Datei anhand der erhaltenen Informationen aufteilen */
                            updateresponse = JsonSerializer.Deserialize<OrgaCTAPIUpdateResult>(ctapiresponse.response.result.ToString());
                            // An opening result that deserializes to null leaves nothing to send,
                            // and the method then returns null.
                            if(updateresponse != null)
                            {
                                // Without maxDataLength no chunk is sent. The opening answer is
                                // returned with the session id, and the upload stays open.
                                if(updateresponse.maxDataLength != null)
                                {
                                    // Rewinds the stream so the upload starts at byte 0 even if
                                    // the caller has just written to it.
                                    fileBuffer.Position = 0;
                                    // One buffer of the size the terminal allows is reused for
                                    // every chunk. Example: with maxDataLength 4096 and a
                                    // 10000-byte file, the reads return 4096, 4096 and 1808 bytes,
                                    // and a fourth read returns 0.
                                    byte[] fileBuf = new byte[(int)updateresponse.maxDataLength];
                                    // The terminal decides when the image is complete: the loop
                                    // ends when it reports a failure or answers moreDataNeeded ==
                                    // false. After the empty chunk that follows the end of the
                                    // file, or an answer without result, nothing more is sent.
                                    while (true)
                                    {
                                        // At the end of the file Read returns fewer bytes than the
                                        // buffer holds. Take(bytes) keeps the unused tail out of
                                        // the upload, since that tail still holds data from the
                                        // previous chunk.
                                        var bytes = fileBuffer.Read(fileBuf, 0, fileBuf.Length);
                                        // Each chunk is sent as Base64 text, four characters for
                                        // every three bytes, rounded up, so a 4096-byte chunk
                                        // becomes 5464 characters.
                                        string base64updateData = Convert.ToBase64String(fileBuf.Take(bytes).ToArray());
                                        /* Datenpaket an das KT übertragen */
                                        await _ctapi.UploadFwUpdateTransmitData(ctapiresult.session.id, base64updateData);
                                        responseMessage = _ctapi.GetResponseMessage();
                                        if (responseMessage != null)
                                        {
                                            ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                                            // A failure during the transfer stops sending. The
                                            // upload stays open for UpdateAbort, and the answer
                                            // from before the failure is what the method returns.
                                            if (ctapiresponse.failure != null)
                                            {
                                                _errormessage = ctapiresponse.failure.exception.ToString();
                                                break;
                                            }
                                            else
                                            {
                                                if (ctapiresponse.response != null && ctapiresponse.response.result != null)
                                                {
                                                    // Each acknowledgement replaces updateresponse, so
                                                    // the returned value reflects the last answer
                                                    // received, including moreDataNeeded.
                                                    updateresponse = JsonSerializer.Deserialize<OrgaCTAPIUpdateResult>(ctapiresponse.response.result.ToString());
                                                    if (updateresponse.moreDataNeeded == false)
                                                    {
                                                        /* Sobald das Modul annimmt, dass die letzten Daten angekommen sind (moreDataNeeded == false),
                                                         * muss die Transaktion beendet werden */
                                                        /* Beenden der Datenübertragung */
                                                        await _ctapi.UploadFwUpdateEndTransmission(ctapiresult.session.id);
                                                        responseMessage = _ctapi.GetResponseMessage();
                                                        // If the closing answer has a result, it becomes the
                                                        // returned update result. A failure here keeps the
                                                        // last chunk answer and stores the error text.
                                                        if (responseMessage != null)
                                                        {
                                                            ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                                                            if (ctapiresponse.failure != null)
                                                            {
                                                                _errormessage = ctapiresponse.failure.exception.ToString();
                                                            }
                                                            else
                                                            {
                                                                if (ctapiresponse.response != null && ctapiresponse.response.result != null)
                                                                {
                                                                    updateresponse = JsonSerializer.Deserialize<OrgaCTAPIUpdateResult>(ctapiresponse.response.result.ToString());
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A closing request without an answer is recorded as
                                                            // an error, but the last chunk answer is still
                                                            // returned with the session id.
                                                            _errormessage = "Nach EndTransmission hat das KT keine Response versendet!";
                                                        }
                                                        // The loop ends here after every closing request,
                                                        // whether it was answered or not.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // Reached only while the terminal still wants data. An
                                        // empty chunk means the file has nothing left to offer,
                                        // and an answer without result gives no new state to
                                        // follow, so either one ends the loop with an error.
                                        if (bytes == 0 || ctapiresponse.response?.result == null)
                                        {
                                            _errormessage = "Das KT hat die Übertragung der Update-Datei nicht beendet!";
                                            break;
                                        }
                                    }
                                }
                            }
                            
                        }
                        // The session id is attached to every non-null result, also after transfer
                        // errors, so the caller can still pass it to UpdateAbort or UpdateInstall.
                        if (updateresponse != null)
                            updateresponse.sessionid = ctapiresult.session.id;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception skips the logout and leaves _ctapi holding the connection.
                _errormessage = ex.Message;
            }
            return updateresponse;

        }

        /// <summary>
        /// Second half of a firmware update: asks the terminal to install the uploaded image on the
        /// client and session left by ImportUpdateFile, then logs that session out. Without a
        /// preceding ImportUpdateFile, _ctapi is null; the call then throws, and the catch stores
        /// the message.
        /// </summary>
        public static async Task<OrgaCTAPIUpdateResult?> UpdateInstall(String sessionid)
        {
            OrgaCTAPIUpdateResult? updateresponse = null;
            try
            {
                await _ctapi.UploadFwUpdateInstall(sessionid);
                // The answer is read straight from the shared client. A null message makes
                // Deserialize throw, and the catch records it.
                OrgaCTAPIResponseModel? ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(_ctapi.GetResponseMessage());
                if (ctapiresponse.failure != null)
                {
                    _errormessage = ctapiresponse.failure.exception.ToString();
                }
                else
                {
                    // The install result is returned only if the answer carries one. A bare
                    // acknowledgement gives null even though no failure was reported.
                    if (ctapiresponse.response != null && ctapiresponse.response.result != null)
                    {
                        updateresponse = JsonSerializer.Deserialize<OrgaCTAPIUpdateResult>(ctapiresponse.response.result.ToString());
                    }
                }
                // Logout follows both outcomes. An exception before it leaves the session open on
                // _ctapi.
                await _ctapi.Logout(sessionid);
            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return updateresponse;
        }

        /// <summary>
        /// Cancels the upload opened by ImportUpdateFile on the same client and session, then logs
        /// out. Returns true only when the abort is answered with a response whose result is null.
        /// </summary>
        public static async Task<bool> UpdateAbort(String sessionid)
        {
            bool resp = false;
            try
            {
                await _ctapi.UploadFwUpdateAbort(sessionid);
                // As in UpdateInstall, the answer comes from the shared client, and an exception
                // here skips the logout below.
                OrgaCTAPIResponseModel? ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(_ctapi.GetResponseMessage());
                if (ctapiresponse.failure != null)
                {
                    _errormessage = ctapiresponse.failure.exception.ToString();
                }
                else
                {
                    if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                    {
                        resp = true;
                    }
                }
                await _ctapi.Logout(sessionid);
            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// Changes the terminal's network settings over a connection to its current address. The
        /// new address, dhcp flag, netmask, DNS and gateway are passed through as given. The
        /// credential keys depend on Devicename, not on the address, so they still apply when the
        /// terminal is later reached at newipAddress.
        /// </summary>
        public static async Task<bool> SetNetworkConfig(string ipAddress,
        string Devicename,
        string newipAddress,
        bool dhcp,
        string ipNetmask,
        string dns,
        string gateway)
        {
            bool resp = false;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return resp;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        await ctapi.SetNetworkConfiguration(ctapiresult.session.id, newipAddress, dhcp, ipNetmask, dns, gateway);
                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            // As in the other setters, only a response with a null result counts
                            // as applied.
                            if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                                resp = true;
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// Sends the admin-session and access flags, the two read timeouts, maxErrors and the TLS
        /// accept timeout to SetSicctParameter in one request. The integers are not range-checked
        /// here. The terminal's answer alone decides between true and false, and a rejection shows
        /// up as a failure text in _errormessage.
        /// </summary>
        public static async Task<bool> SetSicctParameter(string ipAddress,
        string Devicename,
        bool adminSessionEnabled,
        bool access_setStatusEnabled,
        bool access_downloadEnabled,
        int blockReadTimeoutSec,
        int messageReadTimeoutSec,
        int maxErrors,
        int tls_acceptTimeoutSec)
        {
            bool resp = false;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return resp;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        // All seven values travel together with the session id, so every one of
                        // them has to be supplied, not only the ones being changed.
                        await ctapi.SetSicctParameter(ctapiresult.session.id,
                        adminSessionEnabled,
                        access_setStatusEnabled,
                        access_downloadEnabled,
                        blockReadTimeoutSec,
                        messageReadTimeoutSec,
                        maxErrors,
                        tls_acceptTimeoutSec);

                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            // True only on a response with a null result; otherwise false stays,
                            // with or without a stored message.
                            if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                                resp = true;
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// Passes the announcement interval, unicast address, keep-alive interval and keep-alive
        /// timeout unchanged to SetKonnektorInterface in one request. It follows the same login,
        /// request and logout flow as the other setters, and only a response with a null result
        /// gives true.
        /// </summary>
        public static async Task<bool> SetKonnektorInterface(string ipAddress,
        string Devicename,
        int announcementIntervalSec,
        string ipAddrUnicast,
        int keepAliveIntervalSec,
        int keepAliveTimeoutSec)
        {
            bool resp = false;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return resp;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        // All four values go in one request after the session id; none of them is
                        // checked or converted here.
                        await ctapi.SetKonnektorInterface(ctapiresult.session.id,
                        announcementIntervalSec,
                        ipAddrUnicast,
                        keepAliveIntervalSec,
                        keepAliveTimeoutSec
                        );

                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                                resp = true;
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// Sends the three sound switches and the two volume values to SetSoundSettings in one
        /// request. Returns true only on a response with a null result, and false with a stored
        /// message on a terminal failure or exception.
        /// </summary>
        public static async Task<bool> SetSoundParameter(string ipAddress,
        string Devicename,
        bool sound_keyClickEnabled,
        bool sound_acousticSignalingEnabled,
        bool sound_jingleEnabled,
        int sound_volume,
        int sound_pinNoiseVolume)
        {
            bool resp = false;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return resp;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        // The volumes are sent as plain integers; no range check is made here, so
                        // the terminal's answer decides.
                        await ctapi.SetSoundSettings(ctapiresult.session.id,
                        sound_keyClickEnabled,
                        sound_acousticSignalingEnabled,
                        sound_jingleEnabled,
                        sound_volume,
                        sound_pinNoiseVolume);

                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                                resp = true;
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// Writes the NTP switch, server address and time zone. The same switch later decides,
        /// through GetIdleScreen and setIdleCr, whether time and date are added to the idle text
        /// this program shows.
        /// </summary>
        public static async Task<bool> SetNTPParameter(string ipAddress, string Devicename, bool sys_ntp_enabled, string sys_ntp_serverIpAddr, string sys_locale_timeZone)
        {
            bool resp = false;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return resp;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        // The server address and time zone are forwarded unchanged, also when NTP
                        // is being switched off.
                        await ctapi.SetNTPSettings(ctapiresult.session.id, sys_ntp_enabled, sys_ntp_serverIpAddr, sys_locale_timeZone);

                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                                resp = true;
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// Reads only sys_ntp_enabled. False comes back both when NTP is off and on every failure.
        /// A successful call does not clear an older error, so a false result has to be checked
        /// with getErrorMessage right away.
        /// </summary>
        public static async Task<bool> GetNTPParameter(string ipAddress, string Devicename)
        {
            bool ntpActive = false;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return ntpActive;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        await ctapi.GetNTPSettings(ctapiresult.session.id);

                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            OrgaCTAPIDeviceProperties properties = JsonSerializer.Deserialize<OrgaCTAPIDeviceProperties>(ctapiresponse.response.result.ToString());
                            // A flag missing from the answer counts as off; a result without
                            // properties throws, and the catch stores the message.
                            ntpActive = properties.properties.sys_ntp_enabled.GetValueOrDefault();
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return ntpActive;
        }
        /// <summary>
        /// Collects the iccsn of each card info the terminal reports, in the order received. An
        /// empty list stands both for no cards and for a failure; in the failure case _errormessage
        /// holds the reason.
        /// </summary>
        public static async Task<List<string>> GetPutIccsns(string ipAddress, string Devicename)
        {
            List<string> iccsns = new List<string>();
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return iccsns;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        await ctapi.GetCardInfo(ctapiresult.session.id);
                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            if (ctapiresponse.response != null && ctapiresponse.response.result != null)
                            {
                                OrgaCTAPIPinInfos? pindata = JsonSerializer.Deserialize<OrgaCTAPIPinInfos>(ctapiresponse.response.result.ToString());
                                // An empty cardInfos list gives an empty result. A null iccsn is
                                // added as it is, so the list may contain null entries.
                                if (pindata.cardInfos.Count > 0)
                                {
                                    foreach (OrgaCTAPICardInfo cardinfo in pindata.cardInfos)
                                    {
                                        iccsns.Add(cardinfo.iccsn);
                                    }
                                }
                            }
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return iccsns;
        }

        /// <summary>
        /// Switches the remote PIN setting through SetSMCBPinEnabled. Returns true only on the empty
        /// success answer.
        /// </summary>
        public static async Task<bool> SetRemotePin(string ipAddress, string Devicename, bool pinEnabled)
        {
            bool resp = false;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    // A rejected login returns false before any session exists, so no logout is
                    // sent.
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return resp;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        // pinEnabled is forwarded unchanged with the login's session id, and the
                        // terminal's answer alone decides the result.
                        await ctapi.SetSMCBPinEnabled(ctapiresult.session.id, pinEnabled);
                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                                resp = true;
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// Switches remote pairing on or off through SetRemotePairingEnabled. Returns true only on
        /// a response with a null result, and false with a stored message on a terminal failure or
        /// exception.
        /// </summary>
        public static async Task<bool> SetRemotePairing(string ipAddress, string Devicename, bool pairingEnabled)
        {
            bool resp = false;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return resp;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        // The flag goes with the login's session id. The answer is read the same
                        // way as in the other setters, and logout follows both outcomes.
                        await ctapi.SetRemotePairingEnabled(ctapiresult.session.id, pairingEnabled);
                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                                resp = true;
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// Deletes pairing keys of one block and returns the block list read afterwards. keyId 0
        /// deletes keys 1 and 2 together; any other value deletes only that key. For blockId 3 and
        /// keyId 0 the request names block 3 with the list [1, 2]. Returns null when the login, the
        /// deletion or the follow-up read fails, and also when the deletion answers with a result.
        /// </summary>
        public static async Task<OrgaCTAPIPairingBlocks?> DeletePairingKey(string ipAddress, string Devicename, int blockId, int keyId)
        {
            OrgaCTAPIPairingBlocks? blocks = null;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return blocks;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        List<int> keyids = new List<int>();
                        // 0 stands for both keys, so exactly the two ids 1 and 2 are sent. Any
                        // other value, negative ones included, is sent on its own.
                        if (keyId == 0)
                        {
                            keyids = new List<int> { 1, 2 };
                        }
                        else
                        {
                            keyids.Add(keyId);
                        }
                        await ctapi.DeletePairingKey(ctapiresult.session.id, blockId, keyids);
                        responseMessage = ctapi.GetResponseMessage();
                        ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                        }
                        else
                        {
                            // The follow-up read happens only after a plain acknowledgement, so a
                            // non-null return shows the state after the deletion.
                            if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                            {
                                await ctapi.GetPairingInformation(ctapiresult.session.id);
                                responseMessage = ctapi.GetResponseMessage();
                                ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                                if (ctapiresponse.failure != null)
                                {
                                    _errormessage = ctapiresponse.failure.exception.ToString();
                                }
                                else
                                {
                                    if(ctapiresponse.response!=null && ctapiresponse.response.result!= null)
                                        blocks = JsonSerializer.Deserialize<OrgaCTAPIPairingBlocks>(ctapiresponse.response.result.ToString());
                                }
                            }
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return blocks;
        }

        /// <summary>
        /// Deletes one pairing block, or every block when blockId is 0, and returns the block list
        /// read afterwards. For 0 the ids come from a fresh GetPairingInformation, so the request
        /// names exactly the blocks present at that moment.
        /// </summary>
        public static async Task<OrgaCTAPIPairingBlocks?> DeletePairingBlock(string ipAddress, string Devicename, int blockId)
        {
            OrgaCTAPIPairingBlocks? blocks = null;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();

            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), Parameter.getParameter("CardTerminal_" + Devicename + "_Password"));
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return blocks;
                    }
                    else
                    {
                        OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                        List<int> blockids = new List<int>();
                        if (blockId == 0)
                        {
                            // This first read is needed only for blockId 0; for a specific id the
                            // list is read once, after the deletion.
                            await ctapi.GetPairingInformation(ctapiresult.session.id);
                            responseMessage = ctapi.GetResponseMessage();
                            ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                            if (ctapiresponse.failure != null)
                            {
                                _errormessage = ctapiresponse.failure.exception.ToString();
                            }
                            else
                            {
                                if (ctapiresponse.response != null && ctapiresponse.response.result != null)
                                {
                                    // blocks now holds the list from before the deletion. If the
                                    // deletion or the second read fails, this earlier list is
                                    // returned instead of null.
                                    blocks = JsonSerializer.Deserialize<OrgaCTAPIPairingBlocks>(ctapiresponse.response.result.ToString());
                                    foreach (OrgaCTAPIPairingBlock block in blocks.blocks)
                                    {
                                        blockids.Add(block.id);
                                    }
                                }
                            }
                        }
                        else
                        {
                            blockids.Add(blockId);
                        }

                        // With blockId 0, if there are no blocks or the first read failed, no
                        // deletion is sent. The method then returns the list just read, possibly
                        // empty, or null with the error stored.
                        if (blockids.Count > 0)
                        {
                            await ctapi.DeletePairingBlock(ctapiresult.session.id, blockids);
                            responseMessage = ctapi.GetResponseMessage();
                            ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                            if (ctapiresponse.failure != null)
                            {
                                _errormessage = ctapiresponse.failure.exception.ToString();
                            }
                            else
                            {
                                if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                                {
                                    // After a plain acknowledgement the list is read again, so the
                                    // result reflects the deletion.
                                    await ctapi.GetPairingInformation(ctapiresult.session.id);
                                    responseMessage = ctapi.GetResponseMessage();
                                    ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                                    if (ctapiresponse.failure != null)
                                    {
                                        _errormessage = ctapiresponse.failure.exception.ToString();
                                    }
                                    else
                                    {
                                        if (ctapiresponse.response != null && ctapiresponse.response.result != null)
                                            blocks = JsonSerializer.Deserialize<OrgaCTAPIPairingBlocks>(ctapiresponse.response.result.ToString());
                                    }
                                }
                            }
                        }
                        await ctapi.Logout(ctapiresult.session.id);
                    }
                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return blocks;
        }

        /// <summary>
        /// Changes the terminal's admin password. Only after the terminal accepts the change is the
        /// new one stored under CardTerminal_&lt;Devicename&gt;_Password. A null or empty
        /// newpassword is refused before any connection, with a German prompt in _errormessage and
        /// false returned.
        /// </summary>
        public static async Task<bool> SetPassword(string ipAddress, string Devicename, string newpassword)
        {
            bool resp = false;
            if (newpassword != null && newpassword.Length > 0)
            {
                OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();
                try
                {
                    await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                    // The stored password is read once and used both for the login and as the old
                    // password in the change request, so the two agree within this call.
                    string oldpassword = Parameter.getParameter("CardTerminal_" + Devicename + "_Password");
                    await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), oldpassword);
                    String responseMessage = ctapi.GetResponseMessage();
                    if (responseMessage != null)
                    {
                        OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                        if (ctapiresponse.failure != null)
                        {
                            _errormessage = ctapiresponse.failure.exception.ToString();
                            return resp;
                        }
                        else
                        {
                            if (ctapiresponse.response != null)
                            {
                                if (ctapiresponse.response?.result != null)
                                {
                                    OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                                    // The change request names the literal user admin, independent
                                    // of the stored CardTerminal_<Devicename>_User used for the
                                    // login.
                                    await ctapi.SetLoginCredentials(ctapiresult.session.id, "admin", oldpassword, newpassword);
                                    responseMessage = ctapi.GetResponseMessage();
                                    ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                                    if (ctapiresponse.failure != null)
                                    {
                                        _errormessage = ctapiresponse.failure.exception.ToString();
                                    }
                                    else
                                    {
                                        // The stored password is updated only after the terminal's
                                        // acknowledgement, so a rejected change leaves the stored
                                        // entry matching the password the terminal still has. The
                                        // entry gets the German label Administrationspasswort für
                                        // followed by the device name.
                                        if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                                        {
                                            Parameter.setParameter("CardTerminal_" + Devicename + "_Password", newpassword, "Administrationspasswort für " + Devicename, false, true);
                                            resp = true;
                                        }
                                    }
                                    // Logout uses the session opened with the old password, after
                                    // the change has been answered.
                                    await ctapi.Logout(ctapiresult.session.id);
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    _errormessage = ex.Message;
                }
            }
            else
            {
                _errormessage = "Bitte geben Sie das Admin-Passwort ein.";
            }
            return resp;
        }

        /// <summary>
        /// Sets the VPN client's configuration text and on/off state in one SetWireguardInformation
        /// request, passing wgConfigurationFile unchanged. Returns true only on a response with a
        /// null result.
        /// </summary>
        public static async Task<bool> SetWireguard(string ipAddress, String Devicename, bool wgStatus, String wgConfigurationFile)
        {
            bool resp = false;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();
            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                string password = Parameter.getParameter("CardTerminal_" + Devicename + "_Password");
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), password);
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return resp;
                    }
                    else
                    {
                        // Without a response or a result in the login answer there is no session:
                        // nothing is sent, no logout happens, and false comes back with no
                        // message.
                        if (ctapiresponse.response != null)
                        {
                            if (ctapiresponse.response?.result != null)
                            {
                                OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                                await ctapi.SetWireguardInformation(ctapiresult.session.id, wgConfigurationFile, wgStatus);
                                responseMessage = ctapi.GetResponseMessage();
                                ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                                if (ctapiresponse.failure != null)
                                {
                                    _errormessage = ctapiresponse.failure.exception.ToString();
                                }
                                else
                                {
                                    if (ctapiresponse.response != null && ctapiresponse.response.result == null)
                                    {
                                        resp = true;
                                    }
                                }
                                await ctapi.Logout(ctapiresult.session.id);
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// Reads the VPN client state and returns it as a tuple: short info, configuration text and
        /// enabled flag. All three stay null on any failure, with the reason in _errormessage. Each
        /// is also null when the terminal omits it, so a null wgStatus alone does not mean an
        /// error.
        /// </summary>
        public static async Task<(string? wgShortInfo, string? wgConfiguration, bool? wgStatus)> GetWireguard(string ipAddress, String Devicename)
        {
            string? wgConfiguration = null;
            string? wgShortinfo = null;
            bool? wgStatus = null;
            OrgaCTAPIBibliothek ctapi = new OrgaCTAPIBibliothek();
            try
            {
                await ctapi.CreateClient("wss://" + ipAddress + ":443", 5000);
                string password = Parameter.getParameter("CardTerminal_" + Devicename + "_Password");
                await ctapi.Login(Parameter.getParameter("CardTerminal_" + Devicename + "_User"), password);
                String responseMessage = ctapi.GetResponseMessage();
                if (responseMessage != null)
                {
                    OrgaCTAPIResponseModel ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                    if (ctapiresponse.failure != null)
                    {
                        _errormessage = ctapiresponse.failure.exception.ToString();
                        return (wgShortinfo, wgConfiguration, wgStatus);
                    }
                    else
                    {
                        if (ctapiresponse.response != null)
                        {
                            if (ctapiresponse.response?.result != null)
                            {
                                OrgaCTAPIResultBasicAuth ctapiresult = JsonSerializer.Deserialize<OrgaCTAPIResultBasicAuth>(ctapiresponse.response.result.ToString());
                                await ctapi.GetWireguardInformation(ctapiresult.session.id);
                                responseMessage = ctapi.GetResponseMessage();
                                ctapiresponse = JsonSerializer.Deserialize<OrgaCTAPIResponseModel>(responseMessage);
                                if (ctapiresponse.failure != null)
                                {
                                    _errormessage = ctapiresponse.failure.exception.ToString();
                                }
                                else
                                {
                                    // The answer goes into the device property container, as in
                                    // the VPN part of getDeviceAllInfo, which sends the same
                                    // request.
                                    OrgaCTAPIDeviceProperties? properties = JsonSerializer.Deserialize<OrgaCTAPIDeviceProperties>(ctapiresponse.response.result.ToString());
                                    if (properties != null)
                                    {
                                        if (properties.properties != null)
                                        {
                                            wgConfiguration = properties.properties.net_vpn_client_configuration;
                                            wgShortinfo = properties.properties.net_vpn_shortInfo;
                                            wgStatus = properties.properties.net_vpn_client_enabled;
                                        }
                                    }
                                }
                                await ctapi.Logout(ctapiresult.session.id);
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                _errormessage = ex.Message;
            }
            // The order of the returned values is short info, configuration, status, matching the
            // names in the method's tuple type.
            return (wgShortinfo, wgConfiguration, wgStatus);
        }

    }
}
