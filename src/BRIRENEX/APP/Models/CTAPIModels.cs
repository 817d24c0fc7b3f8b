/*
 * Further card terminal API models. They cover VPN and WireGuard configuration read and write
 * bodies, multi-WireGuard listings, console notification messages, statistics, and device and
 * SMC-B status. KartenterminalAttributes gathers a terminal's settings together with several of
 * these responses in one object. CardterminalBCResponse stands apart as a separate reply shape.
 * Nullable value types such as bool? and int? keep an absent field distinct from false or 0, while
 * the plain bool, int and DateTime members fall back to their defaults when nothing sets them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIRENEX.APP.Models
{
    /// <summary>
    /// Read counterpart of CTAPISetVpnConfigurationRequest. It shares the VPN and WireGuard fields
    /// but has error instead of wireguardInterfaceIndex. useVpn is a string in both, not a bool.
    /// </summary>
    public class CTAPIGetVpnConfigurationResponse
    {
        public string? error { get; set; }
        public string? useVpn { get; set; }
        [Display(Name = "SICCT lokal erreichbar")]
        public bool? sicctinterfaceLocal { get; set; }
        [Display(Name = "Remote lokal erreichbar")]
        public bool? webinterfaceAlwaysOn { get; set; }
        public string? serverIpAddress { get; set; }
        public string? caCert { get; set; }
        /// <summary>
        /// dpdDelay and dpdTimeout are int? with no unit declared, and null when the response
        /// leaves them out.
        /// </summary>
        public int? dpdDelay { get; set; }
        public int? dpdTimeout { get; set; }
        public string? localBypassRoutes { get; set; }
        public string? crlUri { get; set; }
        public string? wireguardPeerAddress { get; set; }
        public string? wireguardPeerPublicKey { get; set; }
        public int? wireguardPersistentKeepaliveInterval { get; set; }
        public string? wireguardAllowedIps { get; set; }
        public string? wireguardClientIp { get; set; }
        public string? wireguardDnsIps { get; set; }
        public int? wireguardMtuSize { get; set; }
    }
    /// <summary>
    /// Every member is nullable, so a partly filled request can be built. Values read from
    /// CTAPIGetVpnConfigurationResponse map across one to one by name, apart from
    /// wireguardInterfaceIndex, which exists only here.
    /// </summary>
    public class CTAPISetVpnConfigurationRequest
    {
        public string? useVpn { get; set; }
        public int? wireguardInterfaceIndex { get; set; }
        public string? serverIpAddress { get; set; }
        public string? caCert { get; set; }
        public int? dpdDelay { get; set; }
        public int? dpdTimeout { get; set; }
        public string? localBypassRoutes { get; set; }
        public string? crlUri { get; set; }
        public string? wireguardPeerAddress { get; set; }
        public string? wireguardPeerPublicKey { get; set; }
        public int? wireguardPersistentKeepaliveInterval { get; set; }
        public string? wireguardAllowedIps { get; set; }
        public string? wireguardClientIp { get; set; }
        public string? wireguardDnsIps { get; set; }
        public int? wireguardMtuSize { get; set; }
        public bool? webinterfaceAlwaysOn { get; set; }
        public bool? sicctinterfaceLocal { get; set; }
    }
    /// <summary>
    /// One entry of CTAPIMultiWireguardConfigurationResponse.configuration. index is a non-nullable
    /// int, so an entry without it reads 0.
    /// </summary>
    public class CTAPIMultiWireguardConfiguration
    {
        [Display(Name = "Konfiguration Status")]
        public string? status { get; set; }

        [Display(Name = "Konfifigurationsindex")]
        public int index { get; set; }

        [Display(Name = "Konfigurationsname")]
        public string? name { get; set; }

        [Display(Name = "Konfiguration")]
        public string? config { get; set; }
    }
    public class CTAPIMultiWireguardConfigurationResponse
    {
        public string? error { get; set; }
        /// <summary>
        /// Both members are nullable, so an empty or error-only response leaves configuration null
        /// rather than an empty list.
        /// </summary>
        public List<CTAPIMultiWireguardConfiguration>? configuration { get; set; }
    }
    public class CTAPISetPairingResponse
    {
        /// <summary>
        /// Fehlermeldung, falls die Anfrage nicht erfolgreich verarbeitet wurde.
        /// <para>JSON-Property: error [optional]</para>
        /// </summary>
        public string? error { get; set; }
    }
    public class CTAPIWsOutputRequest
    {
        /// <summary>
        /// Type of message that should be displayed.
        /// <para>JSON-Property: messageType [required]</para>
        /// </summary>
        public string? messageType { get; set; }

        /// <summary>
        /// Text to display as message.
        /// <para>JSON-Property: message [required]</para>
        /// </summary>
        public string? message { get; set; }

        /// <summary>
        /// Timeout after which the console notification will automatically close itself.
        /// When 0 the notification will stay
        /// Default: 0 s
        /// <para>Required: true</para>
        /// </summary>
        public int timeout { get; set; }

        /// <summary>
        /// Request ID that is send in the notification response with notify request to identify it.
        /// When not set the terminalID will be inserted as an identifier.
        /// <para>JSON-Property: requestId [optional]</para>
        /// </summary>
        public string? requestId { get; set; }
    }
    public class CTAPIWsNotify
    {
        /// <summary>
        /// Error
        /// <para>JSON-Property: error [optional]</para>
        /// </summary>
        public string? error { get; set; }


        /// <summary>
        /// Reason for closing the notification.
        ///<para>JSON-Property: reason"</para>
        /// </summary>
        public string? reason { get; set; }

        /// <summary>
        /// Request ID that is send in the notification response with notify request to identify it.
        /// When not set the terminalID will be inserted as an identifier.
        /// <para>JSON-Property: requestId [optional]</para>
        /// </summary>
        public string? requestId { get; set; }
    }
    /// <summary>
    /// Insertion counters are four separate properties, one per slot, so another slot would need
    /// another property. The connection-break counters come in pairs: one since restart and one
    /// total, for each side.
    /// </summary>
    public class CTAPIGetStatisticsResponse
    {
        public string? error { get; set; }

        [Display(Name = "Anzahl Steckzyklen Slot 1")]
        public int? cardInsertionCounterSlot1 { get; set; }
        [Display(Name = "Anzahl Steckzyklen Slot 2")]
        public int? cardInsertionCounterSlot2 { get; set; }
        [Display(Name = "Anzahl Steckzyklen Slot 3")]
        public int? cardInsertionCounterSlot3 { get; set; }
        [Display(Name = "Anzahl Steckzyklen Slot 4")]
        public int? cardInsertionCounterSlot4 { get; set; }
        [Display(Name = "Verbindungsabbrüche durch Konnektor seit Neustart")]
        public int? sicctConnBreaksKonnektor { get; set; }
        [Display(Name = "Verbindungsabbrüche durch Konnektor gesamt")]
        public int? sicctConnBreaksKonnektorTotal { get; set; }
        [Display(Name = "Verbindungsabbrüche durch Terminal seit Neustart")]
        public int? sicctConnBreaksDevice { get; set; }
        [Display(Name = "Verbindungsabbrüche durch Terminal gesamt")]
        public int? sicctConnBreaksDeviceTotal { get; set; }

    }
    public class CTAPIGetDeviceStatusResponse
    {
        /// <summary>
        /// Every member is nullable, so a partial status response just leaves the missing values
        /// null.
        /// </summary>
        public string? error { get; set; }
        [Display(Name = "Gerätename")]
        public string? deviceName { get; set; }
        [Display(Name = "Seriennummer")]
        public string? deviceSerialNumber { get; set; }
        [Display(Name = "Firmware Version")]
        public string? fwVersion { get; set; }
        [Display(Name = "Hardware Version")]
        public string? hwVersion { get; set; }
        [Display(Name = "Lokale IP-Adresse")]
        public string? ipAddress { get; set; }
        [Display(Name = "Lokale MAC Adresse")]
        public string? macAddress { get; set; }
        [Display(Name = "SICCT Verbindungsstatus")]
        public string? sicctConnectionStatus { get; set; }
        [Display(Name = "SICCT IP Adresse")]
        public string? sicctClientIp { get; set; }
        [Display(Name = "Konnektor Status")]
        public bool? sicctPeerConnected { get; set; }
        [Display(Name = "Konnektor IP Addresse")]
        public string? lastSicctPeerIp { get; set; }
        [Display(Name = "IPSEC Status")]
        public string? vpnStatus { get; set; }
        [Display(Name = "WireGuard Status")]
        public string? wireguardStatus { get; set; }
        [Display(Name = "Multi WireGuard Status")]
        public List<string>? multiWireguardStatus { get; set; }
        [Display(Name = "Aktive TSL Umgebung")]
        public string? environment { get; set; }
        [Display(Name = "TSL Version")]
        public string? environmentVersion { get; set; }
        [Display(Name = "Personalisierungs-Status")]
        public string? smcktPersonalization { get; set; }
        /// <summary>
        /// The two expiry dates stay strings labelled RSA and ECC.
        /// KartenterminalAttributes.smcktExpirationDate, by contrast, is a DateTime, so moving a
        /// value between them needs parsing.
        /// </summary>
        [Display(Name = "Ablaufdatum gSMC-KT RSA")]
        public string? smcktExpirationDateAUT { get; set; }
        [Display(Name = "Ablaufdatum gSMC-KT ECC")]
        public string? smcktExpirationDateAUT2 { get; set; }
      
    }
    /// <summary>
    /// attemptsRemaining is a plain int, so an entry without it reads 0, the same value as a count
    /// that has run out.
    /// </summary>
    public class CTAPISmcbCardData
    {
        [Display(Name = "Slot")]
        public string slot { get; set; }
        [Display(Name = "ICCSN")]
        public string iccsn { get; set; }
        [Display(Name = "PIN-Status")]
        public string pinStatus { get; set; }
        [Display(Name = "Verbleibende Versuche")]
        public int attemptsRemaining { get; set; }
    }
    public class CTAPIGetSmcbStatusResponse
    {
        /// <summary>
        /// Non-nullable but uninitialized, so the list is null until a response or caller assigns
        /// it.
        /// </summary>
        public List<CTAPISmcbCardData> smcbCardData { get; set; }
    }
    /// <summary>
    /// Flat collection of everything known about one terminal, grouped by the comments below. The
    /// nested response objects at the end are nullable, so a query that was not run or failed
    /// leaves its property null, with text possibly in errormessage.
    /// </summary>
    public class KartenterminalAttributes
    {
        //myConnector
        public string? providerId { get; set; }
        public string? productShortName { get; set; }
        public string? hwVersion { get; set; }
        public string? productType { get; set; }
        public string? productTypeVersion { get; set; }
        public string? fwVersion { get; set; }
        public string? fwGroupVersion { get; set; }
        public string? buildVersion { get; set; }
        public string? environment { get; set; }       

     
        //device-settings
        public string? activeInterface { get; set; }
        /// <summary>
        /// useDhcp, kioskMode and the other plain bool members read false when unset, so "not
        /// reported" and "off" look the same.
        /// </summary>
        public bool useDhcp { get; set; }
        public string? networkMode { get; set; }
        public string? ipAddress { get; set; }
        public string? ipNetmask { get; set; }
        public string? dns1 { get; set; }
        public string? dns2 { get; set; }
        public string? gateway { get; set; }
        public string? deviceSerialNumber { get; set; }
        public string? deviceName { get; set; }
        public string? idleScreenMessage { get; set; }
        public bool kioskMode { get; set; }
        public string? remotePin { get; set; }
        public string? bootloaderVersion { get; set; }
        public string? ethernetMacAddress { get; set; }
        public string? usbMacAddress { get; set; }
        public string? usbHostMacAddress { get; set; }
        public string? ntpSyncStatus { get; set; }
        public int ntpSyncTimestamp { get; set; }
        public string? ntpSyncServer { get; set; }
        /// <summary>
        /// terminalSignOffTimeout is int?, so unlike the plain int members it can stay null when
        /// unknown.
        /// </summary>
        public int? terminalSignOffTimeout { get; set; }



        //sicctstatus
        public string? sicctPeerIp { get; set; }
        public string? lastSicctPeerIp { get; set; }
        public bool sicctPeerConnected { get; set; }
        public string? sicctConnectionStatus { get; set; }
        

        //SMC-KT
        public string? smcktProductTypeVersion { get; set; }
        public string? smcktSerialNumber { get; set; }
        public string? smcktPersonalization { get; set; }
        public bool serviceAnnouncementActive { get; set; }
        /// <summary>
        /// The announcement interval and port are plain ints and read 0 when not set.
        /// </summary>
        public int serviceAnnouncementIntervall { get; set; }
        public string? serviceAnnouncementIpAddress { get; set; }
        public int serviceAnnouncementPort { get; set; }
        public bool serviceAnnouncementUnicast { get; set; }

        public int brightness { get; set; }
        public int screentimeout { get; set; }
        public string? touchSound { get; set; }
        public string? Pineingabe { get; set; }
        public string? smcbPin { get; set; }

        //Secure NTP

        public string? ntpActive { get; set; }
        public string? ntpServerList { get; set; }
        public int? ntpMinPollInterval { get; set; }
        public int? ntpMaxPollInterval { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so an unset value is DateTime.MinValue, not null.
        /// </summary>
        public DateTime smcktExpirationDate { get; set; }


        /// <summary>
        /// These hold whole responses from the separate queries, kept as received, including their
        /// own error fields.
        /// </summary>
        public CTAPIPairingInformationResponse? pairinginfos { get; set; }
        public CTAPIGetWireguardInformationResponse? wireguardInfos { get; set; }
        public List<CTAPIMultiWireguardConfiguration>? multiWireguardConfigs { get; set; }
        public List<CTAPISmcbCardData>? smccarddata { get; set; }
        public CTAPIGetStatisticsResponse? statistics { get; set; }
        public CTAPIGetSelftestStatusResponse? selfteststatus { get; set; }
        public CTAPIGetPingStatusResponse? pingstatus { get; set; }
        public bool remotePairing { get; set; }
        public string? errormessage { get; set; }
    }

    /// <summary>
    /// A terminal reply that mixes nullable strings with plain bools. ntpActive here is a bool
    /// while KartenterminalAttributes.ntpActive is a string?, so the two cannot be assigned
    /// directly.
    /// </summary>
    public class CardterminalBCResponse
    {
        public string? protocollVersion { get; set; }
        public string? version { get; set; }
        public string? ipAddress { get; set; }
        public string? macAddress {get; set;}
        public string? sicctTerminalname { get; set; }
        public string? serialnumber { get; set; }
        
        public string? idle { get; set; }
       
       
        public bool ntpActive { get; set; }
     
        public bool wgActive { get; set; }
       
        public string? activeInterface { get; set; }
       

        public bool conConnected { get; set; }
       

        /// <summary>
        /// tcpPort is int? and stays null when the reply carries no port.
        /// </summary>
        public int? tcpPort { get; set; }
       
        public bool licenced { get; set; }
        
        public string? device { get; set; }
        
    }

}
