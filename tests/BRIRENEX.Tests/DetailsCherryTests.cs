/*
 * Renders the DetailsCherry page with bUnit against the Cherry terminal from Setup and drives it
 * by visible labels and button texts, as a user would. Open renders the page and waits for the
 * load, Click and Field find controls by text on the page or in the modal, Dialog reads the modal
 * body, and Read fetches the terminal's attributes directly to prove what the page sent. Files
 * that the page picks come from the folder named in the BRIRENEX_PICK environment variable, which
 * PickFolder fills. The alias on this line makes Parameter mean the application's parameter store
 * throughout the file.
 */
using Parameter = BRIRENEX.APP.Data.Parameter;
using AngleSharp.Dom;
using Bunit;
using BRIRENEX.APP.Data;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Services;
using BRIRENEX.GO.Components.Pages;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BRIRENEX.Tests;

/// <summary>
/// The Cherry detail page against the stand-in terminal: each job is opened on the page, confirmed
/// in its dialog and read back from the terminal. A factory reset before and after each test
/// gives it, and leaves, the terminal as the stand-in started it (name, IP, password, keys).
/// </summary>
public class DetailsCherryTests : BunitContext
{
    static StandIn.Terminal T => Setup.Cherry;

    public DetailsCherryTests()
    {
        Setup.StandInRunning();
        // Loose mode answers the page's JS interop calls with default results instead of failing
        // the render on each unplanned call.
        JSInterop.Mode = JSRuntimeMode.Loose;
        // As the discovery stores them for a found terminal (Boarding.setParameter).
        Parameter.setParameter($"CardTerminal_{T.Name}_User", T.User, null, false, false);
        Parameter.setParameter($"CardTerminal_{T.Name}_Password", T.Password, null, false, false);
        // A constructor cannot await, so the reset is waited on synchronously; it runs after the
        // credentials are stored because terminal calls log in with the stored values.
        CherryKTAttributes.SetFactoryResetKT(T.Ip, T.Name).GetAwaiter().GetResult();
    }

    protected override void Dispose(bool disposing)
    {
        // The reset logs in with whatever password is stored, which a test may have changed, so
        // the fixture password is stored again only after the reset.
        CherryKTAttributes.SetFactoryResetKT(T.Ip, T.Name).GetAwaiter().GetResult();
        Parameter.setParameter($"CardTerminal_{T.Name}_Password", T.Password, null, false, false);
        base.Dispose(disposing);
    }

    /// <summary>
    /// The optional ip lets a test aim the page at an address where nothing answers; the load may
    /// take up to ten seconds, and it counts as done when the loading text has left the markup.
    /// </summary>
    IRenderedComponent<DetailsCherry> Open(string ip = null)
    {
        var cut = Render<DetailsCherry>(p => p.Add(x => x.sicctTerminalname, T.Name).Add(x => x.ipAddress, ip ?? T.Ip));
        cut.WaitForAssertion(() => Assert.DoesNotContain("werden abgefragt", cut.Markup), TimeSpan.FromSeconds(10));
        // The check can pass while the renderer still ends the load; events sent before it is done
        // would hit the old handlers and be lost.
        cut.InvokeAsync(() => { }).GetAwaiter().GetResult();
        return cut;
    }

    static Task<KartenterminalAttributes> Read() => CherryKTAttributes.getDeviceInfo(T.Ip, T.Name);

    /// <summary>Clicks the button with this text on the page (dialog false) or in the dialog.</summary>
    static Task Click(IRenderedComponent<DetailsCherry> cut, string text, bool dialog = false) =>
        cut.FindAll("button").First(b => b.TextContent.Trim() == text && (b.Closest(".modal") != null) == dialog).ClickAsync(new MouseEventArgs());

    /// <summary>The input, select or textarea after the label (dt or label).</summary>
    static IElement Field(IRenderedComponent<DetailsCherry> cut, string label) =>
        cut.FindAll("dt, label").Where(l => l.TextContent.Trim() == label)
            .Select(l => l.TagName == "DT" ? l.NextElementSibling.FirstElementChild : l.NextElementSibling).First(e => e != null);

