using BRIRENEX.APP.Data;
using BRIRENEX.APP.Services;
using Xunit;

namespace BRIRENEX.Tests;

/// <summary>
/// The ORGA terminal API against the stand-in where the detail page doesn't cover it: what
/// discovery and the terminal list read, a refused setting, a wrong PIN and a rejected pairing.
/// </summary>
public class OrgaTests
{
    /// <summary>
    /// All tests share this terminal; its state is reached through Live.
    /// </summary>
    readonly StandIn.Terminal t = Setup.Orga;
    /// <summary>
    /// Read anew on every access, so an assert sees the state left by the call before it.
    /// </summary>
    StandIn.OrgaState Live => StandIn.OrgaState.Of(Setup.Live(t));

    /// <summary>
    /// Runs before each test, so every test starts with the terminal's credentials stored.
    /// </summary>
    public OrgaTests() => Credentials(t);

    /// <summary>The stored credentials of a terminal, as discovery makes them (Boarding.setParameter).</summary>
    internal static void Credentials(StandIn.Terminal t)
    {
        Setup.StandInRunning();
        // Stored under the terminal's own name and filled from the standard admin user and
        // password.
        Parameter.setParameter($"CardTerminal_{t.Name}_User", Parameter.getParameter("CardTerminalStandardAdminUser"), $"Administrationsbenutzer für {t.Name}", false, false);
        Parameter.setParameter($"CardTerminal_{t.Name}_Password", Parameter.getParameter("CardTerminalStandardPassword"), $"Administrationspasswort für {t.Name}", false, false);
    }

    [Fact]
    public async Task DiscoveryReadsAnonymouslyButNotWithAWrongPassword()
    {
        var udp = await OrgaKTAttributes.getUdpInfo(t.Ip, "anonymous", "", 2000);
        Assert.Null(udp.errormessage);
        // The MAC is compared in upper case, so the case the terminal reports doesn't matter.
        Assert.Equal((t.Name, t.Mac, 4742), (udp.sys_terminalName, udp.net_lan_macAddr.ToUpper(), udp.sicct_udpPort));

        var refused = await OrgaKTAttributes.getUdpInfo(t.Ip, "admin", "falsch", 2000);
        Assert.Contains("AUTHENTICATION_FAILED", refused.errormessage);
    }

    [Fact]
    public async Task TerminalListReadsIdleTextVersionAndNtp()
    {
        Assert.Equal((string)Live.Props["gui_idleMessage"], await OrgaKTAttributes.GetIdleScreen(t.Ip, t.Name, true));
        var info = await OrgaKTAttributes.getDeviceInfo(t.Ip, t.Name, 5000);
        Assert.Equal((t.Serial, "3.9.2"), (info.vendor_serialNumber, info.sys_firmwareVersion));
        Assert.True(await OrgaKTAttributes.GetNTPParameter(t.Ip, t.Name));
    }

    [Fact]
    public async Task RefusedSettingNamesPropertyValueAndIssue()
    {
        var volume = Live.Props["sound_volume"].ToJsonString();
        // 150 lies outside the allowed 0..100, so the call fails and names the property, the value
        // and the range.
        Assert.False(await OrgaKTAttributes.SetSoundParameter(t.Ip, t.Name, true, true, false, 150, 30));
        Assert.Equal("PropertyId=sound_volume, Invalider Wert=150 (erlaubt 0..100); ", OrgaKTAttributes.getErrorMessage());
        // Compared as JSON text: the refused value must not reach the stored volume.
        Assert.Equal(volume, Live.Props["sound_volume"].ToJsonString());
    }

    [Fact]
    public async Task WrongPinIsRefusedWithTheAttemptsLeft()
    {
        var pin = new OrgaSmcbRemotePin();
        Assert.True(await pin.SMCBAuthentifizierungOpen(t.Ip, t.Name, null));
        Assert.Contains(Live.SmcbIccsn, await pin.SMCBAuthentifizierungRequest(Live.SmcbIccsn, 5));
        // One wrong PIN leaves 2 of 3 attempts. The refusal comes back as the result, so the error
        // message stays null.
        Assert.Equal("PIN_WRONG (Falsche PIN), Verbleibende Versuche=2", await pin.SetSMCBPin("000000", Live.SmcbIccsn, false));
        Assert.Null(pin.getErrorMessage());
        // Puts the counter back to 3 for the tests that follow.
        Live.PinAttempts = 3;
    }

    [Fact]
    public async Task PinRequestThatTimesOutIsStillCancelled()
    {
        // With no Konnektor answering, the 1-second wait below runs out.
        Live.NoKonnektor = true;
        var pin = new OrgaSmcbRemotePin();
        Assert.True(await pin.SMCBAuthentifizierungOpen(t.Ip, t.Name, null));
        Assert.Null(await pin.SMCBAuthentifizierungRequest(Live.SmcbIccsn, 1));
        // Cleared before the asserts, so a failing assert can't leave it set for other tests.
        Live.NoKonnektor = false;
        Assert.Equal("Timeout der Wartezeit auf die Antwort", pin.getErrorMessage());
        // Cancelling must still work after the timeout, even with a null PIN.
        Assert.Equal("PIN-Verifikation wurde abgebrochen.", await pin.SetSMCBPin(null, Live.SmcbIccsn, true));
    }

    [Fact]
    public async Task RejectedPairingStoresNoKeys()
    {
        int blocks = Live.Blocks.Count;
        var pairing = new OrgaRemotePairing();
        Assert.True(await pairing.PairingOpen(t.Ip, t.Name));
        // The pairing offers the next block, one above the current count.
        Assert.Equal($"Pairing mit Konnektor {blocks + 1} bestätigen?", await pairing.PairingRequest(5));
        Assert.Equal("Pairing Bestätigung wurde unterbrochen.", await pairing.ConfirmPairing(true));
        await pairing.PairingClose();
        Assert.Null(pairing.getErrorMessage());
        // A rejected pairing adds no block.
        Assert.Equal(blocks, Live.Blocks.Count);
    }
}
