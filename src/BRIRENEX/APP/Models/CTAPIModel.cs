/*
 * Plain data classes describing the requests sent to, and the responses read from, a device. Each
 * type is a property bag with no behaviour, so its properties are the whole contract with whatever
 * code serializes it. Display attributes supply labels for rendering, and a few JsonPropertyName
 * attributes map a C# name to a different key. Several types share property names with a partner
 * type, such as the selftest flags and their results or the device-information fields and the
 * setter requests, so values can be copied across by name; nothing here keeps state or checks
 * values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIRENEX.APP.Models
{
    /// <summary>
    /// Snapshot of device settings and status. Many fields (network, kiosk mode, remote PIN slots,
    /// sign-off timeout, device name) share their names with the smaller Set... request classes
    /// below, each of which carries only its own subset.
    /// </summary>
    public class CTAPIDeviceInformationResponse
    {
        /// <summary>
        /// The Display Name becomes the label that ASP.NET Core display helpers such as
        /// DisplayNameFor show in place of the property name. It affects only rendering, not
        /// serialization.
        /// </summary>
        [Display(Name = "Fehlermeldung")]
        public string error { get; set; }

        [Display(Name = "SICCT Terminal Name")]
        public string deviceName { get; set; }

        [Display(Name = "Seriennummer")]
        public string deviceSerialNumber { get; set; }

        [Display(Name = "Hersteller-Id")]
        public string providerId { get; set; }

        [Display(Name = "Produkt Kürzel")]
        public string productShortName { get; set; }

        [Display(Name = "Hardware Version")]
        public string hwVersion { get; set; }

        [Display(Name = "Produkttyp")]
        public string productType { get; set; }

        [Display(Name = "Produkttyp Version")]
        public string productTypeVersion { get; set; }

        [Display(Name = "Firmware Version")]
        public string fwVersion { get; set; }

        [Display(Name = "Firmware Gruppe Version")]
        public string fwGroupVersion { get; set; }

        [Display(Name = "Firmware Datum")]
        public string buildVersion { get; set; }

        [Display(Name = "CA-Liste (Umgebung)")]
        public string environment { get; set; }

        [Display(Name = "Altives Inteface")]
        public string activeInterface { get; set; }

        /// <summary>
        /// useDhcp is a plain bool here, so a missing value reads as false. The network
        /// configuration types use bool? instead, where null stays distinct from false.
        /// </summary>
        [Display(Name = "DHCP")]
        public bool useDhcp { get; set; }

        [Display(Name = "Netzwerk Modus")]
        public string networkMode { get; set; }

        [Display(Name = "IP-Adresse")]
        public string ipAddress { get; set; }

        [Display(Name = "Subnet Mask")]
        public string ipNetmask { get; set; }

        [Display(Name = "1. DNS IP-Adresse")]
        public string dns1 { get; set; }

        [Display(Name = "2. DNS IP-Adresse")]
        public string dns2 { get; set; }

        [Display(Name = "Gateway")]
        public string gateway { get; set; }

        [Display(Name = "Idle Bildschirmtext")]
        public string idleScreenMessage { get; set; }

        [Display(Name = "Kiosk Modus")]
        public bool kioskMode { get; set; }

        [Display(Name = "RemotePin Slot 1")]
        public string remotepin1 { get; set; }

        [Display(Name = "RemotePin Slot 2")]
        public string remotepin2 { get; set; }

        [Display(Name = "RemotePin Slot 3")]
        public string remotepin3 { get; set; }

        [Display(Name = "RemotePin Slot 4")]
        public string remotepin4 { get; set; }

        [Display(Name = "Boot Loader Version")]
        public string bootloaderVersion { get; set; }

        [Display(Name = "Ethernet MAC Adresse")]
        public string ethernetMacAddress { get; set; }

        [Display(Name = "USB MAC-Adresse")]
        public string usbMacAddress { get; set; }

        [Display(Name = "USB Host MAC-Adresse")]
        public string usbHostMacAddress { get; set; }

        [Display(Name = "NTP Synchronsiation Status")]
        public string ntpSyncStatus { get; set; }

        /// <summary>
        /// ntpSyncTimestamp is a raw int, not a DateTime. This class does no date conversion, and
        /// any value is limited to the int range.
        /// </summary>
        [Display(Name = "NTP Synchronsiation Zeit")]
        public int ntpSyncTimestamp { get; set; }

        [Display(Name = "NTP Synchronsiation Server")]
        public string ntpSyncServer { get; set; }

        /// <summary>
        /// terminalSignOffTimeout is a plain int with no unit or range given in code. The same name
        /// and type appear on CTAPISetTerminalSignOffRequest, so a value read here can be sent back
        /// unchanged.
        /// </summary>
        [Display(Name = "SICCT Verbindungsabbruch Timeout")]
        public int terminalSignOffTimeout { get; set; }

        [Display(Name = "Konnektor IP-Adresse")]
        public string sicctPeerIp { get; set; }

        [Display(Name = "Letzte Konnektor IP-Adresse")]
        public string lastSicctPeerIp { get; set; }

        [Display(Name = "Konnektorverbindung")]
        public bool sicctPeerConnected { get; set; }

        [Display(Name = "Konnektorverbindungsstatus")]
        public string sicctConnectionStatus { get; set; }

        [Display(Name = "gSMC-KT Produkttyp Version")]
        public string smcktProductTypeVersion { get; set; }

        [Display(Name = "gSMC-KT ICCSN")]
        public string smcktSerialNumber { get; set; }

        [Display(Name = "gSMC-KT Zertifikatstyp")]
        public string smcktPersonalization { get; set; }

        /// <summary>
        /// The expiration fields are kept as strings, not parsed dates, so a blank or null value
        /// stays exactly as received.
        /// </summary>
        [Display(Name = "gSMC-KT Ablaufdatum Zertifikat")]
        public string smcktExpirationDateAUT { get; set; }

        [Display(Name = "gSMC-KT Ablaufdatum Zertifikat2")]
        public string smcktExpirationDateAUT2 { get; set; }

        [Display(Name = "gSMC-KT Ablaufdatum AUTD-Zertifikat")]
        public string smcktExpirationDateAUTD { get; set; }

        [Display(Name = "Remote Pairing")]
        public bool remotePairing { get; set; }
    }

    /// <summary>
    /// One key slot in a pairing block: a certificate fingerprint and its key, both strings with no
    /// format enforced here.
    /// </summary>
    public class CTAPIPairingBlockKey
    {
        public string certificateFingerprint { get; set; }
        public string key { get; set; }
    }

    /// <summary>
    /// A block holds exactly three key slots and an isUsed flag. Any slot is a reference and stays
    /// null if the payload omits it, so check key1 to key3 before reading them.
    /// </summary>
    public class CTAPIPairingBlock
    {
        public bool isUsed { get; set; }
        public CTAPIPairingBlockKey key1 { get; set; }
        public CTAPIPairingBlockKey key2 { get; set; }
        public CTAPIPairingBlockKey key3 { get; set; }
    }

    /// <summary>
    /// Uses three fixed properties rather than a list, so the three blocks of three keys give at
    /// most nine key slots. Adding a block means adding a property.
    /// </summary>
    public class CTAPIPairingBlocks
    {
        public CTAPIPairingBlock pairingBlock1 { get; set; }
        public CTAPIPairingBlock pairingBlock2 { get; set; }
        public CTAPIPairingBlock pairingBlock3 { get; set; }
    }

    /// <summary>
    /// Names a single key by block number and key number. Both are plain ints with no range check,
    /// and this class does not fix whether numbering starts at 0 or 1.
    /// </summary>
    public class CTAPIDeletePairingKeyRequest
    {
        public int blockId { get; set; }
        public int keyId { get; set; }
    }

    /// <summary>
    /// Carries only the block number, the coarser counterpart to CTAPIDeletePairingKeyRequest.
    /// </summary>
    public class CTAPIDeletePairingBlockRequest
    {
        public int blockId { get; set; }
    }

    /// <summary>
    /// pairingBlocks is a reference and stays null if the payload has no such member, so check it
    /// before walking pairingBlock1 to pairingBlock3.
    /// </summary>
    public class CTAPIPairingInformationResponse
    {
        public string error { get; set; }
        public CTAPIPairingBlocks pairingBlocks { get; set; }
    }

    public class CTAPIActiveInterface
    {
        public string activeInterface { get; set; }
    }

    public class CTAPIActiveInterfaceResponse
    {
        public string error { get; set; }
    }

    public class CTAPISetEnvironmentRequest
    {
        public string environment { get; set; }
    }

    public class CTAPISetEnvironmentResponse
    {
        public string error { get; set; }
    }


    /// <summary>
    /// which is an int selector whose values are not defined in this class. The response returns
    /// four environments under fixed names.
    /// </summary>
    public class CTAPIGetSicctEnvironmentRequest
    {
        public int which { get; set; }
    }

    public class CTAPIEnvironmentCertificate
    {
        public string name { get; set; }
        public string fingerprint { get; set; }
    }

    /// <summary>
    /// certs is a List that stays null, not empty, when it is absent, so check for null before
    /// enumerating it.
    /// </summary>
    public class CTAPIEnvironment
    {
        public string version { get; set; }
        public List<CTAPIEnvironmentCertificate> certs { get; set; }
    }

    /// <summary>
    /// Holds four environment slots under fixed property names. Any slot missing from the payload
    /// deserializes as null.
    /// </summary>
    public class CTAPIGetSicctEnvironmentResponse
    {
        public string error { get; set; }
        public CTAPIEnvironment pu { get; set; }
        public CTAPIEnvironment ru { get; set; }
        public CTAPIEnvironment tu { get; set; }
        public CTAPIEnvironment sicctlite { get; set; }
    }


    /// <summary>
    /// interface is a C# keyword, so the property is named activeInterface and System.Text.Json's
    /// JsonPropertyName maps it to the "interface" key. Renaming the C# property keeps the key;
    /// changing the attribute string changes it.
    /// </summary>
    public class CTAPIGetNetworkConfigurationRequest
    {
        [System.Text.Json.Serialization.JsonPropertyName("interface")]
        public string activeInterface { get; set; }
    }

    /// <summary>
    /// Unlike the device-information type, useDhcp is bool? here, so a response without it yields
    /// null rather than false. tcpPort and udpPort are non-nullable ints and default to 0 when
    /// missing.
    /// </summary>
    public class CTAPIGetNetworkConfigurationResponse
    {
        public string error { get; set; }

        [Display(Name = "Interface")]
        [System.Text.Json.Serialization.JsonPropertyName("interface")]
        public string activeInterface { get; set; }

        [Display(Name = "DHCP")]
        public bool? useDhcp { get; set; }

        [Display(Name = "Netzwerk Modus")]
        public string networkMode { get; set; }

        [Display(Name = "IP Adresse")]
        public string ipAddress { get; set; }

        [Display(Name = "Subnetz Mask")]
        public string ipNetmask { get; set; }

        [Display(Name = "1. DNS IP-Adresse")]
        public string dns1 { get; set; }

        [Display(Name = "2. DNS IP-Adresse")]
        public string dns2 { get; set; }

        [Display(Name = "Gateway")]
        public string gateway { get; set; }

        [Display(Name = "SICCT TCP Port")]
        public int tcpPort { get; set; }

        [Display(Name = "SICCT UDP Port")]
        public int udpPort { get; set; }

    }

    /// <summary>
    /// Every value-typed field is Nullable&lt;T&gt; and the rest are strings, so a caller can fill
    /// in only the values it wants to change. Whether null members are written or left out depends
    /// on the serializer options in use.
    /// </summary>
    public class CTAPINetworkConfigurationRequest
    {
        [System.Text.Json.Serialization.JsonPropertyName("interface")]
        public string activeInterface { get; set; }
        public string networkMode { get; set; }
        public bool? useDhcp { get; set; }
        public string ipAddress { get; set; }
        public string ipNetmask { get; set; }
        public string dns1 { get; set; }
        public string dns2 { get; set; }
        public string gateway { get; set; }
        public int? tcpPort { get; set; }
        public int? udpPort { get; set; }

    }

    public class CTAPINetworkConfigurationResponse
    {
        public string error { get; set; }
    }

    /// <summary>
    /// Carries the device name and the idle screen message together, the same pair of names found
    /// on CTAPIDeviceInformationResponse.
    /// </summary>
    public class CTAPIDeviceNameRequest
    {
        public string deviceName { get; set; }
        public string idleScreenMessage { get; set; }
    }

    public class CTAPIDeviceNameResponse
    {
        public string error { get; set; }
    }


    public class CTAPISetTerminalSignOffRequest
    {
        public int terminalSignOffTimeout { get; set; }
    }

    public class CTAPISetTerminalSignOffResponse
    {
        public string error { get; set; }
    }

    public class CTAPISetKioskModeRequest
    {
        public bool kioskMode { get; set; }
    }

    public class CTAPISetKioskModeResponse
    {
        public string error { get; set; }
    }

    public class CTAPIInitiateFwUpdateRequest
    {
        public string updateUrl { get; set; }
    }

    /// <summary>
    /// Holds an update URL, a file name and the file's bytes side by side. System.Text.Json writes
    /// the byte[] as a Base64 string, so a 3-byte file becomes 4 characters and the size grows by
    /// about a third. condition is a free string whose values are not defined here.
    /// </summary>
    public class CTAPIInitiateFwUpdate
    {
        public string updateUrl { get; set; }
        public string updateFile { get; set; }
        public byte[] updateFileBytes { get; set; }
        public string condition { get; set; }
    }

    public class CTAPIInitiateFwUpdateResponse
    {
        public string error { get; set; }
    }

    /// <summary>
    /// state is a free-form string; this class defines no set of states.
    /// </summary>
    public class CTAPIGetFwUpdateStateResponse
    {
        public string error { get; set; }
        public string state { get; set; }
    }

    /// <summary>
    /// timeout has no unit stated in code.
    /// </summary>
    public class CTAPIGetDisplaySettingsResponse
    {
        public string error { get; set; }
        public int timeout { get; set; }

        /// <summary>
        /// Display brightness in percent (lowest 10 to highest 100)
        /// </summary>
        public int brightness { get; set; }

        /// <summary>
        /// Touch feedback sound (on or off)
        /// </summary>
        public string touchSound { get; set; }
    }

    /// <summary>
    /// Matches CTAPIGetDisplaySettingsResponse field for field, error included, so settings that
    /// were read can be sent back by copying each property.
    /// </summary>
    public class CTAPISetDisplaySettingsRequest
    {
        public string error { get; set; }
        public int timeout { get; set; }

        /// <summary>
        /// Display brightness in percent (lowest 10 to highest 100)
        /// </summary>
        public int brightness { get; set; }

        /// <summary>
        /// Touch feedback sound (on or off)
        /// </summary>
        public string touchSound { get; set; }
    }

    public class CTAPIGetPinEntryResponse
    {
        public string error { get; set; }

        /// <summary>
        /// PIN-Eingabemodus "secoder", "smartpinpad", "pinpad", "smcmodule", "phone" or "none"
        /// </summary>
        public string mode { get; set; }
    }

    /// <summary>
    /// Nothing here rejects a mode string outside the documented list.
    /// </summary>
    public class CTAPISetPinEntryRequest
    {
        /// <summary>
        /// PIN-Eingabemodus "secoder", "smartpinpad", "pinpad", "smcmodule", "phone" or "none"
        /// </summary>
        public string mode { get; set; }
    }

    public class CTAPISetPinEntryResponse
    {
        public string error { get; set; }
    }

    /// <summary>
    /// The four slot strings match remotepin1 to remotepin4 on the device-information type. A null
    /// slot stays null; no default is applied here.
    /// </summary>
    public class CTAPISetRemotePinRequest
    {
        public string remotepin1 { get; set; }
        public string remotepin2 { get; set; }
        public string remotepin3 { get; set; }
        public string remotepin4 { get; set; }
    }

    public class CTAPISetRemotePinResponse
    {
        public string error { get; set; }
    }

    /// <summary>
    /// Has the same five fields as CTAPIServiceAnnouncementResponse, without error. active and
    /// unicast are strings, not bools, so which text values count as on is not decided in this
    /// class.
    /// </summary>
    public class CTAPIServiceAnnouncement
    {
        public string active { get; set; }
        public int interval { get; set; }
        public string unicast { get; set; }
        public int unicastPort { get; set; }
        public string unicastIp { get; set; }
    }

    public class CTAPIServiceAnnouncementResponse
    {
        public string error { get; set; }
        public string active { get; set; }
        public int interval { get; set; }
        public string unicast { get; set; }
        public int unicastPort { get; set; }
        public string unicastIp { get; set; }
    }

    public class CTAPISetServiceAnnouncementResponse
    {
        /// <summary>
        /// string? marks error as nullable under nullable reference types. At run time it behaves
        /// like the plain string error fields of the other responses.
        /// </summary>
        public string? error { get; set; }
    }

    public class CTAPIDisplaySettingsResponse
    {
        public string error { get; set; }
    }

    public class CTAPISmcbAuthenticationResponse
    {
        /// <summary>
        /// SMC-B Authentifizierungsident (UTF-8 String)
        /// </summary>
        public string key { get; set; }

        /// <summary>
        /// Name eines aufgetretenen Fehlers.
        /// </summary>
        public string error { get; set; }
    }

    /// <summary>
    /// These property names are PascalCase, unlike most types in this file. JSON keys produced from
    /// them therefore differ in case unless a naming policy or case-insensitive matching is
    /// configured.
    /// </summary>
    public class CTAPISmcbAuthenticationRequestChallenge
    {
        /// <summary>
        /// Version des KTAPI für das das Challenge bestimmt ist (der ältere oder neuere Standard: 01 oder 02)
        /// </summary>
        public string ApiVersion { get; set; }

        /// <summary>
        /// Challenge als Hex-String
        /// </summary>
        public string Challenge { get; set; }
    }

    /// <summary>
    /// Holds only the answer string and, unlike CTAPISmcbAuthenticationResponse, has no error
    /// field.
    /// </summary>
    public class CTAPISmcbAuthenticationResponseChallenge
    {
        public string Response { get; set; }
    }

    public class CTAPISmcbNotify
    {
        /// <summary>
        /// Notify eines erfolgreichen Authenticate: "1"
        /// </summary>
        public int Code { get; set; }
    }

    /// <summary>
    /// MinLen, MaxLen and the three timeout fields are plain ints. Nothing here checks that MinLen
    /// is at most MaxLen or that the timeouts are non-negative.
    /// </summary>
    public class CTAPIInputPinRequest
    {
        public string Slot { get; set; }
        public string Atr { get; set; }
        public string Prompt { get; set; }
        public string Message { get; set; }
        public string MessageType { get; set; }
        public int MinLen { get; set; }
        public int MaxLen { get; set; }
        public int TimeoutFirst { get; set; }
        public int TimeoutOther { get; set; }
        public int TimeoutAll { get; set; }
        public bool OKButton { get; set; }
        public bool CancelButton { get; set; }
    }

    /// <summary>
    /// Code is a string here, while CTAPISmcbNotify.Code is an int, so the two cannot be assigned
    /// to each other directly.
    /// </summary>
    public class CTAPIInputPinResponse
    {
        public string Code { get; set; }

        /// <summary>
        /// Pin
        /// </summary>
        public string Pin { get; set; }
    }

    public class CTAPIInitiateFwUpdateFromFileResponse
    {
        public string error { get; set; }
    }

    /// <summary>
    /// serverList is a single string rather than a list, so any separator between servers is not
    /// defined in this class.
    /// </summary>
    public class CTAPISetNtpConfigurationRequest
    {
        /// <summary>
        /// NTP Synchronisation aktiv
        /// </summary>
        public string active { get; set; }
        public string serverList { get; set; }
        public int minPollInterval { get; set; }
        public int maxPollInterval { get; set; }
    }


    public class CTAPISetNtpConfigurationResponse
    {
        public string error { get; set; }
    }


    /// <summary>
    /// Has the same fields as CTAPISetNtpConfigurationRequest plus error, so a configuration that
    /// was read can be copied into a set request property by property.
    /// </summary>
    public class CTAPIGetNtpConfigurationResponse
    {
        [Display(Name = "Fehlermeldung")]
        public string error { get; set; }

        [Display(Name = "Aktiv")]
        public string active { get; set; }

        [Display(Name = "Server-Liste")]
        public string serverList { get; set; }

        [Display(Name = "Min. Polling Intervall")]
        public int minPollInterval { get; set; }

        [Display(Name = "Max. Polling Intervall")]
        public int maxPollInterval { get; set; }
    }

    /// <summary>
    /// Pairing details, all as strings; any of them stays null when it is not in the payload.
    /// </summary>
    public class CTAPIGetPinpadPairing
    {
        public string fingerprint { get; set; }
        public string serialNumber { get; set; }
        public string macAddress { get; set; }
        public string lastInterface { get; set; }
        public string lastIp { get; set; }
        public string lastName { get; set; }
    }

    public class CTAPIGetPinpadPeer
    {
        public string fwVersion { get; set; }
        public string hwVersion { get; set; }
        public string macAddress { get; set; }
    }

    /// <summary>
    /// pairing and peer are nested objects that stay null when absent, so check each one before
    /// reading its fields. enabled is a string, not a bool.
    /// </summary>
    public class CTAPIGetPinpadInformationResponse
    {
        public string error { get; set; }
        public string enabled { get; set; }
        public int udpPort { get; set; }
        public CTAPIGetPinpadPairing pairing { get; set; }
        public CTAPIGetPinpadPeer peer { get; set; }
    }

    public class CTAPISetPinpadConfigurationRequest
    {
        public string enabled { get; set; }
        public int udpPort { get; set; }

    }

    public class CTAPISetPinpadConfigurationResponse
    {
        public string error { get; set; }
    }

    public class CTAPIDeletePinpadPairingResponse
    {
        public string error { get; set; }
    }

    /// <summary>
    /// Holds one bool per check. CTAPIGetSelftestStatusResponse has a property of the same name for
    /// each of them, so flags and results line up one to one by name.
    /// </summary>
    public class CTAPIGetSelftestStatusRequest
    {
        [Display(Name = "SE Version")]
        public bool seAppletVersion { get; set; }

        [Display(Name = "SE Authentizität")]
        public bool seAppletAuthenticate { get; set; }

        [Display(Name = "SE Selbsttest")]
        public bool seAppletSelftest { get; set; }

        [Display(Name = "SE Zufallsquelle")]
        public bool seAppletEntropy { get; set; }

        [Display(Name = "Crypto")]
        public bool openSsl { get; set; }

        [Display(Name = "Konfigurationsspeicher")]
        public bool configStore { get; set; }

        [Display(Name = "FS")]
        public bool rootFs { get; set; }

        [Display(Name = "Batteriespannung")]
        public bool battery { get; set; }

        [Display(Name = "TSL PU")]
        public bool tslPu { get; set; }

        [Display(Name = "TSL RU")]
        public bool tslRu { get; set; }

        [Display(Name = "TSL TU")]
        public bool tslTu { get; set; }

        [Display(Name = "TSL Lite")]
        public bool tslSicctliteclient { get; set; }

        [Display(Name = "Kartenslot 1")]
        public bool slot1 { get; set; }

        [Display(Name = "Kartenslot 2")]
        public bool slot2 { get; set; }

        [Display(Name = "Kartenslot 3")]
        public bool slot3 { get; set; }

        [Display(Name = "Kartenslot 4")]
        public bool slot4 { get; set; }

    }

    /// <summary>
    /// status and message are free strings; no status values are defined here.
    /// </summary>
    public class CTAPIGetSelftestStatus
    {
        public string status { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// Several properties share one Display name (four "SE" and four "TSL"), so the label alone
    /// does not tell them apart. Map by property name instead.
    /// </summary>
    public class CTAPIGetSelftestStatusResponse
    {
        [Display(Name = "Fehler")]
        public string error { get; set; }

        [Display(Name = "SE")]
        public CTAPIGetSelftestStatus seAppletVersion { get; set; }

        [Display(Name = "SE")]
        public CTAPIGetSelftestStatus seAppletAuthenticate { get; set; }

        [Display(Name = "SE")]
        public CTAPIGetSelftestStatus seAppletSelftest { get; set; }

        [Display(Name = "SE")]
        public CTAPIGetSelftestStatus seAppletEntropy { get; set; }

        [Display(Name = "Crypto")]
        public CTAPIGetSelftestStatus openSsl { get; set; }

        [Display(Name = "Konfigurationsspeicher")]
        public CTAPIGetSelftestStatus configStore { get; set; }

        [Display(Name = "FS")]
        public CTAPIGetSelftestStatus rootFs { get; set; }

        [Display(Name = "Batteriespannung")]
        public CTAPIGetSelftestStatus battery { get; set; }

        [Display(Name = "TSL")]
        public CTAPIGetSelftestStatus tslPu { get; set; }

        [Display(Name = "TSL")]
        public CTAPIGetSelftestStatus tslRu { get; set; }

        [Display(Name = "TSL")]
        public CTAPIGetSelftestStatus tslTu { get; set; }

        [Display(Name = "TSL")]
        public CTAPIGetSelftestStatus tslSicctliteclient { get; set; }

        [Display(Name = "Kartenslot 1")]
        public CTAPIGetSelftestStatus slot1 { get; set; }

        [Display(Name = "Kartenslot 2")]
        public CTAPIGetSelftestStatus slot2 { get; set; }

        [Display(Name = "Kartenslot 3")]
        public CTAPIGetSelftestStatus slot3 { get; set; }

        [Display(Name = "Kartenslot 4")]
        public CTAPIGetSelftestStatus slot4 { get; set; }
    }

    public class CTAPITriggerSelftestResponse
    {
        public string error { get; set; }
    }

    /// <summary>
    /// sequenceNumber is nullable, so a request can leave it out. An int taken from
    /// CTAPITriggerPingResponse.sequenceNumber fits here unchanged.
    /// </summary>
    public class CTAPIGetPingStatusRequest
    {
        public int? sequenceNumber { get; set; }
    }

    public class CTAPIGetPingStatusResponse
    {
        public string error { get; set; }
        public string status { get; set; }
        public string lastIp { get; set; }
        public string pingResult { get; set; }
    }

    public class CTAPITriggerPingRequest
    {
        public string targetIp { get; set; }
    }

    /// <summary>
    /// sequenceNumber is a non-nullable int and defaults to 0 if the payload lacks it.
    /// </summary>
    public class CTAPITriggerPingResponse
    {
        public string error { get; set; }
        public int sequenceNumber { get; set; }
    }

    /// <summary>
    /// Holds the tunnel status and settings but no key material. The keys appear only on the
    /// configuration types below. webinterfaceAlwaysOn and sicctinterfaceLocal are bool?, so null
    /// means not reported rather than false.
    /// </summary>
    public class CTAPIGetWireguardInformationResponse
    {
        [Display(Name = "Fehlermeldung")]
        public string error { get; set; }

        [Display(Name = "Fehler")]
        public string information { get; set; }

        [Display(Name = "Status")]
        public string status { get; set; }

        [Display(Name = "Status")]
        public bool? webinterfaceAlwaysOn { get; set; }

        [Display(Name = "Status")]
        public bool? sicctinterfaceLocal { get; set; }

        [Display(Name = "Peer/Server IP-Adresse")]
        public string peerAddress { get; set; }

        [Display(Name = "Peer/Server Public Key")]
        public string peerPublicKey { get; set; }

        [Display(Name = "Keep Alive Intervall")]
        public int persistentKeepaliveInterval { get; set; }

        [Display(Name = "Erlaubte IP-Adressen")]
        public string allowedIps { get; set; }

        [Display(Name = "Client/Terminal IP-Adresse")]
        public string clientIp { get; set; }

        [Display(Name = "DNS IP-Adresse")]
        public string dnsIps { get; set; }

        [Display(Name = "MTU")]
        public int mtuSize { get; set; }
    }

    /// <summary>
    /// Together with CTAPISetWireguardConfigurationRequest, the only types here that carry the
    /// preshared and private key strings. Both use the same names, so values map across directly.
    /// </summary>
    public class CTAPIGetWireguardConfigurationResponse
    {
        public string error { get; set; }
        public string peerPresharedKey { get; set; }
        public string clientPrivateKey { get; set; }
    }

    public class CTAPISetWireguardConfigurationRequest
    {
        public string peerPresharedKey { get; set; }
        public string clientPrivateKey { get; set; }
    }

    public class CTAPISetWireguardConfigurationResponse
    {
        public string error { get; set; }
    }
}