    /// <summary>
    /// Find throws if no modal body exists, so calling this also asserts that a dialog is open.
    /// </summary>
    static string Dialog(IRenderedComponent<DetailsCherry> cut) => cut.Find(".modal-body").TextContent;

    [Fact]
    public void PageShowsTheTerminalAndItsSettings()
    {
        var cut = Open();
        Assert.Equal(T.Name, Field(cut, "SICCT Gerätename").GetAttribute("value"));
        Assert.Equal(T.Ip, Field(cut, "IP-Adresse").GetAttribute("value"));
        Assert.Contains(T.Serial, cut.Markup);
        Assert.Contains(T.Iccsn, cut.Markup);
        Assert.Contains("Bitte Karte stecken<br />", cut.Markup);
        Assert.Equal(3, cut.FindAll("button").Count(b => b.TextContent == "Konfiguration leeren"));
    }

    [Fact]
    public async Task LoadErrorShowsTheErrorStateAndRetries()
    {
        // Same subnet with last part 250, where no terminal answers; the details block must stay
        // absent, and a retry ends in the same error.
        var cut = Open(T.Ip[..T.Ip.LastIndexOf('.')] + ".250");
        Assert.NotEmpty(cut.Find("p.text-danger").TextContent);
        Assert.Empty(cut.FindAll("#details"));
        await Click(cut, "Abfrage wiederholen");
        Assert.NotEmpty(cut.Find("p.text-danger").TextContent);
    }

    [Fact]
    public async Task GeneralNetworkAndAnnouncementSettingsAreSet()
    {
        var cut = Open();
        Field(cut, "Idle Bildschirmtext").Change("Willkommen in der Praxis");
        Field(cut, "Kiosk Modus").Change(true);
        // Each job takes two clicks: the page button opens its confirmation dialog and the same
        // text inside .modal runs it. Click tells the two apart by the dialog flag.
        await Click(cut, "Allgemeine Parameter setzen");
        await Click(cut, "Allgemeine Parameter setzen", true);
        Assert.Contains("Die allgemeinen Parameter wurden gesetzt.", Dialog(cut));
        Field(cut, "Gateway").Change("127.0.0.1");
        Field(cut, "DNS 1").Change("127.0.0.53");
        await Click(cut, "Netzwerkeinstellung setzen");
        await Click(cut, "Netzwerkeinstellung setzen", true);
        Assert.Contains("Die Netzwerkeinstellung wurde gesetzt.", Dialog(cut));
        Field(cut, "Announcement Intervall").Change("60");
        Field(cut, "SICCT Verbindungsabbruch Timeout").Change("45");
        await Click(cut, "Konnektorschnittstellenparameter setzen");
        await Click(cut, "Konnektorschnittstellenparameter setzen", true);
        Assert.Contains("Die Konnektorschnittstellenparameter wurden gesetzt.", Dialog(cut));

        // Read asks the terminal directly, so these checks show that all three jobs wrote their
        // values and that name and IP stayed as they were.
        var kt = await Read();
        Assert.Equal((T.Name, "Willkommen in der Praxis", true), (kt.deviceName, kt.idleScreenMessage, kt.kioskMode));
        Assert.Equal((T.Ip, "127.0.0.1", "127.0.0.53"), (kt.ipAddress, kt.gateway, kt.dns1));
        Assert.Equal((60, 45), (kt.serviceAnnouncementIntervall, kt.terminalSignOffTimeout));
    }

