using BRIRENEX.APP.Data;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Services;
using Xunit;

namespace BRIRENEX.Tests;

/// <summary>
/// The Cherry terminal jobs through CherryKTAttributes, CherryRemotePairing and CherrySmcbRemotePin
/// against the stand-in terminal. Each test leaves name, IP and password as it found them.
/// </summary>
public class CherryTests
{
    static string Ip => Setup.Cherry.Ip;
    static string Name => Setup.Cherry.Name;
    static StandIn.Terminal Live => Setup.Live(Setup.Cherry);

    public CherryTests()
    {
        Setup.StandInRunning();
        // As the discovery stores them for a found terminal (Boarding.setParameter).
        SetStoredPassword(Setup.Cherry.Password);
        Parameter.setParameter($"CardTerminal_{Name}_User", Setup.Cherry.User, null, false, false);
    }

    static void SetStoredPassword(string password) => Parameter.setParameter($"CardTerminal_{Name}_Password", password, null, false, false);

    static int Keys(CTAPIPairingInformationResponse p) => new[] { p.pairingBlocks.pairingBlock1, p.pairingBlocks.pairingBlock2, p.pairingBlocks.pairingBlock3 }
        .Sum(b => new[] { b.key1, b.key2, b.key3 }.Count(k => k != null));

    [Fact]
    public async Task DeviceInfoStatusAndShortInfoAreRead()
    {
        var kt = await CherryKTAttributes.getDeviceInfo(Ip, Name);
        Assert.Null(kt.errormessage);
        Assert.Equal(Name, kt.deviceName);
        Assert.Equal(Setup.Cherry.Iccsn, kt.smcktSerialNumber);
        Assert.Equal(4, kt.remotePin.Length);
        Assert.NotNull(kt.ntpMinPollInterval);
        Assert.NotNull(kt.pingstatus.lastIp);
        Assert.NotNull(kt.wireguardInfos);
        Assert.Equal(3, kt.multiWireguardConfigs.Count);
        Assert.NotNull(kt.pairinginfos.pairingBlocks);

        var status = await CherryKTAttributes.getDeviceStatus(Ip, 5000);
        Assert.Null(status.error);
        Assert.Equal(Setup.Cherry.Mac, status.macAddress);
        Assert.Equal(3, status.multiWireguardStatus.Count);

        var info = await CherryKTAttributes.getDeviceShortInfo(Ip, Name);
        Assert.Null(info.error);
        Assert.Equal(Setup.Cherry.Serial, info.deviceSerialNumber);
        Assert.Equal("Bitte Karte stecken<br />", CherryKTAttributes.setIdleCr(info.idleScreenMessage));
    }

    [Fact]
    public async Task ConfigAnnouncementAndRemoteSettingsAreReadBack()
    {
        Assert.True(await CherryKTAttributes.SetConfig(Ip, Name, "CHERRY-NEU", "Willkommen in der Praxis Dr. Muster", true, "ru"));
        Assert.True(await CherryKTAttributes.SetAnnouncementAndSignoff(Ip, Name, true, 60, true, 4742, "127.0.0.1", 45));
        Assert.True(await CherryKTAttributes.SetRemote(Ip, Name, "1200", true));
        var kt = await CherryKTAttributes.getDeviceInfo(Ip, Name);
        Assert.True(await CherryKTAttributes.SetConfig(Ip, Name, Name, "Bitte Karte stecken", false, "pu"));

        Assert.Equal(("CHERRY-NEU", "Willkommen in der Praxis Dr. Muster", true, "ru"), (kt.deviceName, kt.idleScreenMessage, kt.kioskMode, kt.environment));
        Assert.Equal((true, 60, true, "127.0.0.1", 45), (kt.serviceAnnouncementActive, kt.serviceAnnouncementIntervall, kt.serviceAnnouncementUnicast, kt.serviceAnnouncementIpAddress, kt.terminalSignOffTimeout));
        Assert.Equal(("1200", true), (kt.remotePin, kt.remotePairing));
        Assert.Equal("Willkommen in der Praxi<br />s Dr. Muster", CherryKTAttributes.setIdleCr(kt.idleScreenMessage));
    }

