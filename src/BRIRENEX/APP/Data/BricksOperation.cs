/*
 * Keeps two in-memory lists of script steps (bricks): the script being edited and a pool of
 * default steps that can still be added to it. Default bricks are built by reflecting over the
 * properties of ScriptRequest and giving each one a preset request. A script can also be derived
 * from settings reported by a terminal, or loaded from and saved to a UTF-16 JSON file. After
 * loading or deriving a script, adjustStandardScript rebuilds the pool and drops every brick whose
 * id is already in the script, so the two lists are meant to be used as a pair. All state is
 * static and shared by every caller.
 */
using System.Text;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Text.Unicode;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Services;
using Microsoft.AspNetCore.Components.Forms;

namespace BRIRENEX.APP.Data
{
    public static class BricksOperation
    {
        /// <summary>
        /// Pool of default bricks that can be added; after adjustStandardScript it holds only
        /// bricks whose brickId does not appear in _myScript.
        /// </summary>
        public static List<Brick> _standardScript = new List<Brick>();
        /// <summary>
        /// The current script. loadScript and getScriptFromKT clear this list and then assign a new
        /// one, so any reference to the old list sees it emptied.
        /// </summary>
        public static List<Brick> _myScript = new List<Brick>();
        /// <summary>
        /// Shared by storeScript and equalToStoredScript so that both produce identical text. Null
        /// properties are left out, and the encoder allows all Unicode ranges, so non-ASCII
        /// characters are written as they are instead of being escaped.
        /// </summary>
        public static JsonSerializerOptions _jsonOptions = new JsonSerializerOptions()
        {
            DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
            WriteIndented = true,
            Encoder = JavaScriptEncoder.Create(UnicodeRanges.BasicLatin, UnicodeRanges.All)
        };
        /// <summary>
        /// Fixed file path, worked out once when the class is first used, from the directory that
        /// environment.getStdDirectory() returns.
        /// </summary>
        private static string scriptFileName = Path.Combine(environment.getStdDirectory(), "BRIRENEX.GO.script.json");