    [Fact]
    public async Task RemoteScreenAndNtpValuesAreSetInTheirDialogs()
    {
        var cut = Open();
        Field(cut, "Remote Pairing").Change(true);
        // This page button opens a dialog with the slot fields, which must be filled before it is
        // confirmed; slots 1 and 2 come back from the terminal as remotePin 1200.
        await Click(cut, "Remote Einstellung setzen");
        Field(cut, "Slot 1").Change("1");
        Field(cut, "Slot 2").Change("2");
        await Click(cut, "Remote Einstellung setzen", true);
        Assert.Contains("Remote Einstellung wurde gesetzt.", Dialog(cut));
        Assert.Contains("PIN-Pad", cut.Find("#details").TextContent);
        await Click(cut, "Bildschirmparameter setzen");
        Field(cut, "Helligkeit").Change("50");
        // Minutes and seconds are sent as one value, read back as screentimeout 135, that is 2 ×
        // 60 + 15.
        Field(cut, "Bildschirm-Timeout Minuten").Change("2");
        Field(cut, "Bildschirm-Timeout Sekunden").Change("15");
        Field(cut, "Tastenton").Change(false);
        Field(cut, "Verwürfelte PIN-Eingabe").Change(true);
        await Click(cut, "Bildschirmparameter setzen", true);
        Assert.Contains("Bildschirmparameter wurden gesetzt.", Dialog(cut));
        await Click(cut, "NTP-Parameter setzen");
        Field(cut, "NTP eingeschaltet").Change(true);
        // The server field has no label Field can match, so the first text input inside the dialog
        // is used.
        cut.Find(".modal input[type=text]").Change("127.0.0.123");
        await Click(cut, "NTP-Parameter setzen", true);
        Assert.Contains("NTP-Parameter wurden gesetzt.", Dialog(cut));

        var kt = await Read();
        Assert.Equal(("1200", true), (kt.remotePin, kt.remotePairing));
        Assert.Equal((50, 135, "off", "scrambled"), (kt.brightness, kt.screentimeout, kt.touchSound, kt.Pineingabe));
        Assert.Equal(("on", "127.0.0.123"), (kt.ntpActive, kt.ntpServerList));
    }

