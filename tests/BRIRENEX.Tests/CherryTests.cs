/*
 * Drives CherryKTAttributes, CherryRemotePairing and CherrySmcbRemotePin against the terminal in
 * Setup.Cherry and compares what they return with the fixture values and, through Live, with the
 * terminal's own state. The constructor stores the user and admin password under the
 * CardTerminal_{Name}_ parameter keys, because the job calls log in with whatever is stored there.
 * Tests that store a wrong password put the right one back before their later calls. Static
 * setters that fail report their reason only through CherryKTAttributes.getErrorMessage, so each
 * check of that message must directly follow its call.
 */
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
    /// <summary>
    /// The terminal's state as the running terminal holds it; comparing its Password with the
    /// client's value shows that a change reached the device and not only the client.
    /// </summary>
    static StandIn.Terminal Live => Setup.Live(Setup.Cherry);

    public CherryTests()
    {
        Setup.StandInRunning();
        // As the discovery stores them for a found terminal (Boarding.setParameter).
        SetStoredPassword(Setup.Cherry.Password);
        Parameter.setParameter($"CardTerminal_{Name}_User", Setup.Cherry.User, null, false, false);
    }

    /// <summary>
    /// Replaces only the stored password, so the next job call logs in with it; storing a wrong one
    /// is how the login failures are produced.
    /// </summary>
    static void SetStoredPassword(string password) => Parameter.setParameter($"CardTerminal_{Name}_Password", password, null, false, false);

    /// <summary>
    /// Counts the non-null keys over the three blocks of three keys, so the result is 0 to 9;
    /// blocks holding key1, key1 and key2, and nothing give 1 + 2 + 0 = 3.
    /// </summary>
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
        // The literal 35-character text comes back with <br /> after its 23rd character and none
        // at its end, while the shorter idle text ends with one.
        Assert.Equal("Bitte Karte stecken<br />", CherryKTAttributes.setIdleCr(info.idleScreenMessage));
        Assert.Equal("Willkommen in der Praxi<br />s Dr. Muster", CherryKTAttributes.setIdleCr("Willkommen in der Praxis Dr. Muster"));
    }

    [Fact]
    public async Task PairingKeysAndBlocksAreDeleted()
    {
        var before = (await CherryKTAttributes.getDeviceInfo(Ip, Name)).pairinginfos;
        // Picks block 1's key1 if it is set, otherwise key2, so that exactly one existing key is
        // deleted and the count drops by one.
        int first = before.pairingBlocks.pairingBlock1.key1 != null ? 1 : 2;
        var afterKey = await CherryKTAttributes.DeletePairingKey(Ip, Name, 1, first);
        Assert.Equal(Keys(before) - 1, Keys(afterKey));

        // Block id 0 clears every block at once, as the zero count and the unused first block
        // afterwards show.
        var afterAll = await CherryKTAttributes.DeletePairingBlock(Ip, Name, 0);
        Assert.Equal(0, Keys(afterAll));
        Assert.False(afterAll.pairingBlocks.pairingBlock1.isUsed);

        // Block id 3 is refused: the call returns null and the reason is the error name
        // InvalidBlockId.
        Assert.Null(await CherryKTAttributes.DeletePairingKey(Ip, Name, 3, 1));
        Assert.Equal("InvalidBlockId", CherryKTAttributes.getErrorMessage());
    }

    [Fact]
    public async Task PasswordChangeTakesEffectForTheNextLogin()
    {
        // SetPassword changes both the device password and the stored parameter, so the
        // getDeviceInfo after it logs in with the new one without error.
        Assert.True(await CherryKTAttributes.SetPassword(Ip, Name, "Neu-4711"));
        Assert.Equal("Neu-4711", Live.Password);
        Assert.Equal("Neu-4711", Parameter.getParameter($"CardTerminal_{Name}_Password"));
        Assert.Null((await CherryKTAttributes.getDeviceInfo(Ip, Name)).errormessage);

        Assert.True(await CherryKTAttributes.SetPassword(Ip, Name, Setup.Cherry.Password));
        Assert.Equal(Setup.Cherry.Password, Live.Password);
        // The fixture password is restored before the empty one is tried; an empty password is
        // refused with a message and nothing changes.
        Assert.False(await CherryKTAttributes.SetPassword(Ip, Name, ""));
        Assert.Equal("Bitte geben Sie das Admin-Passwort ein.", CherryKTAttributes.getErrorMessage());
    }

    [Fact]
    public async Task PingGivesTheResultOrTheError()
    {
        // The result is comma-separated and its first part names the target and the reply; a
        // target that is not an IP address returns the error name itself as the string.
        Assert.Equal($"{Ip}: reply", (await CherryKTAttributes.GetPingStatus(Ip, Name, Ip)).Split(',')[0]);
        Assert.Equal("InvalidIpAddress", await CherryKTAttributes.GetPingStatus(Ip, Name, "kein-ziel"));
    }

    [Theory]
    [InlineData(false, "Pairing wurde bestätigt. => accepted", 1)]
    [InlineData(true, "Pairing Bestätigung wurde unterbrochen. => cancelled", 0)]
    public async Task RemotePairingIsAcceptedOrCancelled(bool cancel, string result, int added)
    {
        // Keys are counted before the pairing and after PairingClose, so acceptance shows one new
        // key and cancelling none.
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
        // With false as the second argument the PIN is sent; a wrong PIN is checked by the card
        // and comes back as its code text.
        Assert.Equal(result, await remotePin.SetSMCBPin(pin, false));
        await remotePin.SMCBAuthentifizierungClose();
    }

    [Fact]
    public async Task PinWaitEndsOnlyAtThePinStageOfTheNewRequest()
    {
        // The first request is ended through SetSMCBPin(null, true), and the second cannot start
        // because the stored password is wrong. Its WaitForPinVerify(0) must then time out instead
        // of ending on the first request's PIN stage.
        var first = new CherrySmcbRemotePin();
        Assert.NotNull(await first.SMCBAuthentifizierungRequest(Ip, Name, 5));
        await first.SetSMCBPin(null, true);
        SetStoredPassword("falsch");
        var second = new CherrySmcbRemotePin();
        Assert.Null(await second.SMCBAuthentifizierungRequest(Ip, Name, 5));
        SetStoredPassword(Setup.Cherry.Password);
        Assert.Equal("Wartezeit wurde überschritten!", await second.WaitForPinVerify(0));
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
        // Read calls carry the failure in their result objects, while setters return false and
        // leave the reason in getErrorMessage.
        Assert.False(await CherryKTAttributes.SetScreenParameter(nobody, Name, 50, 60, "on", "scrambled"));
        Assert.NotNull(CherryKTAttributes.getErrorMessage());
        var pairing = new CherryRemotePairing();
        Assert.False(await pairing.PairingOpen(nobody, Name));
        Assert.NotNull(pairing.getErrorMessage());
    }
}