        /// <summary>
        /// Builds one brick per public property of ScriptRequest. Each brick wraps a ScriptRequest
        /// in which only that property carries a preset value, and the brick is keyed by the
        /// property name.
        /// </summary>
        private static List<Brick> getStandardScript()
        {
            List<Brick> script = new List<Brick>();

            ScriptRequest scriptRequest = new ScriptRequest();
            List<string> propertyNames = scriptRequest.GetType().GetProperties().Select(p => p.Name).ToList();
            foreach (var propertyName in propertyNames)
            {
                // The variable is only replaced when a branch matches. A property that matches no
                // branch gets the request from the previous pass, or the initial empty request on
                // the first pass.
                if (propertyName == nameof(scriptRequest.DelayInSec)) scriptRequest = new ScriptRequest() { DelayInSec = 30 };
                if (propertyName == nameof(scriptRequest.GetDeviceInformation)) scriptRequest = new ScriptRequest() { GetDeviceInformation = true };
                if (propertyName == nameof(scriptRequest.GetDeviceStatus)) scriptRequest = new ScriptRequest() { GetDeviceStatus = true };
                if (propertyName == nameof(scriptRequest.GetNtpConfiguration)) scriptRequest = new ScriptRequest() { GetNtpConfiguration = true };
                if (propertyName == nameof(scriptRequest.MakeFactoryReset)) scriptRequest = new ScriptRequest() { MakeFactoryReset = false };
                if (propertyName == nameof(scriptRequest.MakeReboot)) scriptRequest = new ScriptRequest() { MakeReboot = true };
                if (propertyName == nameof(scriptRequest.CheckCard)) scriptRequest = new ScriptRequest() { CheckCard = true };
                if (propertyName == nameof(scriptRequest.GetSMCBCardInfos)) scriptRequest = new ScriptRequest() { GetSMCBCardInfos = true };
                // 15|8 evaluates to 15, because the bit worth 8 is already set in 15.
                if (propertyName == nameof(scriptRequest.GetSicctEnvironment)) scriptRequest = new ScriptRequest() { GetSicctEnvironment = new CTAPIGetSicctEnvironmentRequest() { which = 15|8 } };  //for all (ors)
                if (propertyName == nameof(scriptRequest.SetEnvironment)) scriptRequest = new ScriptRequest() { SetEnvironment = new CTAPISetEnvironmentRequest() { environment = "PU" } };
                // The NTP server default comes from Network.GetDefaultGateway() when the list is built.
                // Poll intervals default to 6 and 10.
                if (propertyName == nameof(scriptRequest.SetNtpConfiguration)) scriptRequest = new ScriptRequest() { SetNtpConfiguration = new CTAPISetNtpConfigurationRequest() { active = "on", serverList = Network.GetDefaultGateway(), minPollInterval = 6, maxPollInterval = 10 } };
                if (propertyName == nameof(scriptRequest.SetIdle)) scriptRequest = new ScriptRequest() { SetIdle = new CTAPIDeviceNameRequest() { deviceName = "-", idleScreenMessage = "" } };
                if (propertyName == nameof(scriptRequest.SetTerminalSignOff)) scriptRequest = new ScriptRequest() { SetTerminalSignOff = new CTAPISetTerminalSignOffRequest() { terminalSignOffTimeout = 120 } };
                if (propertyName == nameof(scriptRequest.SetKioskMode)) scriptRequest = new ScriptRequest() { SetKioskMode = new CTAPISetKioskModeRequest() { kioskMode = true } };
                if (propertyName == nameof(scriptRequest.GetNetworkConfiguration)) scriptRequest = new ScriptRequest() { GetNetworkConfiguration = new CTAPIGetNetworkConfigurationRequest() { activeInterface = "ethernet" } };
                if (propertyName == nameof(scriptRequest.SetNetworkConfiguration)) scriptRequest = new ScriptRequest() { SetNetworkConfiguration = new CTAPINetworkConfigurationRequest() { activeInterface = "ethernet" , useDhcp = true, networkMode = "Dhcp", tcpPort = 4742, udpPort = 4742} };
                if (propertyName == nameof(scriptRequest.DHCPEnabled)) scriptRequest = new ScriptRequest() { DHCPEnabled = true };
                // updateUrl and updateFile are null, so _jsonOptions leaves them out when this
                // brick is saved.
                if (propertyName == nameof(scriptRequest.InitiateUpdate)) scriptRequest = new ScriptRequest() { InitiateUpdate = new CTAPIInitiateFwUpdate() { updateUrl = null, condition = "Alle Versionen", updateFile = null } };
                if (propertyName == nameof(scriptRequest.GetUpdateStatus)) scriptRequest = new ScriptRequest() { GetUpdateStatus = true };
                if (propertyName == nameof(scriptRequest.SetDisplaySettings)) scriptRequest = new ScriptRequest() { SetDisplaySettings = new CTAPISetDisplaySettingsRequest() { timeout=180,brightness=50,touchSound="on" } };
                if (propertyName == nameof(scriptRequest.SetSoundSettings)) scriptRequest = new ScriptRequest() { SetSoundSettings = new OrgaCTAPISoundParameter() { sound_keyClickEnabled=true,sound_acousticSignalingEnabled = true, sound_jingleEnabled = true, sound_pinNoiseVolume =  50, sound_volume= 50 } };
                if (propertyName == nameof(scriptRequest.SetPinEntry)) scriptRequest = new ScriptRequest() { SetPinEntry = new CTAPISetPinEntryRequest() { mode = "unscrambled"} };
                if (propertyName == nameof(scriptRequest.GetPinEntry)) scriptRequest = new ScriptRequest() { GetPinEntry = true };
                if (propertyName == nameof(scriptRequest.GetPairingInformation)) scriptRequest = new ScriptRequest() { GetPairingInformation = true };
                if (propertyName == nameof(scriptRequest.DeletePairing)) scriptRequest = new ScriptRequest() { DeletePairing = new BrickDeletePairing() {  blockId = 1 } };
                if (propertyName == nameof(scriptRequest.SetRemotePin)) scriptRequest = new ScriptRequest() { SetRemotePin = new CTAPISetRemotePinRequest() { remotepin1 = "2",remotepin2 = "1",remotepin3="0",remotepin4="0"} };
                if (propertyName == nameof(scriptRequest.SetRemoteParameter)) scriptRequest = new ScriptRequest() { SetRemoteParameter = new RemoteParameter() { remotePairing = true, remotePin = true } };
                if (propertyName == nameof(scriptRequest.GetServiceAnnouncement)) scriptRequest = new ScriptRequest() { GetServiceAnnouncement = true };
                if (propertyName == nameof(scriptRequest.SetServiceAnnouncement)) scriptRequest = new ScriptRequest() { SetServiceAnnouncement = new CTAPIServiceAnnouncement() { active = "on", interval = 5, unicast="off",unicastIp="0.0.0.0",unicastPort=4742 } };
                if (propertyName == nameof(scriptRequest.GetPinpadInformation)) scriptRequest = new ScriptRequest() { GetPinpadInformation = true };
                if (propertyName == nameof(scriptRequest.SetPinpadConfiguration)) scriptRequest = new ScriptRequest() { SetPinpadConfiguration = new CTAPISetPinpadConfigurationRequest() { enabled = "enabled",udpPort=64742 } };
                if (propertyName == nameof(scriptRequest.DeletePinpadPairing)) scriptRequest = new ScriptRequest() { DeletePinpadPairing = true };
                if (propertyName == nameof(scriptRequest.GetSelftestStatus)) scriptRequest = new ScriptRequest() { GetSelftestStatus = new CTAPIGetSelftestStatusRequest() { seAppletVersion = true, seAppletAuthenticate=true, seAppletSelftest = true, seAppletEntropy = true, openSsl = true, configStore = true, rootFs = true, battery = true, tslPu = true, tslRu = true, tslTu = true, tslSicctliteclient = true, slot1 = true, slot2 = true, slot3 = true, slot4 = true } };
                if (propertyName == nameof(scriptRequest.TriggerPing)) scriptRequest = new ScriptRequest() { TriggerPing = new CTAPITriggerPingRequest() { targetIp = "" } };
                if (propertyName == nameof(scriptRequest.SendAnnouncement)) scriptRequest = new ScriptRequest() { SendAnnouncement = new SendAnnouncement() { ipAddress = "", udpPort = 4742 } };
                if (propertyName == nameof(scriptRequest.SetUserAndPassword)) scriptRequest = new ScriptRequest() { SetUserAndPassword = new SetUserPassword() { user = "admin", oldPassword = null, newPassword = string.Empty, passwordType = "Remote Management" } };
                if (propertyName == nameof(scriptRequest.GetCardterminalStatus)) scriptRequest = new ScriptRequest() { GetCardterminalStatus = true };
                if (propertyName == nameof(scriptRequest.GetWireguardInformation)) scriptRequest = new ScriptRequest() { GetWireguardInformation = true };
                if (propertyName == nameof(scriptRequest.SwitchWireguard)) scriptRequest = new ScriptRequest() { SwitchWireguard = true };
                // brickDescription is the display name looked up for the property, and the final
                // sort uses it.
                script.Add(new Brick()
                {
                    brickId = propertyName,
                    brickDescription = AttributeGetter.DisplayName<ScriptRequest>(propertyName),
                    brickContent = scriptRequest
                });
            }
            // The reflection order of properties is discarded; the pool is ordered by display name
            // using the default string comparer.
            return script.OrderBy(b => b.brickDescription).ToList();
        }
        public static void ResetStandardScript()
        {
            // Gives the full default pool without removing bricks already in _myScript, unlike
            // adjustStandardScript.
            _standardScript = getStandardScript();
        }
        public static void deleteScript()
        {
            // Deletes only the file; _myScript and _standardScript keep their contents.
            if (System.IO.File.Exists(scriptFileName)) System.IO.File.Delete(scriptFileName);
        }
        public static void adjustStandardScript()
        {
            // Starts again from the full default list each time, so bricks that left the script
            // come back into the pool.
            _standardScript = getStandardScript();
            foreach (var elem in _myScript)
            {
                // The ids in the pool come from distinct property names, so at most one brick
                // matches each script brick.
                Brick? s = _standardScript.Where(b => b.brickId == elem.brickId).FirstOrDefault();
                //remove if exists
                if (s != null) _standardScript.Remove(s);
            }
        }
        public static void loadScript()
        {
            // With no file, both lists stay as they were.
            if (System.IO.File.Exists(scriptFileName))
            {
                try
                {
                    using (FileStream fs = new FileStream(scriptFileName, FileMode.Open, FileAccess.Read))
                    {
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, (int)fs.Length);
                        // Decodes as UTF-16 to match Encoding.Unicode in storeScript; both methods
                        // must use the same encoding.
                        string json = System.Text.Encoding.Unicode.GetString(buffer);
                        _myScript.Clear();
                        // The file holds the list that storeScript wrote from _myScript, and it
                        // now replaces the current script wholesale.
                        _myScript = JsonSerializer.Deserialize<List<Brick>>(json)!;
                        adjustStandardScript();
                    }
                }
                catch (Exception ex)
                {
                    // The old steps are gone, so the defaults offer them all again.
                    adjustStandardScript();
                }
            }
        }
        /// <summary>
        /// Derives a script from a terminal's current settings. Any argument that is not a
        /// KartenterminalAttributes is cast to OrgaCTAPIDevicePropertyList, so those two types are
        /// the only ones it can handle. Each brick is filled from that type's fields, and some
        /// bricks exist for only one of the two types.
        /// </summary>
        public static async Task getScriptFromKT(object ktAttributes)
        {
            List<Brick> script = new List<Brick>();

            ScriptRequest scriptRequest = new ScriptRequest();
            string? errorMessage = ktAttributes.GetType() == typeof(KartenterminalAttributes) ? ((KartenterminalAttributes)ktAttributes).errormessage :
                ((OrgaCTAPIDevicePropertyList)ktAttributes).errormessage;
            // When the device reports an error message, no bricks are built; the script ends up
            // empty and the pool ends up full.
            if (ktAttributes != null && errorMessage == null)
            {
                List<string> propertyNames = scriptRequest.GetType().GetProperties().Select(p => p.Name).ToList();
                foreach (var propertyName in propertyNames)
                {
                    // For the Orga type the environment comes from sicct_tls_caList in upper case.
                    if (propertyName == nameof(scriptRequest.SetEnvironment)) scriptRequest = new ScriptRequest()
                            { SetEnvironment = new CTAPISetEnvironmentRequest() { environment = ktAttributes.GetType() == typeof(KartenterminalAttributes) ? 
                        ((KartenterminalAttributes)ktAttributes).environment : ((OrgaCTAPIDevicePropertyList)ktAttributes).sicct_tls_caList.ToUpper()} };
                    // The conditional operator is right-associative, so the on/off mapping applies
                    // only to the Orga flag; KartenterminalAttributes supplies ntpActive
                    // unchanged. Poll intervals fall back to 6 and 10 when the
                    // KartenterminalAttributes values are null, and are always 6 and 10 for the
                    // Orga type.
                    if (propertyName == nameof(scriptRequest.SetNtpConfiguration)) scriptRequest = new ScriptRequest()
                    { SetNtpConfiguration = new CTAPISetNtpConfigurationRequest() { active = ktAttributes.GetType() == typeof(KartenterminalAttributes) ?
                        ((KartenterminalAttributes)ktAttributes).ntpActive : ((OrgaCTAPIDevicePropertyList)ktAttributes).sys_ntp_enabled.GetValueOrDefault() ?  "on":"off" , 
                        serverList = ktAttributes.GetType() == typeof(KartenterminalAttributes) ?
                        ((KartenterminalAttributes)ktAttributes).ntpServerList : ((OrgaCTAPIDevicePropertyList)ktAttributes).sys_ntp_serverIpAddr, 
                        minPollInterval = ktAttributes.GetType() == typeof(KartenterminalAttributes) ?
                        ((KartenterminalAttributes)ktAttributes).ntpMinPollInterval ?? 6 : 6,
                        maxPollInterval = ktAttributes.GetType() == typeof(KartenterminalAttributes) ?
                        ((KartenterminalAttributes)ktAttributes).ntpMaxPollInterval ?? 10 : 10
                    } };
                    // The device name is always "-"; only the idle message is taken from the
                    // terminal.
                    if (propertyName == nameof(scriptRequest.SetIdle)) scriptRequest = new ScriptRequest()
                    {
                        SetIdle = new CTAPIDeviceNameRequest(){ deviceName = "-", idleScreenMessage = ktAttributes.GetType() == typeof(KartenterminalAttributes) ?
                        ((KartenterminalAttributes)ktAttributes).idleScreenMessage : ((OrgaCTAPIDevicePropertyList)ktAttributes).gui_idleMessage}
                    };
                    // Reading .Value requires terminalSignOffTimeout to hold a value.
                    if (propertyName == nameof(scriptRequest.SetTerminalSignOff) && ktAttributes.GetType() == typeof(KartenterminalAttributes)) scriptRequest = new ScriptRequest()
                    {
                        SetTerminalSignOff = new CTAPISetTerminalSignOffRequest() 
                        {terminalSignOffTimeout = ((KartenterminalAttributes)ktAttributes).terminalSignOffTimeout!.Value}
                    };
                    if (propertyName == nameof(scriptRequest.SetKioskMode)) scriptRequest = new ScriptRequest()
                    {
                        SetKioskMode = new CTAPISetKioskModeRequest() { kioskMode = ktAttributes.GetType() == typeof(KartenterminalAttributes) ? 
                        ((KartenterminalAttributes)ktAttributes).kioskMode : ((OrgaCTAPIDevicePropertyList)ktAttributes).gui_kioskModeEnabled.GetValueOrDefault()}
                    };
                    if (propertyName == nameof(scriptRequest.SetNetworkConfiguration) && ktAttributes.GetType() == typeof(KartenterminalAttributes)) scriptRequest = new ScriptRequest()
                    {
                        SetNetworkConfiguration = new CTAPINetworkConfigurationRequest()
                        {
                            activeInterface = ((KartenterminalAttributes)ktAttributes).activeInterface,
                            useDhcp = ((KartenterminalAttributes)ktAttributes).useDhcp,
                            networkMode = ((KartenterminalAttributes)ktAttributes).networkMode, 
                            tcpPort = 4742,
                            udpPort = 4742
                        }
                    };
                    // Only the Orga type produces a DHCPEnabled brick; KartenterminalAttributes
                    // carries DHCP inside SetNetworkConfiguration instead.
                    if (propertyName == nameof(scriptRequest.DHCPEnabled) && ktAttributes.GetType() == typeof(OrgaCTAPIDevicePropertyList)) scriptRequest = new ScriptRequest()
                    {
                        DHCPEnabled = ((OrgaCTAPIDevicePropertyList)ktAttributes).net_lan_dhcpEnabled
                    };
                    if (propertyName == nameof(scriptRequest.SetDisplaySettings) && ktAttributes.GetType() == typeof(KartenterminalAttributes)) scriptRequest = new ScriptRequest()
                    {
                        SetDisplaySettings = new CTAPISetDisplaySettingsRequest() { timeout = ((KartenterminalAttributes)ktAttributes).screentimeout, 
                        brightness = ((KartenterminalAttributes)ktAttributes).brightness, touchSound = ((KartenterminalAttributes)ktAttributes).touchSound}
                    };
                    // Missing boolean flags become false, while both volume fields must hold
                    // values because .Value is read.
                    if (propertyName == nameof(scriptRequest.SetSoundSettings) && ktAttributes.GetType() == typeof(OrgaCTAPIDevicePropertyList)) scriptRequest = new ScriptRequest()
                    {
                        SetSoundSettings = new OrgaCTAPISoundParameter()
                        {
                            sound_keyClickEnabled = ((OrgaCTAPIDevicePropertyList)ktAttributes).sound_keyClickEnabled.GetValueOrDefault(), 
                            sound_acousticSignalingEnabled = ((OrgaCTAPIDevicePropertyList)ktAttributes).sound_acousticSignalingEnabled.GetValueOrDefault(), 
                            sound_jingleEnabled = ((OrgaCTAPIDevicePropertyList)ktAttributes).sound_jingleEnabled.GetValueOrDefault(), 
                            sound_pinNoiseVolume = ((OrgaCTAPIDevicePropertyList)ktAttributes).sound_pinNoiseVolume!.Value, 
                            sound_volume = ((OrgaCTAPIDevicePropertyList)ktAttributes).sound_volume!.Value
                        }
                    };
                    if (propertyName == nameof(scriptRequest.SetPinEntry) && ktAttributes.GetType() == typeof(KartenterminalAttributes)) scriptRequest = new ScriptRequest()
                    {
                        SetPinEntry = new CTAPISetPinEntryRequest() { mode = ((KartenterminalAttributes)ktAttributes).Pineingabe }
                    };
                    // Splits remotePin into four single characters, so it needs at least four
                    // characters; for example "2100" gives "2", "1", "0", "0".
                    if (propertyName == nameof(scriptRequest.SetRemotePin) && ktAttributes.GetType() == typeof(KartenterminalAttributes)) scriptRequest = new ScriptRequest()
                    {
                        SetRemotePin = new CTAPISetRemotePinRequest() { remotepin1 = ((KartenterminalAttributes)ktAttributes).remotePin.Substring(0, 1),
                        remotepin2 = ((KartenterminalAttributes)ktAttributes).remotePin.Substring(1, 1), remotepin3 = ((KartenterminalAttributes)ktAttributes).remotePin.Substring(2, 1), 
                        remotepin4 = ((KartenterminalAttributes)ktAttributes).remotePin.Substring(3, 1) }
                    };
                    // remotePin is true when the PIN string contains a "2" anywhere; "2100" gives
                    // true and "1100" gives false.
                    if (propertyName == nameof(scriptRequest.SetRemoteParameter) && ktAttributes.GetType() == typeof(KartenterminalAttributes)) scriptRequest = new ScriptRequest()
                    {
                        SetRemoteParameter = new RemoteParameter() { remotePin = ((KartenterminalAttributes)ktAttributes).remotePin.Contains("2"), remotePairing = ((KartenterminalAttributes)ktAttributes).remotePairing }
                    };
                    if (propertyName == nameof(scriptRequest.SetRemoteParameter) && ktAttributes.GetType() == typeof(OrgaCTAPIDevicePropertyList)) scriptRequest = new ScriptRequest()
                    {
                        SetRemoteParameter = new RemoteParameter() { remotePin = ((OrgaCTAPIDevicePropertyList)ktAttributes).rmi_smcb_pinEnabled.GetValueOrDefault(), remotePairing = ((OrgaCTAPIDevicePropertyList)ktAttributes).rmi_pairingEHealthTerminal_enabled.GetValueOrDefault() }
                    };
                    if (propertyName == nameof(scriptRequest.SetServiceAnnouncement) && ktAttributes.GetType() == typeof(KartenterminalAttributes)) scriptRequest = new ScriptRequest()
                    {
                        SetServiceAnnouncement = new CTAPIServiceAnnouncement() { active = ((KartenterminalAttributes)ktAttributes).serviceAnnouncementActive ? "on" : "off", 
                        interval = ((KartenterminalAttributes)ktAttributes).serviceAnnouncementIntervall, unicast = ((KartenterminalAttributes)ktAttributes).serviceAnnouncementUnicast ? "on" : "off", 
                        unicastIp = ((KartenterminalAttributes)ktAttributes).serviceAnnouncementIpAddress, unicastPort = ((KartenterminalAttributes)ktAttributes).serviceAnnouncementPort }
                    };
                    if (propertyName == nameof(scriptRequest.SetServiceAnnouncement) && ktAttributes.GetType() == typeof(OrgaCTAPIDevicePropertyList)) scriptRequest = new ScriptRequest()
                    {
                        SetServiceAnnouncement = new CTAPIServiceAnnouncement()
                        {
                            active = ((OrgaCTAPIDevicePropertyList)ktAttributes).sicct_announcementIntervalSec > 0 ? "on" : "off",
                            interval = ((OrgaCTAPIDevicePropertyList)ktAttributes).sicct_announcementIntervalSec !.Value/60,
                            unicast = ((OrgaCTAPIDevicePropertyList)ktAttributes).sicct_ipAddrUnicast == "0.0.0.0" ? "off" : "on",
                            unicastIp = ((OrgaCTAPIDevicePropertyList)ktAttributes).sicct_ipAddrUnicast!,
                            unicastPort = ((OrgaCTAPIDevicePropertyList)ktAttributes).sicct_udpPort!.Value
                        }
                    };
                    // The multi-config list takes precedence. Wireguard counts as on if any entry
                    // has a status other than "off". Otherwise the single wireguardInfos must be
                    // "up"; if neither is present, Wireguard counts as off.
                    if (propertyName == nameof(scriptRequest.SwitchWireguard) && ktAttributes.GetType() == typeof(KartenterminalAttributes)) 
                    {
                        if(((KartenterminalAttributes)ktAttributes).multiWireguardConfigs != null)
                        {
                            scriptRequest = new ScriptRequest()
                            {
                                SwitchWireguard = ((KartenterminalAttributes)ktAttributes).multiWireguardConfigs!.Where(w => w.status != "off").Any()
                            };
                        }
                        else
                        {
                            scriptRequest = new ScriptRequest()
                            {
                                SwitchWireguard = ((KartenterminalAttributes)ktAttributes).wireguardInfos?.status == "up"
                            };
                        }
                    }
                    // Counts as on only when the VPN client is named "wireguard" and is enabled;
                    // any other client name gives false.
                    if (propertyName == nameof(scriptRequest.SwitchWireguard) && ktAttributes.GetType() == typeof(OrgaCTAPIDevicePropertyList)) scriptRequest = new ScriptRequest()
                    {
                        SwitchWireguard = ((OrgaCTAPIDevicePropertyList)ktAttributes).net_vpn_client_name == "wireguard" ? ((OrgaCTAPIDevicePropertyList)ktAttributes).net_vpn_client_enabled.GetValueOrDefault() : false
                    };

                    // This filter lists the same property and type pairs as the branches above, so
                    // a brick is added only after its request has been rebuilt in this pass.
                    // Adding a branch also needs a matching entry here.
                    bool isKT = ktAttributes.GetType() == typeof(KartenterminalAttributes);
                    bool isOrga = ktAttributes.GetType() == typeof(OrgaCTAPIDevicePropertyList);
                    if (propertyName == nameof(scriptRequest.SetEnvironment) || propertyName == nameof(scriptRequest.SetNtpConfiguration) || 
                    propertyName == nameof(scriptRequest.SetIdle) || 
                    (propertyName == nameof(scriptRequest.SetTerminalSignOff) && isKT) ||
                    propertyName == nameof(scriptRequest.SetKioskMode) || 
                    (propertyName == nameof(scriptRequest.SetNetworkConfiguration) && isKT) ||
                    (propertyName == nameof(scriptRequest.SetDisplaySettings) && isKT) || (propertyName == nameof(scriptRequest.SetSoundSettings) && isOrga) || 
                    (propertyName == nameof(scriptRequest.SetPinEntry) && isKT) || (propertyName == nameof(scriptRequest.SetRemotePin) && isKT) || 
                    (propertyName == nameof(scriptRequest.SetRemoteParameter) && (isKT || isOrga)) || (propertyName == nameof(scriptRequest.SetServiceAnnouncement) && (isKT || isOrga)) || 
                    (propertyName == nameof(scriptRequest.SwitchWireguard) && (isKT || isOrga)) || (propertyName == nameof(scriptRequest.DHCPEnabled) && isOrga))
                        script.Add(new Brick()
                        {
                            brickId = propertyName,
                            brickDescription = AttributeGetter.DisplayName<ScriptRequest>(propertyName),
                            brickContent = scriptRequest
                        });
                }
            }
            // The derived bricks replace the script, sorted by display name, and the pool is then
            // rebuilt to leave them out.
            _myScript.Clear();
            _myScript = script.OrderBy(b => b.brickDescription).ToList();
            adjustStandardScript();
        }
        public static void storeScript()
        {
            // Saves _myScript, not the pool, indented and without null fields.
            string json = JsonSerializer.Serialize<List<Brick>>(_myScript, _jsonOptions);
            var byteArray = Encoding.Unicode.GetBytes(json);
            // FileMode.Create overwrites any earlier file; the text is written as UTF-16 bytes so
            // that loadScript can decode it.
            using (var stream = new FileStream(scriptFileName, FileMode.Create, FileAccess.Write))
                stream.Write(byteArray, 0, byteArray.Length);
        }
        public static bool equalToStoredScript(List<Brick> bricks)
        {
            // Stays false when the file is missing or cannot be read.
            bool result = false;
            if (System.IO.File.Exists(scriptFileName))
            {
                try
                {
                    using (FileStream fs = new FileStream(scriptFileName, FileMode.Open, FileAccess.Read))
                    {
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, (int)fs.Length);
                        string storedScript = System.Text.Encoding.Unicode.GetString(buffer);
                        string json = JsonSerializer.Serialize<List<Brick>>(bricks, _jsonOptions);
                        // Compares the stored text with freshly serialized text using a
                        // culture-sensitive string comparison. The same bricks in a different
                        // order, or with different values, give false.
                        result = string.Compare(storedScript,json) == 0;
                    }
                }
                catch (Exception ex)
                {
                }
            }
            return result;
        }

    }
}
