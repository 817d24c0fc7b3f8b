/*
 * Declares the script step model: every property is nullable and has a German Display label, with
 * simple steps as bool? or int? and parameterised steps as model classes, several of them the same
 * request types the Cherry terminal client serializes into its messages.
 */
using System.ComponentModel.DataAnnotations;

namespace BRIRENEX.APP.Models
{
    /// <summary>
    /// One script step: a brick fills exactly one of these properties; the others stay null and
    /// are left out when the script is serialized. The display name is the brick's description.
    /// </summary>
    public class ScriptRequest
    {
        /// <summary>
        /// Seconds according to the label; there is no range attribute, so zero or negative values
        /// are not rejected here.
        /// </summary>
        [Display(Name = "Wartezeit in Sekunden")] public int? DelayInSec { get; set; }
        /// <summary>
        /// Query steps are bool? flags; the matching client requests carry only the session and an
        /// empty payload {}.
        /// </summary>
        [Display(Name = "Geräteinformationen abfragen")] public bool? GetDeviceInformation { get; set; }
        [Display(Name = "Gerätestatus abfragen")] public bool? GetDeviceStatus { get; set; }
        [Display(Name = "NTP-Konfiguration abfragen")] public bool? GetNtpConfiguration { get; set; }
        [Display(Name = "Betriebszustände abfragen")] public bool? GetCardterminalStatus { get; set; }
        /// <summary>
        /// The same type CherryKTAttributes.SetNTPConfiguration sends, with active as an "on"/"off"
        /// string and both poll intervals as int.
        /// </summary>
        [Display(Name = "NTP-Konfiguration setzen")] public CTAPISetNtpConfigurationRequest? SetNtpConfiguration { get; set; }
        [Display(Name = "Werksreset durchführen")] public bool? MakeFactoryReset { get; set; }
        [Display(Name = "Reboot durchführen")] public bool? MakeReboot { get; set; }
        [Display(Name = "gSMC-KT prüfen")] public bool? CheckCard { get; set; }
        [Display(Name = "SMC-B Informationen abfragen")] public bool? GetSMCBCardInfos { get; set; }
        [Display(Name = "Parameter abfragen der Umgebung")] public CTAPIGetSicctEnvironmentRequest? GetSicctEnvironment { get; set; }
        [Display(Name = "Setze folgende Umgebung")] public CTAPISetEnvironmentRequest? SetEnvironment { get; set; }
        /// <summary>
        /// Holds deviceName and idleScreenMessage, the pair the client sends together in one
        /// SetDeviceNameRequest.
        /// </summary>
        [Display(Name = "Gerätename und Idle-Text setzen")] public CTAPIDeviceNameRequest? SetIdle { get; set; }
        [Display(Name = "Terminal-Sign-Off Timeout")] public CTAPISetTerminalSignOffRequest? SetTerminalSignOff { get; set; }
        [Display(Name = "Kiosk-Mode")] public CTAPISetKioskModeRequest? SetKioskMode { get; set; }
        [Display(Name = "Netzwerkkonfiguration abfragen")] public CTAPIGetNetworkConfigurationRequest? GetNetworkConfiguration { get; set; }
        /// <summary>
        /// The request names the interface in activeInterface and the new address in ipAddress; the
        /// service sends it over the connection to the old address.
        /// </summary>
        [Display(Name = "Netzwerkkonfiguration für Interface setzen")] public CTAPINetworkConfigurationRequest? SetNetworkConfiguration { get; set; }
        [Display(Name = "Netzwerk-Modus")] public bool? DHCPEnabled { get; set; }
        /// <summary>
        /// CTAPIInitiateFwUpdate carries the file content in updateFileBytes; the client uses this
        /// type for an update from a file, not from a URL.
        /// </summary>
        [Display(Name = "Firmware-Update durchführen")] public CTAPIInitiateFwUpdate? InitiateUpdate { get; set; }
        [Display(Name = "Update-Status abfragen")] public bool? GetUpdateStatus { get; set; }
        [Display(Name = "Display-Einstellungen setzen")] public CTAPISetDisplaySettingsRequest? SetDisplaySettings { get; set; }
        [Display(Name = "Sound-Einstellungen setzen")] public OrgaCTAPISoundParameter? SetSoundSettings { get; set; }
        [Display(Name = "PIN-Entry setzen")] public CTAPISetPinEntryRequest? SetPinEntry { get; set; }
        [Display(Name = "Erhalte PIN-Entry Information")] public bool? GetPinEntry { get; set; }
        /// <summary>
        /// Four one-character slots remotepin1 to remotepin4; CherryKTAttributes.SetRemote fills
        /// them from a four-character string.
        /// </summary>
        [Display(Name = "Remote-PIN Slots setzen")] public CTAPISetRemotePinRequest? SetRemotePin { get; set; }
        [Display(Name = "Remote SMC-B PIN und Remote-Pairing")] public RemoteParameter? SetRemoteParameter { get; set; }
        [Display(Name = "Pairinginformation abfragen")] public bool? GetPairingInformation { get; set; }
        [Display(Name = "Lösche folgenden Block")] public BrickDeletePairing? DeletePairing { get; set; }
        [Display(Name = "Service Announcement abfragen")] public bool? GetServiceAnnouncement { get; set; }
        /// <summary>
        /// Its active and unicast members are "on"/"off" strings, not bools, as
        /// SetAnnouncementAndSignoff fills them.
        /// </summary>
        [Display(Name = "Service Announcement setzen")] public CTAPIServiceAnnouncement? SetServiceAnnouncement { get; set; }
        [Display(Name = "PinPad-Information abfragen")] public bool? GetPinpadInformation { get; set; }
        [Display(Name = "PinPad-Konfiguration setzen")] public CTAPISetPinpadConfigurationRequest? SetPinpadConfiguration { get; set; }
        [Display(Name = "PinPad-Pairing löschen")] public bool? DeletePinpadPairing { get; set; }
        [Display(Name = "Selbsttest-Status abfragen")] public CTAPIGetSelftestStatusRequest? GetSelftestStatus { get; set; }
        [Display(Name = "Ping an Ziel-IP-Adresse")] public CTAPITriggerPingRequest? TriggerPing { get; set; }
        [Display(Name = "Sende Announcement an IP-Adresse")] public SendAnnouncement? SendAnnouncement { get; set; }
        [Display(Name = "Benutzer und Passwort setzen")] public SetUserPassword? SetUserAndPassword { get; set; }
        [Display(Name = "Wireguard Konfiguration abfragen")] public bool? GetWireguardInformation { get; set; }
        /// <summary>
        /// The label says the value switches WireGuard on or off, so here false reads as a setting
        /// rather than a query flag.
        /// </summary>
        [Display(Name = "Wireguard ein- oder ausschalten")] public bool? SwitchWireguard { get; set; }
    }
}
