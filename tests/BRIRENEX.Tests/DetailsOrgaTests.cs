/*
 * Renders DetailsOrga with bUnit against the ORGA terminal from Setup, through a BunitContext the
 * class owns and disposes. Field finds controls after the text of a dt or div, Tip clicks the
 * button of the tooltip with matching text, Confirm presses the modal's danger button, and Apply
 * joins Tip, Confirm and a check of the modal text. Results are checked on the terminal's own
 * state, mostly its Props and Blocks read through Live. Several tests put back what they changed
 * there once their checks are done.
 */
using System.Text.Json.Nodes;
using AngleSharp.Dom;
using BRIRENEX.APP.Data;
using BRIRENEX.APP.Services;
using BRIRENEX.GO.Components.Pages;
using Bunit;
using Microsoft.AspNetCore.Components;
using Xunit;

namespace BRIRENEX.Tests;

/// <summary>
/// The ORGA detail page against the stand-in terminal: load, one dialog of each family changes the
/// terminal (read back from the stand-in's state), the remote PIN and pairing flows, and a
/// terminal that doesn't answer.
/// </summary>
public class DetailsOrgaTests : IDisposable
{
    /// <summary>
    /// The context is held rather than inherited, so Dispose only disposes it; nothing is reset on
    /// the terminal between tests.
    /// </summary>
    readonly BunitContext ctx = new();
    readonly StandIn.Terminal t = Setup.Orga;
    /// <summary>
    /// Each access calls OrgaState.Of again, so a test always reads the current values.
    /// </summary>
    StandIn.OrgaState Live => StandIn.OrgaState.Of(Setup.Live(t));
    /// <summary>
    /// Values are JsonNode, so tests cast them, as in (int)Prop(...), which throws if the node
    /// holds another type.
    /// </summary>
    JsonNode Prop(string name) => Live.Props[name];
    IRenderedComponent<DetailsOrga> cut;

    public DetailsOrgaTests()
    {
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // Stores this terminal's login parameters;
        // FailedWireguardQueryShowsTheErrorAndKeepsTheLoadedState calls it again to undo its wrong
        // password.
        OrgaTests.Credentials(t);
    }

    public void Dispose() => ctx.Dispose();

    void Open(string ip = null)
    {
        cut = ctx.Render<DetailsOrga>(p => p.Add(x => x.sicctTerminalname, t.Name).Add(x => x.ipAddress, ip ?? t.Ip));
        // If the loading text is still there after ten seconds, WaitForState throws and the test
        // fails here.
        cut.WaitForState(() => !cut.Markup.Contains("werden abgefragt"), TimeSpan.FromSeconds(10));
        // The check can pass while the renderer still ends the load; events sent before it is done
        // would hit the old handlers and be lost.
        cut.InvokeAsync(() => { }).GetAwaiter().GetResult();
    }

    /// <summary>
    /// Takes the first dt or div whose whole trimmed text equals the label, then the first input,
    /// select or textarea inside the element after it; a div holding both label and control doesn't
    /// match, because its text is longer.
    /// </summary>
    IElement Field(string label) => cut.FindAll("dt, div").First(e => e.TextContent.Trim() == label).NextElementSibling.QuerySelector("input, select, textarea");
    /// <summary>
    /// Sends a change event with the raw value, so switches get a bool and number fields a string.
    /// </summary>
    Task Set(string label, object value) => Field(label).ChangeAsync(new ChangeEventArgs { Value = value });
    /// <summary>
    /// The tooltip text must match exactly, and First throws when none does.
    /// </summary>
    Task Tip(string tip) => cut.FindAll(".tooltip-container").First(d => d.QuerySelector(".tooltip-text").TextContent == tip).QuerySelector("button").ClickAsync(new());
    Task Button(string text) => cut.FindAll("button").First(b => b.TextContent.Trim() == text).ClickAsync(new());
    /// <summary>
    /// Every dialog confirmed this way needs a btn-outline-danger button in its body; Find throws
    /// when there is none.
    /// </summary>
    Task Confirm() => cut.Find(".modal-body .btn-outline-danger").ClickAsync(new());
    string Modal => cut.Find(".modal-body").TextContent;

    async Task Apply(string tip, string done)
    {
        await Tip(tip);
        await Confirm();
        Assert.Contains(done, Modal);
    }

