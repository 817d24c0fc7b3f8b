using BRIRENEX.APP.CTAPIBibliothek;
using BRIRENEX.APP.Data;
using BRIRENEX.APP.Models;

namespace BRIRENEX.APP.Services
{
    // SKELETON: signatures only, to be written by the Cherry issue.
    static class CherryKTAttributes
    {
        private static string _errormessage;

        public static string getErrorMessage() { var m = _errormessage; _errormessage = null; return m; }
        public static Task<KartenterminalAttributes> getDeviceInfo(string ipAddress, string Devicename, int timeout = 5000) => throw new NotImplementedException();
        public static Task<CTAPIGetDeviceStatusResponse> getDeviceStatus(string ipAddress, int timeout) => throw new NotImplementedException();
        public static Task<CTAPIDeviceInformationResponse> getDeviceShortInfo(string ipAddress, string Devicename) => throw new NotImplementedException();
        public static string setIdleCr(string idle) => throw new NotImplementedException();
        public static Task<CTAPIGetNtpConfigurationResponse> GetNTPConfiguration(string ipAddress, string Devicename) => throw new NotImplementedException();
        public static Task<CTAPIGetWireguardInformationResponse> GetWireguardInfo(string ipAddress, string Devicename) => throw new NotImplementedException();
        public static Task<string> GetPinStatus(string ipAddress, string Devicename, string targetIp) => throw new NotImplementedException();
        public static Task<bool> InitiateUpdate(string ipAddress, string Devicename, string updateUrl) => throw new NotImplementedException();
        public static Task<bool> ImportUpdateFile(string ipAddress, string Devicename, byte[] fileBytes) => throw new NotImplementedException();
        public static Task<string> GetUpdateStatus(string ipAddress, string Devicename) => throw new NotImplementedException();
        public static Task<bool> SetConfig(string ipAddress, string Devicename, string newDeviceName, string idleScreenMessage, bool kioskMode, string environment) => throw new NotImplementedException();
        public static Task<bool> SetNetworkConfig(string ipAddress, string Devicename, string activeInterface, string newIpAddress, string networkMode, string ipNetmask, string dns1, string dns2, string gateway) => throw new NotImplementedException();
        public static Task<bool> SetAnnouncementAndSignoff(string ipAddress, string Devicename, bool active, int interval, bool unicast, int unicastPort, string unicastIp, int? terminalSignOffTimeout) => throw new NotImplementedException();
        public static Task<bool> SetRemote(string ipAddress, string Devicename, string remotePin, bool remotePairing) => throw new NotImplementedException();
        public static Task<bool> SetScreenParameter(string ipAddress, string Devicename, int brightness, int timeout, string touchSound, string pinEntryMode) => throw new NotImplementedException();
        public static Task<bool> SetVPNConfiguration(string ipAddress, string Devicename, bool wireguardActive, string peerAddress, string peerPublicKey, string allowedIps, string clientIp, string dnsIps, int persistentKeepaliveInterval, int mtuSize, string peerPresharedKey, string clientPrivateKey) => throw new NotImplementedException();
        public static Task<bool> SetVPNConfiguration(string ipAddress, string Devicename, CTAPISetVpnConfigurationRequest request) => throw new NotImplementedException();
        public static Task<bool> SetMultiWireguardConfiguration(string ipAddress, string Devicename, List<CTAPIMultiWireguardConfiguration> configurations) => throw new NotImplementedException();
        public static Task<bool> SetNTPConfiguration(string ipAddress, string Devicename, string active, string serverList, int minPollInterval, int maxPollInterval) => throw new NotImplementedException();
        public static Task<CTAPIPairingInformationResponse> DeletePairingKey(string ipAddress, string Devicename, int blockId, int keyId) => throw new NotImplementedException();
        public static Task<CTAPIPairingInformationResponse> DeletePairingBlock(string ipAddress, string Devicename, int blockId) => throw new NotImplementedException();
        public static Task<bool> SetFactoryResetKT(string ipAddress, string Devicename) => throw new NotImplementedException();
        public static Task<bool> SetRebootKT(string ipAddress, string Devicename) => throw new NotImplementedException();
        public static Task<bool> SetPassword(string ipAddress, string Devicename, string newpassword) => throw new NotImplementedException();
    }
}
