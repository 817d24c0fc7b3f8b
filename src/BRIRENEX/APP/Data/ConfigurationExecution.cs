using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Services;
using BRIRENEX.APP.CTAPIBibliothek;
using System.Web;
using Microsoft.Maui.Networking;
using static System.Collections.Specialized.BitVector32;
using BRIRENEX.APP.Components.Pages;
using static Microsoft.Maui.ApplicationModel.Permissions;
using System.Threading;
using System.Threading.Tasks;

namespace BRIRENEX.APP.Data
{
    public partial class ConfigurationExecution
    {
        private readonly JsonSerializerOptions _jsonOptions;
        public SemaphoreSlim semaphoreKT;
        public SemaphoreSlim semaphoreUDP;
        private string _result = "Ergebnis";
        private string _error = "Fehler";

        public ConfigurationExecution(int queueKts)
        {
            semaphoreKT = new SemaphoreSlim(queueKts);
            semaphoreUDP = new SemaphoreSlim(1);

            _jsonOptions = new JsonSerializerOptions()
            {
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                WriteIndented = true,
                Encoder = JavaScriptEncoder.Create(UnicodeRanges.BasicLatin, UnicodeRanges.All)
            };
        }

        /// <summary>
        /// Skriptausführung
        /// </summary>
        private async Task<ScriptResponse> ExecScript(Brick brick, CardterminalBCResponse kt, string origIdle)
        {
            ScriptResponse scriptResponse = new ScriptResponse();

            void AddResponse(string field, string value)
            {
                scriptResponse.Responses.Add(new ResponseFormat() { Field = field, Value = value });
            }

            void AddExceptionResponse(string field, string value)
            {
                if (ExceptionMessage.IsValidJson(value))
                {
                    value = ExceptionMessage.GetExceptionString(JsonSerializer.Deserialize<OrgaCTAPIException>(value));
                }
                scriptResponse.Responses.Add(new ResponseFormat() { Field = field, Value = value });
            }

            IPAddress ip;

            try
            {
                switch (brick.brickDescription)
                {
                    case "":
                    case "Freies Textfeld":
                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = brick.brickContent1 });
                        break;
                    #region Alle CT-API Befehle
                    case "Aktiven Task abbrechen":
                    case "CancelTask":
                        if (NetworkTest.IsValidIPv4(kt.ipAddress, out ip))
                        {
                            if (kt.device == MACAddress.getProviderWorldline())
                            {
                                try
                                {
                                    OrgaCTAPIBibliothek orgaCTAPIBibliothek = new OrgaCTAPIBibliothek
                                    (
                                    );

                                    await orgaCTAPIBibliothek.OrgaCTAPI_CancelTask(spepIp: ip);

                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Der aktive Task wurde am Terminal abgebrochen." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                            else if (kt.device == MACAddress.getProviderCherry())
                            {
                                try
                                {
                                    CherryCTAPIBibliothek cherryCTAPIBibliothek = new CherryCTAPIBibliothek
                                    (
                                    );

                                    if (BrickChecks.KTIdleTest(origIdle) == true)
                                    {
                                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = "Der IdleScreen ist aktiv. Ein CancelTask ist nicht notwendig." });
                                    }
                                    else
                                    {
                                        await cherryCTAPIBibliothek.CherryCTAPI_CancelTask(spepIp: ip, cherryToken: TokenVerschlüsselung.EncryptToken(kt.ipAddress));
                                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Der aktive Task wurde am Terminal abgebrochen." });
                                    }
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                        }
                        else
                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Die IP-Adresse ist nicht gültig." });
                        break;

                    case "Kartenterminal auf Werkseinstellungen zurücksetzen":
                    case "DefaultReset":
                        if (NetworkTest.IsValidIPv4(kt.ipAddress, out ip))
                        {
                            if (kt.device == MACAddress.getProviderWorldline())
                            {
                                try
                                {
                                    OrgaCTAPIBibliothek orgaCTAPIBibliothek = new OrgaCTAPIBibliothek
                                    (
                                    );

                                    await orgaCTAPIBibliothek.OrgaCTAPI_DefaultReset(spepIp: ip);

                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Das Terminal wird am Terminal auf Werkseinstellungen zurück gesetzt." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                            else if (kt.device == MACAddress.getProviderCherry())
                            {
                                try
                                {
                                    CherryCTAPIBibliothek cherryCTAPIBibliothek = new CherryCTAPIBibliothek
                                    (
                                    );

                                    await cherryCTAPIBibliothek.CherryCTAPI_DefaultReset(spepIp: ip, cherryToken: TokenVerschlüsselung.EncryptToken(kt.ipAddress));

                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Das Terminal wird am Terminal auf Werkseinstellungen zurück gesetzt." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                        }
                        else
                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Die IP-Adresse ist nicht gültig." });
                        break;

                    case "FwUpdate":
                    case "Firmwareupdate":
                        if (NetworkTest.IsValidIPv4(kt.ipAddress, out ip))
                        {
                            bool valueFwSync;
                            bool valueReboot;

                            if (bool.TryParse(brick.brickContent1, out valueFwSync) == false)
                            {
                                scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Den Fw-Sync-Wert in einen Boolean zu wandeln war nicht möglicht." });
                            }
                            else
                            {
                                if (bool.TryParse(brick.brickContent2, out valueReboot) == false)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Den Reboot-Wert in einen Boolean zu wandeln war nicht möglicht." });
                                }
                                else
                                {
                                    if (kt.device == MACAddress.getProviderWorldline())
                                    {
                                        try
                                        {
                                            OrgaCTAPIBibliothek orgaCTAPIBibliothek = new OrgaCTAPIBibliothek
                                            (
                                            );

                                            OrgaCTAPIValueFwUpdateResponse orgaCTAPIValueFwUpdateResponse = await orgaCTAPIBibliothek.OrgaCTAPI_UpdateFw(spepIp: ip, fwSync: valueFwSync, reboot: valueReboot);

                                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"FwStatus: {orgaCTAPIValueFwUpdateResponse.FwStatus ?? "-"}, Aktuatortype: {orgaCTAPIValueFwUpdateResponse.Actuator.Type ?? "-"}, Aktuatorversion: {orgaCTAPIValueFwUpdateResponse.Actuator.version.Firmware ?? "-"}.  Bootloaderversion: {orgaCTAPIValueFwUpdateResponse.Internal.Bootloaderversion ?? "-"}, Imageversion: {orgaCTAPIValueFwUpdateResponse.Internal.ImageVersion ?? "-"}, Status: {orgaCTAPIValueFwUpdateResponse.Status ?? "-"}." });
                                        }
                                        catch (Exception ex)
                                        {
                                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                        }
                                    }
                                    else if (kt.device == MACAddress.getProviderCherry())
                                    {
                                        try
                                        {
                                            CherryCTAPIBibliothek cherryCTAPIBibliothek = new CherryCTAPIBibliothek
                                            (
                                            );

                                            CherryCTAPIValueFwUpdateResponse cherryCTAPIValueFwUpdateResponse = await cherryCTAPIBibliothek.CherryCTAPI_UpdateFw(spepIp: ip, fwSync: valueFwSync, reboot: valueReboot, cherryToken: TokenVerschlüsselung.EncryptToken(kt.ipAddress));

                                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"FwActive: {cherryCTAPIValueFwUpdateResponse.FwActive}, Aktuatortype: {cherryCTAPIValueFwUpdateResponse.AktuatorType ?? "-"}, Aktuatorversion: {cherryCTAPIValueFwUpdateResponse.AktuatorVersion ?? "-"}.  Bootloaderversion: {cherryCTAPIValueFwUpdateResponse.BootloaderVersion ?? "-"}, Imageversion: {cherryCTAPIValueFwUpdateResponse.ImageVersion ?? "-"}, Status: {cherryCTAPIValueFwUpdateResponse.Status ?? "-"}." });
                                        }
                                        catch (Exception ex)
                                        {
                                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                        }
                                    }
                                }
                            }
                        }
                        else
                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Die IP-Adresse ist nicht gültig." });
                        break;

                    case "Login":
                        if (string.IsNullOrEmpty(brick.brickContent1) == false)
                        {
                            if (NetworkTest.IsValidIPv4(kt.ipAddress, out ip))
                            {
                                await BRIRENEX.APP.Data.GlobalData.semaphoreKT.WaitAsync();
                                try
                                {
                                    if (kt.device == MACAddress.getProviderWorldline())
                                    {
                                        try
                                        {
                                            OrgaCTAPIBibliothek orgaCTAPIBibliothek = new OrgaCTAPIBibliothek
                                            (
                                            );

                                            OrgaCTAPIResultBasicAuth orgaCTAPIResultBasicAuth = await orgaCTAPIBibliothek.OrgaCTAPI_BasicAuth(spepIp: ip, password: brick.brickContent1);
#if DEBUG
                                            Debug.WriteLine($"brickId-{brick.brickId} IpAdresse-{kt.ipAddress}: Login erfolgreich.");
#endif
                                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = "Login erfolgreich." });
#if DEBUG
                                            Debug.WriteLine($"brickId-{brick.brickId} IpAdresse-{kt.ipAddress}: Response übertragen.");
#endif
                                        }
                                        catch (Exception ex)
                                        {
                                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                        }
                                    }
                                    else if (kt.device == MACAddress.getProviderCherry())
                                    {
                                        try
                                        {
                                            CherryCTAPIBibliothek cherryCTAPIBibliothek = new CherryCTAPIBibliothek
                                            (
                                            );

                                            CherryCTAPIResultLogin ergebnisCtApiLogin = await cherryCTAPIBibliothek.SICCT_CherryLoginResponse(spepIp: ip, cherryToken: TokenVerschlüsselung.EncryptToken(kt.ipAddress));
#if DEBUG
                                            Debug.WriteLine($"brickId-{brick.brickId} IpAdresse-{kt.ipAddress}: Login erfolgreich.");
#endif
                                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = "Login erfolgreich." });
#if DEBUG
                                            Debug.WriteLine($"brickId-{brick.brickId} IpAdresse-{kt.ipAddress}: Response übertragen.");
#endif
                                        }
                                        catch (Exception ex)
                                        {
                                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                        }
                                    }
                                    await Task.Delay(int.Parse(brick.brickContent2));
                                }
                                finally
                                {
#if DEBUG
                                    Debug.WriteLine($"brickId-{brick.brickId} IpAdresse-{kt.ipAddress}: Freigabe GlobalData.semaphoreKT.");
#endif
                                    BRIRENEX.APP.Data.GlobalData.semaphoreKT.Release();
                                }
                            }
                            else
                                scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Die IP-Adresse ist nicht gültig." });
                        }
                        else
                        {
                            await Task.Delay(int.Parse(brick.brickContent2));
                        }
                        break;