    [Fact]
    public async Task LoadsTheTerminalAndReloads()
    {
        Open();
        Assert.Equal(t.Name, Field("SICCT Gerätename").GetAttribute("value"));
        Assert.Equal("0.0.0.0", Field("Announcement Unicast IP-Adresse").GetAttribute("value"));
        Assert.Contains(Live.SmcbIccsn, cut.Markup);
        // DeepClone gives a copy detached from Props, so the old value can be put back at the end.
        var idle = Live.Props["gui_idleMessage"].DeepClone();
        Live.Props["gui_idleMessage"] = "Neu geladen";
        await Button("Abfrage wiederholen");
        // The reload finishes asynchronously, so the new idle text is waited for instead of read
        // at once.
        cut.WaitForAssertion(() => Assert.Contains("Neu geladen", cut.Find(".ORGA-screen").TextContent));
        Live.Props["gui_idleMessage"] = idle;
    }

    [Fact]
    public void TerminalThatDoesNotAnswerShowsTheError()
    {
        Open(Setup.Subnet.Replace(".0/24", ".250"));
        Assert.Contains("Abfrage wiederholen", cut.Find("p.text-danger").ParentElement.TextContent);
        Assert.NotEmpty(cut.Find("p.text-danger").TextContent);
    }

    [Fact]
    public async Task SettingsDialogsWriteTheirGroup()
    {
        Open();
        await Set("Idle Bildschirmtext", "Empfang 2");
        await Set("Kiosk Modus", true);
        await Apply("Allgemeine Parameter setzen", "Die allgemeinen Parameter wurden gesetzt.");
        // The terminal name stays the fixture's, which shows that the general group wrote only its
        // own values.
        Assert.Equal(("Empfang 2", true, t.Name), ((string)Prop("gui_idleMessage"), (bool)Prop("gui_kioskModeEnabled"), (string)Prop("sys_terminalName")));

        // The labels include the allowed range, so Field must be given the full text with the
        // range.
        await Set("Block Read Timeout (5-60)", "20");
        await Apply("Eingegebene SICCT-Parameter setzen", "Die SICCT Parameter wurden gesetzt.");
        Assert.Equal(20, (int)Prop("sicct_blockReadTimeoutSec"));

        await Set("Keep Alive Intervall (1-10)", "7");
        await Set("Announcement Unicast IP-Adresse", "127.0.0.9");
        await Apply("Eingegebene Konnektor-Interface-Parameter setzen", "Die Konnektor Interface Parameter wurden gesetzt.");
        Assert.Equal((7, "127.0.0.9"), ((int)Prop("sicct_keepAliveIntervalSec"), (string)Prop("sicct_ipAddrUnicast")));

        await Set("Lautstärke", "70");
        await Apply("Eingegebene akustischen Parameter setzen", "Tonparameter wurden gesetzt.");
        Assert.Equal(70, (int)Prop("sound_volume"));

        await Set("NTP Server IP Adresse", "127.0.0.123");
        await Set("NTP Zeitzone", "Europe/Vienna");
        await Apply("Eingegebene NTP-Parameter setzen", "Die NTP Parameter wurden gesetzt.");
        Assert.Equal(("127.0.0.123", "Europe/Vienna"), ((string)Prop("sys_ntp_serverIpAddr"), (string)Prop("sys_locale_timeZone")));
    }

    [Fact]
    public async Task NetworkDialogSwitchesBetweenDhcpAndStatic()
    {
        Open();
        // The mode select is found by its class because no label precedes it that Field could
        // match; Dhcp and StaticIp are the values sent.
        await cut.Find(".networkMode").ChangeAsync(new ChangeEventArgs { Value = "Dhcp" });
        await Apply("Eingegebene Netzwerkparameter setzen", "Die Netzwerkeinstellung wurde gesetzt.");
        Assert.True((bool)Prop("net_lan_dhcpEnabled"));

        await cut.Find(".networkMode").ChangeAsync(new ChangeEventArgs { Value = "StaticIp" });
        await Set("Gateway", "127.0.0.254");
        await Apply("Eingegebene Netzwerkparameter setzen", "Die Netzwerkeinstellung wurde gesetzt.");
        // Back in static mode the IP is still the fixture's and only the gateway has changed.
        Assert.Equal((false, t.Ip, "127.0.0.254"), ((bool)Prop("net_lan_dhcpEnabled"), (string)Prop("net_lan_ipAddr"), (string)Prop("net_lan_gatewayIpAddr")));
    }

    [Fact]
    public async Task RemoteSwitchesAreWritten()
    {
        Open();
        await Set("Remote SMC-B PIN eingeschaltet", false);
        await Set("Remote Pairing eingeschaltet", false);
        // With both switches off, the page reports that pairing was switched off.
        await Apply("Eingegebene Remote Parameter setzen", "Remote Pairing wurde ausgeschaltet.");
        Assert.Equal((false, false), ((bool)Prop("rmi_smcb_pinEnabled"), (bool)Prop("rmi_pairingEHealthTerminal_enabled")));
        // Both switches go back on directly in the terminal state, without the page.
        Live.Props["rmi_smcb_pinEnabled"] = true;
        Live.Props["rmi_pairingEHealthTerminal_enabled"] = true;
    }

