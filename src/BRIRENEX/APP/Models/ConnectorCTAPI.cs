/*
 * Models the settings, status readings and statistics of a card terminal as plain data classes,
 * with a German display label on each property through DataAnnotations.
 * OrgaCTAPIDevicePropertyList holds the individual values. OrgaCTAPIDeviceProperties wraps one
 * such list under a single member. OrgaCTAPIUpdateResultValidity holds a set of yes/no check
 * results. None of the classes has constructors, logic or validation attributes, so values are set
 * and read directly through auto-properties, and any rule on ranges, formats or consistency
 * between fields has to be kept by the code that fills or reads these objects.
 */
namespace BRIRENEX.APP.Models
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Flat property bag with one auto-property per setting or reading. The regions only group
    /// lines in the editor and have no effect on the compiled type, which is why several regions
    /// share a name such as SICCT, GUI, System or Update.
    /// </summary>
    public class OrgaCTAPIDevicePropertyList
    {
        #region System Properties

        /// <summary>
        /// The Display Name is the label that DataAnnotations-aware UI helpers, such as ASP.NET
        /// Core label and DisplayNameFor helpers, show in place of the property name. This is the
        /// only property in the System Properties region declared string?, which marks it as
        /// allowed to be null under nullable reference annotations.
        /// </summary>
        [Display(Name = "SICCT Terminal Name")]
        public string? sys_terminalName { get; set; }

        [Display(Name = "Host Name")]
        public string net_hostname { get; set; }

        [Display(Name = "Sprache")]
        public string sys_locale { get; set; }

        #endregion


        #region LAN

        [Display(Name = "MAC Adresse")]
        public string net_lan_macAddr { get; set; }

        /// <summary>
        /// A bool? has three states: true, false and null. Null means no value was supplied, and a
        /// view or binder can keep that apart from an explicit false. The same holds for every
        /// bool? property below.
        /// </summary>
        [Display(Name = "DHCP")]
        public bool? net_lan_dhcpEnabled { get; set; }

        [Display(Name = "IP-Adresse")]
        public string net_lan_ipAddr { get; set; }

        [Display(Name = "Subnet Mask")]
        public string net_lan_subnetMask { get; set; }

        [Display(Name = "Gateway Adresse")]
        public string net_lan_gatewayIpAddr { get; set; }

        /// <summary>
        /// The static and DHCP address sets are separate properties from net_lan_ipAddr, and
        /// nothing in this class ties them to net_lan_dhcpEnabled. Which set matches the active
        /// mode is left to the code that fills the object.
        /// </summary>
        [Display(Name = "IP-Adresse (statisch) ")]
        public string net_lan_ipAddrStatic { get; set; }

        [Display(Name = "Subnet Mask (statisch)")]
        public string net_lan_subnetMaskStatic { get; set; }

        [Display(Name = "Gateway Adresse (statisch)")]
        public string net_lan_gatewayIpAddrStatic { get; set; }

        [Display(Name = "IP-Adresse (DHCP)")]
        public string net_lan_ipAddrDhcp { get; set; }

        [Display(Name = "Subnet Mask (DHCP)")]
        public string net_lan_subnetMaskDhcp { get; set; }

        [Display(Name = "Gateway Adresse (DHCP)")]
        public string net_lan_gatewayIpAddrDhcp { get; set; }

        [Display(Name = "Broadcast Adresse")]
        public string net_lan_ipAddrBroadcast { get; set; }

        [Display(Name = "DNS Adresse")]
        public string net_dns { get; set; }

        [Display(Name = "IP Adresse (SICCT Anouncement)")]
        public string sicct_ipAddr { get; set; }

        /// <summary>
        /// Ports are int?, so a missing port stays null rather than becoming 0. No range check,
        /// such as 1 to 65535, is applied on this type.
        /// </summary>
        [Display(Name = "SICCT TCP Port")]
        public int? sicct_tcpPort { get; set; }

        [Display(Name = "SICCT UDP Port")]
        public int? sicct_udpPort { get; set; }

        [Display(Name = "Unicast Addresse Service Announcement")]
        public string sicct_ipAddrUnicast { get; set; }

        #endregion

        #region NTP

        [Display(Name = "NTP Client Status")]
        public bool? sys_ntp_enabled { get; set; }

        [Display(Name = "NTP Server IP-Adresse")]
        public string sys_ntp_serverIpAddr { get; set; }

        [Display(Name = "NTP Zeitzone")]
        public string sys_locale_timeZone { get; set; }

        #endregion

        #region VPN

        [Display(Name = "VPN Client")]
        public bool? net_vpn_client_enabled { get; set; }

        [Display(Name = "VPN Server-Gateway")]
        public string net_vpn_server_gateway { get; set; }

        /// <summary>
        /// Certificates, keys and their hashes are all held as plain strings. This class neither
        /// parses them nor checks that a hash matches the value it belongs to.
        /// </summary>
        [Display(Name = "VPN Server-CA Public Key")]
        public string net_vpn_server_caCertificate { get; set; }

        [Display(Name = "VPN Server-CA Public Key Hash")]
        public string net_vpn_server_caCertificateHash { get; set; }

        [Display(Name = "VPN Client-Authentifizierung")]
        public string net_vpn_client_authMode { get; set; }

        [Display(Name = "VPN Client-Benutzerkennung")]
        public string net_vpn_client_userId { get; set; }

        /// <summary>
        /// Password, pre-shared key, private key and PKCS12 password are ordinary string
        /// auto-properties with only a display label. Any handling that treats them differently
        /// from other text happens where they are read or shown.
        /// </summary>
        [Display(Name = "VPN Client-Passwort")]
        public string net_vpn_client_passwd { get; set; }

        [Display(Name = "VPN Client-PreSharedKey IPsec Client")]
        public string net_vpn_client_preSharedKey { get; set; }

        [Display(Name = "VPN Client-Private Key")]
        public string net_vpn_client_privateKey { get; set; }

        [Display(Name = "VPN Client-Private Key Hash")]
        public string net_vpn_client_privateKeyHash { get; set; }

        [Display(Name = "VPN Client-Zertifikat")]
        public string net_vpn_client_certificate { get; set; }

        [Display(Name = "VPN Client-Zertifikat Hash")]
        public string net_vpn_client_certificateHash { get; set; }

        [Display(Name = "VPN Client-Zertifikat Public Key Hash")]
        public string net_vpn_client_certificatePubKeyHash { get; set; }

        [Display(Name = "VPN Client-Konfiguration PKCS12")]
        public string net_vpn_pkcs12 { get; set; }

        [Display(Name = "VPN Client-Konfiguration PKCS12 Container")]
        public string net_vpn_pkcs12_passwd { get; set; }

        [Display(Name = "VPN Client-Konfiguration")]
        public string net_vpn_client_configuration { get; set; }

        [Display(Name = "VPN Client-Certificate Signing Request")]
        public string net_vpn_client_csr { get; set; }

        /// <summary>
        /// The name is used as it stands. As an int?, an unset delay stays null instead of
        /// defaulting to 0.
        /// </summary>
        [Display(Name = "VPN Client-Dead-per-detection Delay")]
        public int? net_vpn_client_dpdDelaySecondsr { get; set; }

        [Display(Name = "VPN Client-Library Name")]
        public string net_vpn_client_name { get; set; }

        [Display(Name = "IP-Adresse VPN")]
        public string net_vpn_ipAddr { get; set; }
        [Display(Name = "VPN Status Kurzinfo")]
        public string net_vpn_shortInfo { get; set; }

        [Display(Name = "VPN Status Verbindung")]
        public bool? net_vpn_connected { get; set; }

        /// <summary>
        /// The VPN certificate detail fields from here to the end of the region are declared
        /// string?, while the earlier VPN strings are plain string.
        /// </summary>
        [Display(Name = "VPN Server CA Zertifikat Aussteller")]
        public string? net_vpn_server_caCertificateIssuer { get; set; }

        [Display(Name = "VPN Server CA Zertifikat Name")]
        public string? net_vpn_server_caCertificateSubject { get; set; }

        [Display(Name = "VPN Server CA Zertifikat Serien Nr")]
        public string? net_vpn_server_caCertificateSerial { get; set; }

        /// <summary>
        /// Expiry dates are stored as text, so no date parsing or comparison takes place in this
        /// class.
        /// </summary>
        [Display(Name = "VPN Server CA Zertifikat Ablauf Datum")]
        public string? net_vpn_server_caCertificateCxd { get; set; }

        /// <summary>
        /// The count of imported CA certificates is a string? rather than a number, so comparing or
        /// adding counts needs parsing first.
        /// </summary>
        [Display(Name = "Anzahl der importierten CA-Zertifikate")]
        public string? net_vpn_server_caCertificateCounter { get; set; }

        [Display(Name = "VPN Client Zertifikat Aussteller")]
        public string? net_vpn_client_certificateIssuer { get; set; }

        [Display(Name = "VPN Client Zertifikat Name")]
        public string? net_vpn_client_certificateSubject { get; set; }

        [Display(Name = "VPN Client Zertifikat Common Name")]
        public string? net_vpn_client_certificateCommonName { get; set; }

        [Display(Name = "VPN Client Zertifikat Serien Nr")]
        public string? net_vpn_client_certificateSerial { get; set; }

        [Display(Name = "VPN Client Zertifikat Ablauf Datum")]
        public string? net_vpn_client_certificateCxd { get; set; }

        #endregion

        #region SICCT


        /// <summary>
        /// The SICCT timing values are int? and, going by their labels, count seconds. Nothing here
        /// requires them to be positive, or requires a timeout to be longer than its interval.
        /// </summary>
        [Display(Name = "Keepalive Intervall [s]")]
        public int? sicct_keepAliveIntervalSec { get; set; }

        [Display(Name = "Keepalive Timeout [s]")]
        public int? sicct_keepAliveTimeoutSec { get; set; }

        [Display(Name = "Block Read Timeout [s]")]
        public int? sicct_blockReadTimeoutSec { get; set; }

        [Display(Name = "Message Read Timeout [s]")]
        public int? sicct_messageReadTimeoutSec { get; set; }

        /// <summary>
        /// An int? so that an unreported limit (null) differs from a limit of 0.
        /// </summary>
        [Display(Name = "Max. Protokollfehler")]
        public int? sicct_maxErrors { get; set; }

        [Display(Name = "SSL Accept Timeout [s]")]
        public int? sicct_tls_acceptTimeoutSec { get; set; }

        [Display(Name = "TLS Version")]
        public string sicct_tls_version { get; set; }

        [Display(Name = "CA Liste (Umgebung)")]
        public string sicct_tls_caList { get; set; }

        [Display(Name = "Announcement Intervall [s]")]
        public int? sicct_announcementIntervalSec { get; set; }

        [Display(Name = "Admin Session")]
        public bool? sicct_adminSessionEnabled { get; set; }

        [Display(Name = "Set Status")]
        public bool? sicct_access_setStatusEnabled { get; set; }

        [Display(Name = "Download")]
        public bool? sicct_access_downloadEnabled { get; set; }

        /// <summary>
        /// Connection and session status are free text, not an enum, so callers compare against
        /// whatever strings are supplied.
        /// </summary>
        [Display(Name = "TSL Status")]
        public string tls_connction_status { get; set; }

        [Display(Name = "SICCT Session Status")]
        public string sicct_session_status { get; set; }


        [Display(Name = "SICCT CI")]
        public string sicct_commandPermission { get; set; }

        #endregion



        #region Network

        [Display(Name = "DHCP Client Status")]
        public string net_lan_dhcpClientInfo { get; set; }

        #endregion

        #region SICCT

        /// <summary>
        /// The active pairing block is described by three separate fields, and nothing here keeps
        /// the number, key and key number in step.
        /// </summary>
        [Display(Name = "Aktive Pairing Block Nummer")]
        public int? sicct_pairing_active_blockNumber { get; set; }

        [Display(Name = "Aktiver SICCT Public Key")]
        public string sicct_pairing_active_pubKeyModulus { get; set; }

        [Display(Name = "Nummer des Public Keys Aktiver Pairing Block")]
        public int? sicct_pairing_active_pubKeyNumber { get; set; }

        #endregion

        #region System


        /// <summary>
        /// The PIN error counters and remaining lock times are settable int? values. This class
        /// does not count or time anything itself.
        /// </summary>
        [Display(Name = "Admin PIN-Temporärer Fehlerzähler")]
        public int? sys_localAdmin_pin_errCount { get; set; }

        [Display(Name = "Admin PIN-Temporäre Rest-Sperrzeit [s]")]
        public int? sys_localAdmin_pin_lockDuration { get; set; }

        [Display(Name = "Session PIN-Temporärer Fehlerzähler")]
        public int? sicct_sessionAdmin_pin_errCount { get; set; }

        [Display(Name = "Session PIN-Temporärer Fehlerzähler")]
        public int? sicct_sessionAdmin_pin_lockDuration { get; set; }


        #endregion

        #region SICCT

        /// <summary>
        /// The client and server TLS certificate details are held as text as supplied, without
        /// parsing the subject, issuer or curve.
        /// </summary>
        [Display(Name = "TLS Client Authenticate Subject")]
        public string tls_client_authSubject { get; set; }

        [Display(Name = "TLS Client Authenticate Aussteller")]
        public string tls_client_authIssuer { get; set; }

        [Display(Name = "TLS Client Authenticate Algorithmus")]
        public string tls_client_pubKeyAlgo { get; set; }

        [Display(Name = "TLS Client Authenticate EC Curve")]
        public string tls_client_ecGroup { get; set; }

        [Display(Name = "TLS Server Authenticate Subject")]
        public string tls_server_authSubject { get; set; }

        [Display(Name = "TLS Server Authenticate Aussteller")]
        public string tls_server_authIssuer { get; set; }

        [Display(Name = "TLS Server Authenticate Algorithmus")]
        public string tls_server_pubKeyAlgo { get; set; }

        [Display(Name = "TLS Server Authenticate EC Curve")]
        public string tls_server_ecGroup { get; set; }

        [Display(Name = "TLS Cipher Suite SICCT aktiv")]
        public string tls_cipherSuite { get; set; }


        #endregion

        #region GUI

        /// <summary>
        /// The idle screen text is an unconstrained string, with no length limit declared here.
        /// </summary>
        [Display(Name = "Idle Bildschirmtext")]
        public string gui_idleMessage { get; set; }

        [Display(Name = "gSMC-KT Warnmeldung bei Ablauf")]
        public bool? gui_smkt_expirationWarningEnabled { get; set; }

        #endregion

        #region Sound

        [Display(Name = "Tasten Klick")]
        public bool? sound_keyClickEnabled { get; set; }

        [Display(Name = "Akustische Signale")]
        public bool? sound_acousticSignalingEnabled { get; set; }

        [Display(Name = "Start Jingle")]
        public bool? sound_jingleEnabled { get; set; }

        /// <summary>
        /// Both volumes are int? with no range attribute, so any valid span for them is not
        /// declared on this type.
        /// </summary>
        [Display(Name = "Lautstärke")]
        public int? sound_volume { get; set; }

        [Display(Name = "Lautstärke PIN Schutz")]
        public int? sound_pinNoiseVolume { get; set; }

        #endregion

        #region GUI

        [Display(Name = "Kiosk Modus ")]
        public bool? gui_kioskModeEnabled { get; set; }

        #endregion

        #region Update

        [Display(Name = "Update-Datei Name ")]
        public string update_fileName { get; set; }

        /// <summary>
        /// The TFTP server address is held as text, not as an IP address type, so its format is not
        /// checked here.
        /// </summary>
        [Display(Name = "TFTP Server IP Adresse")]
        public string update_serverIpAddr { get; set; }

        [Display(Name = "TFTP Polling Status")]
        public bool? update_tftp_poll_status { get; set; }


        /// <summary>
        /// The poll window is a string, not a time span, and is interpreted by whatever code reads
        /// it.
        /// </summary>
        [Display(Name = "TFTP Poll Timing")]
        public string update_tftp_poll_window { get; set; }

        #endregion

        #region RMI

        [Display(Name = "RMI Aktivierung")]
        public bool? rmi_sessionEnabled { get; set; }

        /// <summary>
        /// Going by the label this timeout counts seconds. As an int?, null means no timeout value
        /// was supplied.
        /// </summary>
        [Display(Name = "RMI Timeout [s]")]
        public int? rmi_timeout { get; set; }

        [Display(Name = "RMI Server Zertifikat")]
        public string rmi_server_certificate { get; set; }

        [Display(Name = "RMI Server Zertifikat Signing Request")]
        public string rmi_server_csr { get; set; }

        /// <summary>
        /// There are two independent subject sets: net_cert_def_* holds default certificate fields
        /// and rmi_server_new_cert_* holds those for a new certificate. This class never copies the
        /// defaults into the new set.
        /// </summary>
        [Display(Name = "RMI Server Zertifikat Default Länderkennung")]
        public string net_cert_def_country { get; set; }

        [Display(Name = "RMI Server Zertifikat Default Bundesland")]
        public string net_cert_def_state { get; set; }

        [Display(Name = "RMI Server Zertifikat Default Stadt")]
        public string net_cert_def_city { get; set; }

        [Display(Name = "RMI Server Zertifikat Defalt Organisation")]
        public string net_cert_def_org { get; set; }

        [Display(Name = "RMI Server Zertifikat Default Name")]
        public string net_cert_def_name { get; set; }

        [Display(Name = "RMI Server Zertifikat Default eMail Adresse")]
        public string net_cert_def_email { get; set; }

        [Display(Name = "RMI Server Zertifikat Länderkennung")]
        public string rmi_server_new_cert_country { get; set; }

        [Display(Name = "RMI Server Zertifikat Bundesland")]
        public string rmi_server_new_cert_state { get; set; }

        [Display(Name = "RMI Server Zertifikat Stadt")]
        public string rmi_server_new_cert_city { get; set; }

        [Display(Name = "RMI Server Zertifikat Organisation")]
        public string rmi_server_new_cert_org { get; set; }

        [Display(Name = "RMI Server Zertifikat Name")]
        public string rmi_server_new_cert_name { get; set; }

        [Display(Name = "RMI Server Zertifikat eMail Adresse")]
        public string rmi_server_new_cert_emailet { get; set; }

        /// <summary>
        /// The start and expiry times of the new certificate are strings, so their order is neither
        /// compared nor enforced here.
        /// </summary>
        [Display(Name = "RMI Server Zertifikat Start Zeitpunkt")]
        public string rmi_server_new_cert_notb { get; set; }

        [Display(Name = "RMI Server Zertifikat Ablaufdatum")]
        public string rmi_server_new_cert_nota { get; set; }

        #endregion

        #region SICCT

        [Display(Name = "Remote SMC-B PIN")]
        public bool? rmi_smcb_pinEnabled { get; set; }

        [Display(Name = "Remote Pairing")]
        public bool? rmi_pairingEHealthTerminal_enabled { get; set; }

        #endregion

        #region System

        [Display(Name = "Seriennummer")]
        public string vendor_serialNumber { get; set; }

        [Display(Name = "Firmware Version")]
        public string sys_firmwareVersion { get; set; }

        [Display(Name = "Firmware Datum")]
        public string sys_firmwareBuildDate { get; set; }

        /// <summary>
        /// The firmware group is held twice, as a numeric ID and as a name. They are separate
        /// properties that this class does not keep consistent.
        /// </summary>
        [Display(Name = "Firmware Gruppe (ID)")]
        public int? update_allowedVersionSetId { get; set; }

        [Display(Name = "Firmware Gruppe")]
        public string update_allowedVersionSet { get; set; }

        [Display(Name = "Hardware Version")]
        public string vendor_hardwareVersion { get; set; }

        [Display(Name = "Hersteller ID")]
        public string vendor_deviceManufacturerId { get; set; }

        [Display(Name = "Produkt Kürzel")]
        public string vendor_deviceModelName { get; set; }

        [Display(Name = "Produkt Name")]
        public string vendor_productName { get; set; }

        [Display(Name = "Version der CI-Partition")]
        public string vendor_ciVersion { get; set; }

        [Display(Name = "Produkt Webseite ")]
        public string vendor_url_productInfo { get; set; }

        [Display(Name = "Produkttyp Version ")]
        public string vendor_productVersion { get; set; }

        #endregion

        #region TSL

        /// <summary>
        /// The five TSL version values are plain strings, and no version comparison happens here.
        /// </summary>
        [Display(Name = "Version TSL-PU")]
        public string tsl_puVersion { get; set; }

        [Display(Name = "Version TSL-RU")]
        public string tsl_ruVersion { get; set; }

        [Display(Name = "Version TSL-TU")]
        public string tsl_tuVersion { get; set; }

        [Display(Name = "Version TSL-LU")]
        public string tsl_luVersion { get; set; }

        [Display(Name = "Version TSL-SU")]
        public string tsl_suVersion { get; set; }

        #endregion

        #region Update

        [Display(Name = "Aktuelle TFTP Update ID")]
        public string update_tftp_poll_id { get; set; }

        /// <summary>
        /// An int?, so a missing error code (null) stays distinct from a reported code of 0.
        /// </summary>
        [Display(Name = "TFTP Update Error Code")]
        public int? update_tftp_poll_idErr { get; set; }

        #endregion


        #region SICCT

        /// <summary>
        /// Each of four slots has its own three int? properties instead of a collection, so a fifth
        /// slot would need three new properties. The meaning of the status and card type numbers is
        /// not defined in this file.
        /// </summary>
        [Display(Name = "Slot 1 Icon-Status")]
        public int? card_slot1_status { get; set; }

        [Display(Name = "Slot 1 Kartentyp")]
        public int? card_slot1_cardType { get; set; }

        [Display(Name = "Slot 1 Steckzyklen")]
        public int? card_slot1_plugCycles { get; set; }

        [Display(Name = "Slot 2 Icon-Status")]
        public int? card_slot2_status { get; set; }

        [Display(Name = "Slot 2 Kartentyp")]
        public int? card_slot2_cardType { get; set; }

        [Display(Name = "Slot 2 Steckzyklen")]
        public int? card_slot2_plugCycles { get; set; }

        [Display(Name = "Slot 3 Icon-Status")]
        public int? card_slot3_status { get; set; }

        [Display(Name = "Slot 3 Kartentyp")]
        public int? card_slot3_cardType { get; set; }

        [Display(Name = "Slot 3 Steckzyklen")]
        public int? card_slot3_plugCycles { get; set; }

        [Display(Name = "Slot 4 Icon-Status")]
        public int? card_slot4_status { get; set; }

        [Display(Name = "Slot 4 Kartentyp")]
        public int? card_slot4_cardType { get; set; }

        [Display(Name = "Slot 4 Steckzyklen")]
        public int? card_slot4_plugCycles { get; set; }

        #endregion

        #region Card

        /// <summary>
        /// The card identifiers, certificate types and their dates are all strings as supplied. The
        /// card's slot is the only numeric value in this region.
        /// </summary>
        [Display(Name = "gSMC-KT ICCSN")]
        public string card_smkt_iccsn { get; set; }

        [Display(Name = "gSMC-KT Version")]
        public string card_smkt_version { get; set; }

        [Display(Name = "gSMC-KT Slot Nummer")]
        public int? card_smkt_slotNum { get; set; }

        [Display(Name = "gSMC-KT Zertifikatstyp")]
        public string card_smkt_autType { get; set; }

        [Display(Name = "gSMC-KT Aktivierung")]
        public string card_smkt_autCed { get; set; }

        [Display(Name = "gSMC-KT Gültigkeit")]
        public string card_smkt_autCxd { get; set; }

        [Display(Name = "gSMC-KT Zertifikat Typ2")]
        public string card_smkt_aut2Type { get; set; }

        [Display(Name = "gSMC-KT Typ2 Aktivierung")]
        public string card_smkt_aut2Ced { get; set; }

        [Display(Name = "gSMC-KT Typ2 Gültigkeit")]
        public string card_smkt_aut2Cxd { get; set; }

        [Display(Name = "CVC Zertifikat Typ")]
        public string card_smkt_rpsType { get; set; }

        [Display(Name = "CVC Zertifikat Aktivierung")]
        public string card_smkt_rpsCed { get; set; }

        [Display(Name = "CVC Zertifikat Gültigkeit")]
        public string card_smkt_rpsCxd { get; set; }

        #endregion



        #region SICCT Commands

        /// <summary>
        /// The SMC-B PIN is a plain string and is not checked for length or digits here.
        /// </summary>
        [Display(Name = "SMC-B PIN")]
        public string smcbPin { get; set; }

        /// <summary>
        /// A nullable member whose type is declared elsewhere. Null means no pairing block data is
        /// attached to this object.
        /// </summary>
        [Display(Name = "Pairing Blöcke")]
        public OrgaCTAPIPairingBlocks? pairingblocks { get; set; }


        /// <summary>
        /// Despite the card-information label, the type held here is OrgaCTAPIPinInfos. It is
        /// nullable, so readers must expect null.
        /// </summary>
        [Display(Name = "Kartentinformationen")]
        public OrgaCTAPIPinInfos? cardInfos { get; set; }

        #endregion

        #region Error Message from service

        /// <summary>
        /// Going by its region this carries error text from a service. As a string?, null is a
        /// valid value and needs no placeholder.
        /// </summary>
        [Display(Name = "Fehlermeldung")]
        public string? errormessage { get; set; }

        #endregion

        #region Statistics

        [Display(Name = "Gerätename")]
        public string devicename { get; set; }

        /// <summary>
        /// The operating-time durations are strings, so adding or comparing them requires parsing
        /// in the calling code.
        /// </summary>
        [Display(Name = "Betriebsstunden gesamt")]
        public string sys_uptime_durationTotal { get; set; }

        [Display(Name = "Betriebsstunden seit Neustart")]
        public string sys_uptime_durationSinceBoot { get; set; }

        [Display(Name = "Betriebsstunden seit FW-Update")]
        public string sys_uptime_durationSinceFwUpdate { get; set; }

        /// <summary>
        /// The boot counters are independent int? values. Nothing checks that the total equals the
        /// cold plus warm starts.
        /// </summary>
        [Display(Name = "Neustarts (Gesamtanzahl)")]
        public int? sys_boot_countTotal { get; set; }

        [Display(Name = "Kaltstart (Spannung aus/ein)")]
        public int? sys_boot_countCold { get; set; }

        [Display(Name = "Warmstarts (Gesamtanzahl)")]
        public int? sys_boot_countWarm { get; set; }

        [Display(Name = "Warmstarts seit FW-Update")]
        public int? sys_boot_countFwUpdate { get; set; }

        /// <summary>
        /// The disconnect counters are split by side and by period (total, since boot). Each is set
        /// on its own, with no relation enforced between the total and since-boot values.
        /// </summary>
        [Display(Name = "Verbindungsabbrüche durch Terminal (Gesamtanzahl)")]
        public int? sicct_connDisconn_byTerm_countTotal { get; set; }

        [Display(Name = "Verbindungsabbrüche durch Terminal seit Neustart")]
        public int? sicct_connDisconn_byTerm_countSinceBoot { get; set; }

        [Display(Name = "Verbindungsabbrüche durch Konnektor (Gesamtanzahl)")]
        public int? sicct_connDisconn_byHost_countTotal { get; set; }

        [Display(Name = "Verbindungsabbrüche durch Konnektor seit Neustart")]
        public int? sicct_connDisconn_byHost_countSinceBoot { get; set; }

        #endregion
    }

    /// <summary>
    /// Wraps one OrgaCTAPIDevicePropertyList under the member name properties, adding a single
    /// level of nesting. The member has no initializer, so it is null until assigned, and code that
    /// reaches into properties must check for that first.
    /// </summary>
    public class OrgaCTAPIDeviceProperties
    {
        public OrgaCTAPIDevicePropertyList properties { get; set; }

    }
    /// <summary>
    /// Seven independent nullable flags, one for each check named by a property. Null means that
    /// check's result was not set, which differs from false. There is no combined result property,
    /// so a caller deciding overall validity has to inspect every flag and choose how to treat
    /// null.
    /// </summary>
    public class OrgaCTAPIUpdateResultValidity
    {
        public bool? size { get; set; }

        public bool? format { get; set; }

        public bool? checksum { get; set; }

        public bool? signature { get; set; }

        public bool? compatibility { get; set; }

        public bool? effectivity { get; set; }

        public bool? version { get; set; }
    }

}
