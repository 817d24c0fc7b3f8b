/*
 * Plain data-transfer classes for a card terminal API: request bodies sent to it, response shapes
 * read back, and message objects for console and network dialogs. They hold no logic and share no
 * state. They only nest: the self-test response holds lists of slot and terminal details, and the
 * ping response holds summary and per-host result lists. Display attributes supply the German
 * labels that views show for a property. Property names stay as they stand because a serializer
 * that matches names case-sensitively needs them to equal the payload keys.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIRENEX.APP.Models
{
    /// <summary>
    /// Both members are nullable, so a response missing either key leaves that property null rather
    /// than an empty string or empty list.
    /// </summary>
    public class CTAPIPairingInformationResponse
    {
        public string? error { get; set; }
        [Display(Name = "QR-Code Daten")]
        public List<string>? pairingQrCodeData { get; set; }
    }
    public class CTAPISetPairingInformationRequest
    {
        /// <summary>
        /// smcbPin is the only member, so a serialized request carries just this value, or null
        /// when it is unset.
        /// </summary>
        public string? smcbPin { get; set; }
    }
    public class CTAPIGetWireguardInformationResponse
    {
        /// <summary>
        /// status is declared non-nullable but has no initializer, so it is null until something
        /// assigns it.
        /// </summary>
        public string status { get; set; }
        [Display(Name = "Konfigurationsname")]
        public string? name { get; set; }
        [Display(Name = "Konfiguration")]
        public string? config { get; set; }
        [Display(Name = "Inteface IP-Adresse")]
        public string? interfaceaddress { get; set; }
        [Display(Name = "Nameserver")]
        public string? dns { get; set; }
        [Display(Name = "Peer Endpunkt")]
        public string? peerendpoint { get; set; }
        [Display(Name = "Peer Öffentlicher Schlüssel")]
        public string? peerpublickey { get; set; }
        [Display(Name = "Angefügte Adressbereiche")]
        public string? attachedAddressesText { get; set; }
        [Display(Name = "Lokale Adressbereiche")]
        public string? localAddressText { get; set; }
    }
    /// <summary>
    /// operation names the action and index picks the configuration by number. Left unset, index is
    /// 0, and the non-nullable strings are null.
    /// </summary>
    public class CTAPISetWireguardInformationRequest
    {
        public string operation { get; set; }
        public int index { get; set; }
        public string name { get; set; }
        public string config { get; set; }
    }

    public class CTAPIGetSelftestStatusResponse
    {
        [Display(Name = "Selftest vorhanden")]
        public bool? isSelfTestAvailable { get; set; }
        public string? error { get; set; }
        [Display(Name = "Kartensteckplätze")]
        public List<CTAPIGetSelftestDetail>? slots { get; set; }
        [Display(Name = "Kartenterminal")]
        public List<CTAPICTGetSelftestDetail>? cts { get; set; }
    }
    public class CTAPIGetSelftestDetail
    {
        [Display(Name = "Name")]
        public string? slotname { get; set; }
        [Display(Name = "Status")]
        public string? status { get; set; }
    }

    /// <summary>
    /// Each subsystem status is its own nullable string, so a terminal may report any subset of
    /// them and the rest stay null.
    /// </summary>
    public class CTAPICTGetSelftestDetail
    {
        [Display(Name = "Name")]
        public string? ctname { get; set; }
        [Display(Name = "Status")]
        public string? status { get; set; }
        [Display(Name = "Mensch-Maschine-Interface")]
        public string? mmiStatus { get; set; }
        [Display(Name = "HSM")]
        public string? hsmStatus { get; set; }
        [Display(Name = "Kartenschnittstelle")]
        public string? cardslotInterfaceStatus { get; set; }
        [Display(Name = "Hardware")]
        public string? ctHwStatus { get; set; }
        [Display(Name = "Statusanzeige")]
        public string? ledStatus { get; set; }
        [Display(Name = "NTP")]
        public string? ntpStatus { get; set; }
        [Display(Name = "Display")]
        public string? displayStatus { get; set; }
        [Display(Name = "Ethernet")]
        public string? ethStatus { get; set; }
        [Display(Name = "USB")]
        public string? usbStatus { get; set; }
        [Display(Name = "Mikrofon")]
        public string? micStatus { get; set; }
        [Display(Name = "Lautsprecher")]
        public string? speakerStatus { get; set; }
        [Display(Name = "PIN-Pad")]
        public string? touchpadStatus { get; set; }
        [Display(Name = "Card Reader Eject")]
        public string? cardReaderSlotEjectStatus { get; set; }
        [Display(Name = "Card Reader Grip")]
        public string? cardReaderGripStatus { get; set; }
        [Display(Name = "Card Reader Burst")]
        public string? cardReaderBurstStatus { get; set; }
        [Display(Name = "Card Reader Contact")]
        public string? cardReaderContactStatus { get; set; }
    }
    public class CTAPIGetPingStatusResponse
    {
        [Display(Name = "Status")]
        public string status { get; set; }
        /// <summary>
        /// summary and results are non-nullable lists without initializers, so they start null, and
        /// readers must expect null when a response omits them; attempt reads 0 when unset.
        /// </summary>
        public List<CTAPIControlabilityStatus> summary { get; set; }
        public int attempt { get; set; }
        [Display(Name = "Ping-Ergebnisse")]
        public List<CTAPIControlabilityResult> results { get; set; }
    }
    public class CTAPIControlabilityStatus
    {
        public string error { get; set; }
        [Display(Name = "Name")]
        public string? name { get; set;}
        [Display(Name = "IP Adresse")]
        public string? ip { get; set; }
        [Display(Name = "Status")]
        public string? status {  get; set; }
    }
    /// <summary>
    /// icmp1 to icmp3 hold the outcomes of exactly three ping attempts, shown as Versuch 1 to 3. A
    /// further attempt has no field to go into.
    /// </summary>
    public class CTAPIControlabilityResult
    {
        [Display(Name = "Name")]
        public string? name { get; set; }
        [Display(Name = "IP-Adresse")]
        public string? ip { get; set; }
        [Display(Name = "Versuch 1")]
        public string? icmp1 { get; set; }
        [Display(Name = "Versuch 2")]
        public string? icmp2 { get; set; }
        [Display(Name = "Versuch 3")]
        public string? icmp3 { get; set; }
    }
    public class CTAPIGetPingStatusRequest
    {
        public int attempts { get; set; }
    }
    /// <summary>
    /// One peer entry inside CTAPICTwgshow.peer. The address ranges stay single strings here and
    /// are not split into lists.
    /// </summary>
    public class CTAPIPeers
    {
        public string? name { get; set; }
        public string? publickey { get; set; }
        public string? endpoint { get; set; }
        public string? allowedips { get; set; }
        public string? attachedaddresses { get; set; }
        public string? localaddresses { get; set; }
    }
    public class CTAPICTwgshow
    {
        /// <summary>
        /// Unlike CTAPIPeers, these top-level strings are non-nullable yet uninitialized, so they
        /// read null until set.
        /// </summary>
        public string error { get; set; }
        public string status { get; set; }
        public string ipaddress { get; set; }
        public string dns { get; set; }
        public List<CTAPIPeers>? peer { get; set; }

    }
    public class CTAPICTipaddr
    {
        public string error { get; set; }

        [Display(Name = "Status")]
        public int index { get; set; }
        [Display(Name = "Name")]
        public string? name { get; set; }
        [Display(Name = "IP-Adresse")]
        public string? ipaddress { get; set; }
    }
    /// <summary>
    /// WebSocketMessage and NetworkConfiguration have identical members but are distinct types. One
    /// cannot be passed where the other is expected without copying the four values across.
    /// </summary>
    public class WebSocketMessage
    {
        public string windowname { get; set; }
        public string messagetype { get; set; }
        public string message { get; set; }
        public int timeout { get; set; }

    }
    public class WebSocketResponse
    {
        public string status { get; set; }
        public string reason { get; set; }

    }
    public class ClipBoardMessage
    {
        public string windowname { get; set; }
        /// <summary>
        /// messagetype and message start as string.Empty, so unset they serialize as empty strings.
        /// windowname and messageboxtype stay null instead.
        /// </summary>
        public string messagetype { get; set; } = string.Empty;
        public string message { get; set; }= string.Empty;
        public int timeout { get; set; }
        public string messageboxtype { get; set; }

    }
    public class NetworkConfiguration
    {
        public string windowname { get; set; }
        public string messagetype { get; set; }
        public string message { get; set; }
        public int timeout { get; set; }

    }
    public class CTSettings
    {
        public string responseserverip { get; set; }
        /// <summary>
        /// graceperiod is a plain int and reads 0 when not set; no unit is declared here.
        /// </summary>
        public int graceperiod { get; set; }
    }

    public class CTSettingsResponse
    {
        public string status { get; set; }
    }
}