                    case "PlatinenTemperatur":
                    case "MessePlatinenTempertur":
                        if (NetworkTest.IsValidIPv4(kt.ipAddress, out ip))
                        {
                            if (kt.device == MACAddress.getProviderWorldline())
                            {
                                try
                                {
                                    OrgaCTAPIBibliothek orgaCTAPIBibliothek = new OrgaCTAPIBibliothek
                                    (
                                    );

                                    float? temperatur = await orgaCTAPIBibliothek.GetDevicePlatinenTemp
                                    (
                                        spepIp: ip
                                    );

                                    if (temperatur != null)
                                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Die Platinentemperatur des Terminals beträgt {temperatur}°C." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                            else if (kt.device == MACAddress.getProviderCherry())
                            {
                                try
                                {
                                    CherryCTAPIBibliothek cherryCTAPIBibliothek = new CherryCTAPIBibliothek
                                    (
                                    );

                                    float? temperatur = await cherryCTAPIBibliothek.GetDevicePlatinenTemp
                                    (
                                        spepIp: ip,
                                        cherryToken: TokenVerschlüsselung.EncryptToken(kt.ipAddress)
                                    );

                                    if (temperatur != null)
                                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Die Platinentemperatur des Terminals beträgt {temperatur}°C." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                        }
                        else
                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Die IP-Adresse ist nicht gültig." });
                        break;

                    case "PingTest":
                        if (NetworkTest.IsValidIPv4(kt.ipAddress, out ip))
                        {

                            if (kt.device == MACAddress.getProviderWorldline())
                            {
                                try
                                {
                                    using Ping pingSender = new Ping();
                                    PingReply reply = pingSender.Send(ip, 5000);

                                    if (reply.Status == IPStatus.Success && reply.RoundtripTime >= 0)
                                    {
                                        OrgaCTAPIBibliothek orgaCTAPIBibliothek = new OrgaCTAPIBibliothek
                                        (
                                        );

                                        CTAPITriggerPingResponse ergebnisCTAPIPing = await orgaCTAPIBibliothek.OrgaCTAPI_TriggerPing(spepIp: ip);

                                        string analysisString = "Der Ping";
                                        analysisString += $" über den Adapter '{ergebnisCTAPIPing.InternetAdapter ?? "-"}' war";
                                        if (ergebnisCTAPIPing.Success == true)
                                        {
                                            analysisString += " erfolgreich.";
                                        }
                                        else
                                        {
                                            analysisString += " nicht erfolgreich.";
                                        }

                                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Das Terminal wurde erfolgreich angepingt. {analysisString} Die Zeit des Pings am Terminal betrug {ergebnisCTAPIPing.PingMessage ?? "-"}" });
                                    }
                                    else
                                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Das Terminal konnte nicht angepingt werden." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                            else if (kt.device == MACAddress.getProviderCherry())
                            {
                                try
                                {
                                    using Ping pingSender = new Ping();
                                    PingReply reply = pingSender.Send(ip, 5000);

                                    if (reply.Status == IPStatus.Success && reply.RoundtripTime >= 0)
                                    {
                                        CherryCTAPIBibliothek cherryCTAPIBibliothek = new CherryCTAPIBibliothek
                                        (
                                        );

                                        CherryCTAPIResultPingTest cherryCTAPIResultPingTest = await cherryCTAPIBibliothek.SICCT_CherryPingTest(spepIp: ip, cherryToken: TokenVerschlüsselung.EncryptToken(kt.ipAddress));

                                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Das Terminal wurde erfolgreich angepingt. SICCT-Version: {cherryCTAPIResultPingTest.SicctVersion}" });
                                    }
                                    else
                                    {
                                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Das Terminal konnte nicht angepingt werden." });
                                    }
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                        }
                        else
                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Die IP-Adresse ist nicht gültig." });
                        break;

                    case "SelfTest":
                    case "BrirenexCtApiSelftest":
                        if (NetworkTest.IsValidIPv4(kt.ipAddress, out ip))
                        {
                            if (kt.device == MACAddress.getProviderWorldline())
                            {
                                try
                                {
                                    OrgaCTAPIBibliothek orgaCTAPIBibliothek = new OrgaCTAPIBibliothek
                                    (
                                    );

                                    await orgaCTAPIBibliothek.OrgaCTAPI_SelftestTrigger(spepIp: ip);

                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Der Selbsttest wird am Terminal durchgeführt." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                            else if (kt.device == MACAddress.getProviderCherry())
                            {
                                try
                                {
                                    CherryCTAPIBibliothek cherryCTAPIBibliothek = new CherryCTAPIBibliothek
                                    (
                                    );

                                    await cherryCTAPIBibliothek.CherryCTAPI_SelfTest(spepIp: ip, cherryToken: TokenVerschlüsselung.EncryptToken(kt.ipAddress));

                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Der Selbsttest wird am Terminal durchgeführt." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                        }
                        else
                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Die IP-Adresse ist nicht gültig." });
                        break;

                    case "SetNormalCTAPI":
                    case "BrirenexCtApiActivate":
                        if (NetworkTest.IsValidIPv4(kt.ipAddress, out ip))
                        {
                            if (kt.device == MACAddress.getProviderWorldline())
                            {
                                try
                                {
                                    OrgaCTAPIBibliothek orgaCTAPIBibliothek = new OrgaCTAPIBibliothek
                                    (
                                    );

                                    await orgaCTAPIBibliothek.OrgaCTAPI_SetNormalMode(spepIp: ip);

                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Das Terminal über CT-API wird in den Normalmodus gesetzt." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                            else if (kt.device == MACAddress.getProviderCherry())
                            {
                                try
                                {
                                    CherryCTAPIBibliothek cherryCTAPIBibliothek = new CherryCTAPIBibliothek
                                    (
                                    );

                                    await cherryCTAPIBibliothek.CherryCTAPI_SetNormalMode(spepIp: ip, cherryToken: TokenVerschlüsselung.EncryptToken(kt.ipAddress));

                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Das Terminal über CT-API wird in den Normalmodus gesetzt." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                        }
                        else
                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Die IP-Adresse ist nicht gültig." });
                        break;

                    case "SetServicemodeCTAPI":
                    case "BrirenexCtApiServicemodeActivate":
                        if (NetworkTest.IsValidIPv4(kt.ipAddress, out ip))
                        {
                            if (kt.device == MACAddress.getProviderWorldline())
                            {
                                try
                                {
                                    OrgaCTAPIBibliothek orgaCTAPIBibliothek = new OrgaCTAPIBibliothek
                                    (
                                    );

                                    await orgaCTAPIBibliothek.OrgaCTAPI_SetServiceMode(spepIp: ip);

                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Das Terminal über CT-API wird in den Servicemodus gesetzt." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                            else if (kt.device == MACAddress.getProviderCherry())
                            {
                                try
                                {
                                    CherryCTAPIBibliothek cherryCTAPIBibliothek = new CherryCTAPIBibliothek
                                    (
                                    );

                                    await cherryCTAPIBibliothek.CherryCTAPI_SetServiceMode(spepIp: ip, cherryToken: TokenVerschlüsselung.EncryptToken(kt.ipAddress));

                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Das Terminal über CT-API wird in den Servicemodus gesetzt." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                        }
                        else
                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Die IP-Adresse ist nicht gültig." });
                        break;

                    case "OverlayMessage":
                    case "BrirenexCtApiTriggerOverlayMessage":
                        if (NetworkTest.IsValidIPv4(kt.ipAddress, out ip))
                        {
                            if (kt.device == MACAddress.getProviderWorldline())
                            {
                                try
                                {
                                    OrgaCTAPIBibliothek orgaCTAPIBibliothek = new OrgaCTAPIBibliothek
                                    (
                                    );

                                    await orgaCTAPIBibliothek.OrgaCTAPI_OverlayMessage(spepIp: ip, message: brick.brickContent1);

                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Das Test-Overlay wird am Terminal aufgerufen." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                            else if (kt.device == MACAddress.getProviderCherry())
                            {
                                try
                                {
                                    CherryCTAPIBibliothek cherryCTAPIBibliothek = new CherryCTAPIBibliothek
                                    (
                                    );

                                    await cherryCTAPIBibliothek.CherryCTAPI_OverlayMessage(spepIp: ip, cherryToken: TokenVerschlüsselung.EncryptToken(kt.ipAddress), message: brick.brickContent1);

                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = $"Das Test-Overlay wird am Terminal aufgerufen." });
                                }
                                catch (Exception ex)
                                {
                                    scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
                                }
                            }
                        }
                        else
                            scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = "Die IP-Adresse ist nicht gültig." });
                        break;
                    #endregion

                    default:
                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = $"Der Block '{brick.brickDescription}' wurde nicht gefunden bzw. implementiert." });
                        break;
                }
            }
            catch (Exception ex)
            {
                scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = ex.Message });
            }

            if (scriptResponse.Responses.Select(r => r.Field == _error).Any() == false)
            {
                for (int i = 0; i < scriptResponse.Responses.Count(r => r.Field == _result); i++)
                {
                    if (scriptResponse.Responses.Where(r => r.Field == _result).First().Value == "off")
                    {
                    }
                    else
                    {
                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _error, Value = $"{scriptResponse.Responses.Where(r => r.Field == _result).First().Value}" });
                        scriptResponse.Responses.Add(new ResponseFormat() { Field = _result, Value = null });
                    }
                }
            }

            return scriptResponse;
        }

        /// <summary>
        /// Skriptfelderstellung
        /// </summary>
        public async Task<KonfigurationReport> ExecScripts(List<Brick> bricks, CardterminalBCResponse kt)
        {
            string origIdle = null;
            KonfigurationReport? report = null; // Kann null sein, wenn Exceptions auftreten, weil alles im try-Block steht, und diese Variable dort initialisiert wird

            if (kt.device == MACAddress.getProviderWorldline())
            {
                origIdle = await OrgaKTAttributes.GetIdleScreen(kt.ipAddress, kt.sicctTerminalname, true);
            }
            else if (kt.device == MACAddress.getProviderCherry())
            {
                origIdle = await CherryKTAttributes.GetIdleScreen(kt.ipAddress, kt.sicctTerminalname, true);
            }

            try
            {
                List<BrickReport> bricksResponse = new List<BrickReport>();
                DateTime startExecution = DateTime.Now;

                foreach (Brick brick in bricks)
                {
                    ScriptResponse scriptResponse = await ExecScript(brick, kt, origIdle);

                    bricksResponse.Add(new BrickReport { brickOrder = brick.brickOrder, brickId = brick.brickId, brickDescription = brick.brickDescription, brickContent = scriptResponse });
                }

                DateTime endExecution = DateTime.Now;

                report = new KonfigurationReport { StartExecution = startExecution, EndExecution = endExecution, ExecutionDuration = (int)Math.Round((endExecution - startExecution).TotalMilliseconds, 0), ScriptResponse = bricksResponse, Kartenterminal = new KonfigurationKartenterminal { IpAdresse = kt.ipAddress, MacAdresse = kt.macAddress, SICCTName = kt.sicctTerminalname } };
            }
            catch (Exception)
            {
            }

            return report;
        }
    }
}