    [Fact]
    public async Task WireguardConfigurationIsReadFromTheFileAndSet()
    {
        var dir = Directory.CreateDirectory(Path.Combine(Setup.Home, "wireguard")).FullName;
        // The whole file text is compared with the stored configuration below, so the terminal
        // receives the file as it is; the status query later shows only its Address and Endpoint
        // lines.
        File.WriteAllText(Path.Combine(dir, "praxis.conf"), "[Interface]\nAddress = 10.8.0.2/32\nPrivateKey = abc+/=\n[Peer]\nEndpoint = 127.0.0.1:51820\n");
        Environment.SetEnvironmentVariable("BRIRENEX_PICK", dir);
        Open();
        await Tip("Wireguard-Konfiguration über Konfigurationsdatei einlesen");
        await Button("Konfigurationsdatei auswählen durch Anklicken...");
        await Button("Wireguard-Daten lesen");
        Assert.Contains("aus praxis.conf eingelesen", Modal);
        // The enable checkbox is found by its wgStatus class and gets a bool.
        await cut.Find(".wgStatus").ChangeAsync(new ChangeEventArgs { Value = true });
        await Apply("Eingegebene Wireguard-Parameter setzen", "Wireguard-Parameter wurden gesetzt.");
        Assert.Equal((true, File.ReadAllText(Path.Combine(dir, "praxis.conf"))), ((bool)Prop("net_vpn_client_enabled"), (string)Prop("net_vpn_client_configuration")));
        await Tip("Wireguard-Status auslesen und zeigen");
        Assert.Equal("Address = 10.8.0.2/32, Endpoint = 127.0.0.1:51820", cut.Find("pre").TextContent);
        Live.Props["net_vpn_client_enabled"] = false;
    }

    [Fact]
    public async Task FailedWireguardQueryShowsTheErrorAndKeepsTheLoadedState()
    {
        // Enabled before Open, so the loaded page shows the box checked, and the failed query must
        // leave it that way.
        Live.Props["net_vpn_client_enabled"] = true;
        Open();
        // The wrong password is stored only after the load, so only the status query fails; the
        // right login is stored again at once, before the checks.
        BRIRENEX.APP.Data.Parameter.setParameter($"CardTerminal_{t.Name}_Password", "falsch", null, false, false);
        await Tip("Wireguard-Status auslesen und zeigen");
        OrgaTests.Credentials(t);
        Assert.Contains("AUTHENTICATION_FAILED", Modal);
        Assert.True(cut.Find(".wgStatus").HasAttribute("checked"));
        Live.Props["net_vpn_client_enabled"] = false;
    }

    [Fact]
    public async Task FilesThatCantBeReadShowTheError()
    {
        var dir = Directory.CreateDirectory(Path.Combine(Setup.Home, "weg")).FullName;
        Environment.SetEnvironmentVariable("BRIRENEX_PICK", dir);
        Open();
        // The file exists when it is picked and is deleted before it is read, so reading fails;
        // the modal must name the file and not report it as read in.
        File.WriteAllText(Path.Combine(dir, "weg.conf"), "[Interface]\n");
        await Tip("Wireguard-Konfiguration über Konfigurationsdatei einlesen");
        await Button("Konfigurationsdatei auswählen durch Anklicken...");
        File.Delete(Path.Combine(dir, "weg.conf"));
        await Button("Wireguard-Daten lesen");
        Assert.Contains("weg.conf", Modal);
        Assert.DoesNotContain("eingelesen", Modal);

        // Same for the firmware path: a 10-byte file is picked and then removed before Update
        // Download.
        File.WriteAllBytes(Path.Combine(dir, "weg.dfu"), new byte[10]);
        await Tip("Firmware-Update durchführen");
        await Button("Datei auswählen durch Anklicken...");
        File.Delete(Path.Combine(dir, "weg.dfu"));
        await Button("Update Download");
        Assert.Contains("weg.dfu", Modal);
    }

    [Fact]
    public async Task PairingKeyAndAllBlocksAreDeleted()
    {
        // The deletions below change the live blocks, so a deep copy is kept and put back at the
        // end.
        var saved = Live.Blocks.DeepClone().AsArray();
        Open();
        await Tip("Schlüssel 2 in Block 1 löschen");
        await Confirm();
        Assert.Contains("Schlüssel 2 im Paringblock 1 wurde gelöscht", Modal);
        // One key left after deleting key 2 means block 1 held two public keys before.
        Assert.Single(Live.Blocks[0]["publicKeys"].AsArray());
        await Tip("Alle Schlüssel löschen");
        await Confirm();
        Assert.Contains("Alle Pairingschlüssel und -blöcke wurden gelöscht.", Modal);
        Assert.Empty(Live.Blocks);
        Live.Blocks = saved;
    }