    [Fact]
    public async Task NetworkScreenAndNtpSettingsAreReadBack()
    {
        Assert.True(await CherryKTAttributes.SetNetworkConfig(Ip, Name, "ethernet", Ip, "static", "255.255.0.0", "127.0.0.53", "", "127.0.0.1"));
        Assert.True(await CherryKTAttributes.SetScreenParameter(Ip, Name, 50, 135, "off", "scrambled"));
        Assert.True(await CherryKTAttributes.SetNTPConfiguration(Ip, Name, "on", "127.0.0.123", 4, 8));
        var kt = await CherryKTAttributes.getDeviceInfo(Ip, Name);

        Assert.Equal((Ip, "255.255.0.0", "127.0.0.53", "127.0.0.1"), (kt.ipAddress, kt.ipNetmask, kt.dns1, kt.gateway));
        Assert.Equal((50, 135, "off", "scrambled"), (kt.brightness, kt.screentimeout, kt.touchSound, kt.Pineingabe));
        Assert.Equal(("on", "127.0.0.123", 4, 8), (kt.ntpActive, kt.ntpServerList, kt.ntpMinPollInterval, kt.ntpMaxPollInterval));
        Assert.Equal("on", (await CherryKTAttributes.GetNTPConfiguration(Ip, Name)).active);
    }

    [Fact]
    public async Task WireguardSingleAndMultiConfigurationSwitchTheTunnel()
    {
        Assert.True(await CherryKTAttributes.SetVPNConfiguration(Ip, Name, true, "127.0.0.9:51820", "cGVlcnB1YmxpY2tleQ==", "10.0.0.0/8", "10.1.0.2/32", "", 25, 1420, "", "Y2xpZW50a2V5"));
        var wg = await CherryKTAttributes.GetWireguardInfo(Ip, Name);
        Assert.Equal(("up", "127.0.0.9:51820", "10.1.0.2/32"), (wg.status, wg.peerAddress, wg.clientIp));

        var configs = new List<CTAPIMultiWireguardConfiguration> { new() { index = 2, name = "praxis", config = "[Interface]\nPrivateKey = Y2xpZW50a2V5\nAddress = 10.2.0.2/32\n" } };
        Assert.True(await CherryKTAttributes.SetMultiWireguardConfiguration(Ip, Name, configs));
        Assert.True(await CherryKTAttributes.SetVPNConfiguration(Ip, Name, new CTAPISetVpnConfigurationRequest { useVpn = "wireguard", wireguardPeerAddress = "" }));
        var status = await CherryKTAttributes.getDeviceStatus(Ip, 5000);
        Assert.Equal(new[] { "down", "up", "down" }, status.multiWireguardStatus);

        Assert.True(await CherryKTAttributes.SetVPNConfiguration(Ip, Name, new CTAPISetVpnConfigurationRequest { useVpn = "off" }));
        Assert.Equal("down", (await CherryKTAttributes.GetWireguardInfo(Ip, Name)).status);
    }

    [Fact]
    public async Task PairingKeysAndBlocksAreDeleted()
    {
        var before = (await CherryKTAttributes.getDeviceInfo(Ip, Name)).pairinginfos;
        int first = before.pairingBlocks.pairingBlock1.key1 != null ? 1 : 2;
        var afterKey = await CherryKTAttributes.DeletePairingKey(Ip, Name, 1, first);
        Assert.Equal(Keys(before) - 1, Keys(afterKey));

        var afterAll = await CherryKTAttributes.DeletePairingBlock(Ip, Name, 0);
        Assert.Equal(0, Keys(afterAll));
        Assert.False(afterAll.pairingBlocks.pairingBlock1.isUsed);

        Assert.Null(await CherryKTAttributes.DeletePairingKey(Ip, Name, 3, 1));
        Assert.Equal("InvalidBlockId", CherryKTAttributes.getErrorMessage());
    }

    [Fact]
    public async Task PasswordChangeTakesEffectForTheNextLogin()
    {
        Assert.True(await CherryKTAttributes.SetPassword(Ip, Name, "Neu-4711"));
        Assert.Equal("Neu-4711", Live.Password);
        Assert.Equal("Neu-4711", Parameter.getParameter($"CardTerminal_{Name}_Password"));
        Assert.Null((await CherryKTAttributes.getDeviceInfo(Ip, Name)).errormessage);

        Assert.True(await CherryKTAttributes.SetPassword(Ip, Name, Setup.Cherry.Password));
        Assert.Equal(Setup.Cherry.Password, Live.Password);
        Assert.False(await CherryKTAttributes.SetPassword(Ip, Name, ""));
        Assert.Equal("Bitte geben Sie das Admin-Passwort ein.", CherryKTAttributes.getErrorMessage());
    }