    static string PickFolder(string name, string content)
    {
        // One folder per extension, such as pick-conf for praxis.conf and pick-bin for st1506.bin.
        // The environment variable then points the page's file choice at that folder.
        string folder = Path.Combine(Setup.Home, "pick-" + Path.GetExtension(name).TrimStart('.'));
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, name), content);
        Environment.SetEnvironmentVariable("BRIRENEX_PICK", folder);
        return folder;
    }

    /// <summary>
    /// Compared whole with the stored configuration at the end, so its line breaks and order
    /// matter; its Address, AllowedIPs, DNS, Endpoint and keepalive values reappear in the
    /// read-back checks.
    /// </summary>
    const string WgConf = "[Interface]\nPrivateKey = Y2xpZW50a2V5\nAddress = 10.1.0.2/32\nDNS = 10.1.0.1\n[Peer]\nPublicKey = cGVlcnB1YmxpY2tleQ==\n"
        + "PresharedKey = cHNr\nAllowedIPs = 10.0.0.0/8\nEndpoint = 127.0.0.9:51820\nPersistentKeepalive = 15\n";

    [Fact]
    public async Task WireguardFileGoesIntoTheChosenConfigurationAndTheTunnelComesUp()
    {
        PickFolder("praxis.conf", WgConf);
        var cut = Open();
        await Click(cut, "Konfigurationsdatei einlesen");
        await Click(cut, "Konfigurationsdatei auswählen durch Anklicken...", true);
        await Click(cut, "Wireguard-Daten lesen", true);
        // Reading the file without a configuration chosen in the select shows an error, so the
        // dialog is opened again with a choice.
        Assert.NotNull(cut.Find(".modal .text-danger"));
        await Click(cut, "Konfigurationsdatei einlesen");
        // Option 2 is the second configuration, index 1 both in multiWireguardConfigs and in the
        // status list checked below.
        cut.Find(".modal select").Change("2");
        await Click(cut, "Konfigurationsdatei auswählen durch Anklicken...", true);
        await Click(cut, "Wireguard-Daten lesen", true);
        Assert.Contains("Wireguard-Daten wurden aus praxis.conf eingelesen.", Dialog(cut));
        await Click(cut, "Wireguard-Konfigurationen setzen");
        Field(cut, "Wireguard aktiv").Change(true);
        await Click(cut, "Wireguard-Konfigurationen setzen", true);
        Assert.Contains("Wireguard-Konfigurationen wurden gesetzt.", Dialog(cut));
        await Click(cut, "Wireguard-Status abfragen");

        Assert.Contains("up, vorhanden", cut.Find("#details").TextContent);
        // Only the chosen configuration's tunnel comes up; the other two stay down.
        Assert.Equal(new[] { "down", "up", "down" }, (await CherryKTAttributes.getDeviceStatus(T.Ip, 5000)).multiWireguardStatus);
        Assert.Equal(WgConf, (await Read()).multiWireguardConfigs[1].config);
    }

    [Fact]
    public async Task WireguardSingleConfigurationIsReadFromTheFileAndSet()
    {
        PickFolder("praxis.conf", WgConf);
        var cut = Open();
        // The stand-in plays a terminal with several configurations; one with a single
        // configuration reports no list, which is what the page then holds.
        var kt = (KartenterminalAttributes)typeof(DetailsCherry).GetField("kt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(cut.Instance);
        kt.multiWireguardConfigs = null;
        await Click(cut, "Konfigurationsdatei einlesen");
        // With the list set to null before the dialog opens, the page shows no configuration
        // select and sets the single Wireguard parameters instead.
        Assert.Empty(cut.FindAll(".modal select"));
        await Click(cut, "Konfigurationsdatei auswählen durch Anklicken...", true);
        await Click(cut, "Wireguard-Daten lesen", true);
        Assert.Equal("127.0.0.9:51820", Field(cut, "Peer/Server IP-Adresse").GetAttribute("value"));
        await Click(cut, "Wireguard-Parameter setzen");
        Field(cut, "Wireguard aktiv").Change(true);
        Assert.Equal("Y2xpZW50a2V5", Field(cut, "Client Private Key").GetAttribute("value"));
        await Click(cut, "Wireguard-Parameter setzen", true);
        Assert.Contains("Wireguard-Parameter wurden gesetzt.", Dialog(cut));

        var wg = await CherryKTAttributes.GetWireguardInfo(T.Ip, T.Name);
        // The status, client IP, allowed IPs, DNS and keepalive are WgConf's values, read back
        // from the terminal's single configuration.
        Assert.Equal(("up", "10.1.0.2/32", "10.0.0.0/8", "10.1.0.1", 15, 1420), (wg.status, wg.clientIp, wg.allowedIps, wg.dnsIps, wg.persistentKeepaliveInterval, wg.mtuSize));
    }

    [Fact]
    public async Task UpdateByUrlAndByPickedFileShowTheirStatus()
    {
        var cut = Open();
        // First an update by URL: the status query then reports ready together with that URL.
        await Click(cut, "Firmware-Update durchführen");
        Field(cut, "Update-URL").Change("http://127.0.0.1/st1506-4.3.0.bin");
        await Click(cut, "Update starten", true);
        Assert.Contains("Update erfolgreich initiiert.", Dialog(cut));
        await Click(cut, "Update-Status abfragen", true);
        Assert.Contains("ready: http://127.0.0.1/st1506-4.3.0.bin", Dialog(cut));

        // The second run picks a 5000-byte file instead of a URL, and the status then reports its
        // size.
        PickFolder("st1506.bin", new string('x', 5000));
        await Click(cut, "Firmware-Update durchführen");
        await Click(cut, "Datei auswählen durch Anklicken...", true);
        await Click(cut, "Update starten", true);
        Assert.Contains("Update erfolgreich importiert.", Dialog(cut));
        await Click(cut, "Update-Status abfragen", true);
        Assert.Contains("ready: file of 5000 bytes", Dialog(cut));
    }

    [Fact]
    public async Task PairingKeyAndBlockAreDeleted()
    {
        var cut = Open();
        // Both deletions act on block 1, key 1 first and then the whole block, as the messages and
        // the read-backs show.
        await Click(cut, "Schlüssel löschen");
        await Click(cut, "Löschen", true);
        Assert.Contains("Der der Schlüssel 1 im Paringblock 1 wurde gelöscht.", Dialog(cut));
        Assert.Null((await Read()).pairinginfos.pairingBlocks.pairingBlock1.key1);
        await Click(cut, "Block löschen");
        await Click(cut, "Löschen", true);
        Assert.Contains("Der Paringblock 1 wurde gelöscht.", Dialog(cut));
        Assert.False((await Read()).pairinginfos.pairingBlocks.pairingBlock1.isUsed);
        // After block 1 is gone, exactly one Block löschen button is left on the page.
        Assert.Single(cut.FindAll("button"), b => b.TextContent == "Block löschen");
    }

    [Fact]
    public async Task RebootAndFactoryResetAreConfirmedInTheDialog()
    {
        // Counted before the page opens; the reboot and the factory reset each add one, giving
        // reboots + 2.
        int reboots = Setup.Live(T).Reboots;
        var cut = Open();
        await Click(cut, "Kartenterminal neu starten");
        await Click(cut, "Neu starten", true);
        Assert.Contains("Das Kartenterminal wird neu gestartet.", Dialog(cut));
        // The brightness is set to 33 between the two jobs, so reading 80 afterwards can only come
        // from the factory reset.
        Assert.True(await CherryKTAttributes.SetScreenParameter(T.Ip, T.Name, 33, 60, "off", "scrambled"));
        await Click(cut, "Werksreset");
        await Click(cut, "Werksreset durchführen", true);
        Assert.Contains("Der Werksreset wird durchgeführt.", Dialog(cut));
        Assert.Equal(reboots + 2, Setup.Live(T).Reboots);
        Assert.Equal(80, (await Read()).brightness);
    }

    [Fact]
    public async Task PasswordIsChanged()
    {
        var cut = Open();
        await Click(cut, "Admin-Passwort neu setzen");
        // The dialog opens with the stored password already filled in.
        Assert.Equal(T.Password, Field(cut, "Admininstrationspasswort für die Remote-Schnittstelle").GetAttribute("value"));
        Field(cut, "Admininstrationspasswort für die Remote-Schnittstelle").Change("Neu-4711");
        await Click(cut, "Neues Passwort übernehmen", true);
        Assert.Contains("Das Passwort wurde neu gesetzt.", Dialog(cut));
        Assert.Equal("Neu-4711", Setup.Live(T).Password);
    }

    [Fact]
    public async Task RemoteSmcbPinIsEnteredFromTheDialog()
    {
        var cut = Open();
        // The same dialog button is used twice: first it starts the request, which asks for the
        // PIN, then it sends the PIN typed into the field.
        await Click(cut, "Remote PIN Verifikation starten");
        await Click(cut, "PIN-Verifikation starten", true);
        Assert.Contains("Geben Sie die SMC-PIN ein!", Dialog(cut));
        Field(cut, "SMC-B-Pin:").Change(StandIn.CherryTerminal.SmcbPin);
        await Click(cut, "PIN-Verifikation starten", true);
        Assert.Contains("PIN wurde an das Kartenterminal übertragen.", Dialog(cut));
        await Click(cut, "Schließen", true);
    }

    [Fact]
    public async Task RemotePairingIsConfirmedFromTheDialog()
    {
        var cut = Open();
        await Click(cut, "Remote Pairing starten");
        await Click(cut, "Pairing starten", true);
        Assert.Contains("Pairing wurde bestätigt. => accepted", Dialog(cut));
        // Without further input the pairing is accepted, and its new key appears as key3 in block
        // 1.
        Assert.NotNull((await Read()).pairinginfos.pairingBlocks.pairingBlock1.key3);
    }

    [Fact]
    public async Task PingShowsItsResult()
    {
        var cut = Open();
        Field(cut, "Ping an IP-Adresse").Change(T.Ip);
        await Click(cut, "Ping");
        Assert.Contains($"{T.Ip}: reply", cut.Find("#details").TextContent);
    }

    [Fact]
    public async Task ScriptIsGeneratedFromTheTerminal()
    {
        var cut = Open();
        await Click(cut, "Skript generieren");
        // Navigates to the Skript page and leaves the generated script in the static
        // BricksOperation._myScript, which the ORGA page tests also fill.
        Assert.EndsWith("/Skript", Services.GetRequiredService<NavigationManager>().Uri);
        Assert.NotEmpty(BricksOperation._myScript);
    }

    [Fact]
    public async Task CheckCardShowsTheStatusOfTheGsmcKt()
    {
        // Parameter is a static store, so the address is set here instead of relying on another
        // test class having set it.
        Parameter.setParameter("CheckCardAddress", Setup.Services + "/KMS/Checkcard");
        var cut = Open();
        await Click(cut, "Kartenstatus und Zertifikate abfragen");
        Assert.Contains(T.Iccsn, Dialog(cut));
        Assert.Contains("aktiv", Dialog(cut));
    }
}