    [Fact]
    public async Task RebootAndPasswordChangeReachTheTerminal()
    {
        Open();
        // Counted after Open, so only the reboot below adds to it.
        int reboots = Setup.Live(t).Reboots;
        await Tip("Kartenterminal neu starten");
        await Confirm();
        Assert.Contains("Das Kartenterminal wird neu gestartet.", Modal);
        Assert.Equal(reboots + 1, Setup.Live(t).Reboots);

        await Tip("Admin-Passwort neu setzen");
        await cut.Find(".modal-body input").ChangeAsync(new ChangeEventArgs { Value = "Neu-9876" });
        await Confirm();
        Assert.Contains("Das Passwort wurde neu gesetzt.", Modal);
        Assert.Equal(("Neu-9876", "Neu-9876"), (Setup.Live(t).Password, BRIRENEX.APP.Data.Parameter.getParameter($"CardTerminal_{t.Name}_Password")));
        // Sets the password to 12345678 directly through OrgaKTAttributes, so later tests find the
        // terminal with a known password.
        Assert.True(await OrgaKTAttributes.SetPassword(t.Ip, t.Name, "12345678"));
    }

    [Fact]
    public async Task FirmwareIsImportedThenInstalledOrAborted()
    {
        var dir = Directory.CreateDirectory(Path.Combine(Setup.Home, "firmware")).FullName;
        File.WriteAllBytes(Path.Combine(dir, "orga.dfu"), new byte[8192]);
        Environment.SetEnvironmentVariable("BRIRENEX_PICK", dir);
        Open();
        int reboots = Setup.Live(t).Reboots;
        // Each round imports the same 8192-byte file; installing adds one reboot and aborting
        // none, so the count rises by one in total.
        foreach (var (choice, done) in new[] { ("Update durchführen", "Update erfolgreich initiiert."), ("Update abbrechen", "Update abgebrochen.") })
        {
            await Tip("Firmware-Update durchführen");
            await Button("Datei auswählen durch Anklicken...");
            await Button("Update Download");
            Assert.Contains("(8192 Bytes)", Modal);
            await Button(choice);
            Assert.Contains(done, Modal);
        }
        Assert.Equal(reboots + 1, Setup.Live(t).Reboots);
    }

    [Fact]
    public async Task RemotePinIsVerifiedWithTheEnteredPin()
    {
        Open();
        await Tip("Remote PIN Verifikation starten");
        // The PIN is taken from the terminal's own state, and the result is awaited for up to ten
        // seconds because verification ends asynchronously.
        await Set("SMC-B-Pin:", Live.SmcbPin);
        await Button("PIN-Verifikation starten");
        cut.WaitForAssertion(() => Assert.Contains("Die PIN wurde vom Kartenterminal verifiziert.", Modal), TimeSpan.FromSeconds(10));
        Assert.True(Live.PinVerified);
    }

    [Fact]
    public async Task RemotePairingIsConfirmed()
    {
        var saved = Live.Blocks.DeepClone().AsArray();
        Open();
        await Tip("Remote Pairing starten");
        await Button("Pairing starten");
        cut.WaitForAssertion(() => Assert.Contains("Pairing wurde bestätigt.", Modal), TimeSpan.FromSeconds(10));
        // An accepted pairing adds exactly one block; the saved copy is put back afterwards.
        Assert.Equal(saved.Count + 1, Live.Blocks.Count);
        Live.Blocks = saved;
    }

    [Fact]
    public async Task ScriptIsGeneratedFromTheTerminal()
    {
        Open();
        await Button("Skript generieren");
        // Compared without regard to case, unlike the Cherry test, which expects /Skript exactly.
        Assert.EndsWith("/skript", ctx.Services.GetRequiredService<NavigationManager>().Uri, StringComparison.OrdinalIgnoreCase);
        Assert.NotEmpty(BricksOperation._myScript);
    }

    [Fact]
    public async Task CheckCardShowsTheStatusOfTheGsmcKt()
    {
        // The store is static, so the address is set here instead of relying on CardCheckTests
        // having run first.
        BRIRENEX.APP.Data.Parameter.setParameter("CheckCardAddressOrga", Setup.Services + "/cms/card/check");
        Open();
        await Tip("Kartenstatus und Zertifikate abfragen");
        Assert.Contains(t.Iccsn, Modal);
        Assert.Contains("aktiv", Modal);
    }
}