    [Fact]
    public async Task UpdateByUrlAndFileShowsInTheStatusAndRebootInstallsIt()
    {
        Assert.True(await CherryKTAttributes.InitiateUpdate(Ip, Name, "http://127.0.0.1/st1506-4.3.0.bin"));
        Assert.Equal("ready: http://127.0.0.1/st1506-4.3.0.bin", await CherryKTAttributes.GetUpdateStatus(Ip, Name));
        Assert.True(await CherryKTAttributes.ImportUpdateFile(Ip, Name, new byte[100000]));
        Assert.Equal("ready: file of 100000 bytes", await CherryKTAttributes.GetUpdateStatus(Ip, Name));

        int reboots = Live.Reboots;
        Assert.True(await CherryKTAttributes.SetRebootKT(Ip, Name));
        Assert.Equal(reboots + 1, Live.Reboots);
        Assert.Equal("installed: file of 100000 bytes", await CherryKTAttributes.GetUpdateStatus(Ip, Name));
    }

    [Fact]
    public async Task FactoryResetRestoresDefaultsAndPassword()
    {
        Assert.True(await CherryKTAttributes.SetScreenParameter(Ip, Name, 33, 60, "off", "scrambled"));
        Assert.True(await CherryKTAttributes.SetPassword(Ip, Name, "Werk-1"));
        Assert.True(await CherryKTAttributes.SetFactoryResetKT(Ip, Name));
        Assert.Equal(Setup.Cherry.Password, Live.Password);

        SetStoredPassword(Setup.Cherry.Password);
        var kt = await CherryKTAttributes.getDeviceInfo(Ip, Name);
        Assert.Equal((Name, 80, "unscrambled"), (kt.deviceName, kt.brightness, kt.Pineingabe));
    }

    [Fact]
    public async Task PingGivesTheResultOrTheError()
    {
        Assert.Equal($"{Ip}: reply", (await CherryKTAttributes.GetPinStatus(Ip, Name, Ip)).Split(',')[0]);
        Assert.Equal("InvalidIpAddress", await CherryKTAttributes.GetPinStatus(Ip, Name, "kein-ziel"));
    }

    [Theory]
    [InlineData(false, "Pairing wurde bestätigt. => accepted", 1)]
    [InlineData(true, "Pairing Bestätigung wurde unterbrochen. => cancelled", 0)]
    public async Task RemotePairingIsAcceptedOrCancelled(bool cancel, string result, int added)
    {
        int keys = Keys((await CherryKTAttributes.getDeviceInfo(Ip, Name)).pairinginfos);
        var pairing = new CherryRemotePairing();
        Assert.True(await pairing.PairingOpen(Ip, Name));
        Assert.StartsWith("Pairing mit dem Konnektor", await pairing.PairingRequest(5));
        Assert.Null(pairing.getErrorMessage());
        Assert.Equal(result, await pairing.ConfirmPairing(cancel));
        await pairing.PairingClose();
        Assert.Equal(keys + added, Keys((await CherryKTAttributes.getDeviceInfo(Ip, Name)).pairinginfos));
    }

    [Theory]
    [InlineData(StandIn.CherryTerminal.SmcbPin, "PIN wurde an das Kartenterminal übertragen.")]
    [InlineData("999999", "Code=10 InvalidPin")]
    public async Task RemoteSmcbPinIsCheckedByTheCard(string pin, string result)
    {
        var remotePin = new CherrySmcbRemotePin();
        Assert.Equal("Bitte geben Sie die PIN der SMC-B ein.", await remotePin.SMCBAuthentifizierungRequest(Ip, Name, 5));
        Assert.Null(remotePin.getErrorMessage());
        Assert.Equal(result, await remotePin.SetSMCBPin(pin, false));
        await remotePin.SMCBAuthentifizierungClose();
    }

    [Fact]
    public async Task WrongPasswordAndUnreachableTerminalReportTheirError()
    {
        SetStoredPassword("falsch");
        Assert.Equal("LoginFailed", (await CherryKTAttributes.getDeviceInfo(Ip, Name)).errormessage);
        Assert.False(await CherryKTAttributes.SetRebootKT(Ip, Name));
        Assert.Equal("LoginFailed", CherryKTAttributes.getErrorMessage());
        Assert.Null(await CherryKTAttributes.GetNTPConfiguration(Ip, Name));
        Assert.Equal("LoginFailed", CherryKTAttributes.getErrorMessage());
        SetStoredPassword(Setup.Cherry.Password);

        string nobody = Ip[..Ip.LastIndexOf('.')] + ".250";
        Assert.NotNull((await CherryKTAttributes.getDeviceInfo(nobody, Name)).errormessage);
        Assert.NotNull((await CherryKTAttributes.getDeviceStatus(nobody, 1000)).error);
        Assert.False(await CherryKTAttributes.SetScreenParameter(nobody, Name, 50, 60, "on", "scrambled"));
        Assert.NotNull(CherryKTAttributes.getErrorMessage());
        var pairing = new CherryRemotePairing();
        Assert.False(await pairing.PairingOpen(nobody, Name));
        Assert.NotNull(pairing.getErrorMessage());
    }
}
