/*
 * Drives the Skript page through bUnit the way a user does, by clicking, filtering and editing
 * bricks. It then checks both the rendered lists (#standardscript, #myscript) and the static state
 * in BricksOperation and KonfigurationOperation. Because that state is static and survives between
 * tests, the context runs Clean on construction and again on dispose. ScriptPage supplies the
 * shared pieces: Steps, from the ScriptRequest properties, is the full set of standard brick ids,
 * and Fetch, Button and Ids wrap the page's selectors. The later tests call BricksOperation
 * directly (getScriptFromKT with the Cherry or Orga attribute sets, adjustStandardScript,
 * storeScript, equalToStoredScript) and check the resulting lists.
 */
using System.Text.Json;
using AngleSharp.Dom;
using Bunit;
using BRIRENEX.APP.Data;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Services;
using BRIRENEX.GO.Components.Pages;
using Xunit;
using static BRIRENEX.Tests.ScriptPage;

namespace BRIRENEX.Tests;

/// <summary>
/// The Skript page as a user runs it. Each test starts and ends with no script (in memory or
/// stored), the full standard bricks, no reports and no export files.
/// </summary>
public class SkriptTests : BunitContext
{
    public SkriptTests()
    {
        // Loose mode makes JS interop calls the page issues without a planned result return
        // defaults instead of failing the render.
        JSInterop.Mode = JSRuntimeMode.Loose;
        // Clean must run before any Render, because a stored script file left on disk is loaded
        // when the page starts.
        Clean();
    }

    protected override void Dispose(bool disposing)
    {
        // Cleaning again on dispose removes the script file, export files and reports this test
        // wrote, so later test classes do not pick them up.
        Clean();
        base.Dispose(disposing);
    }

    [Fact]
    public void StandardBricksAreOnePerStepUnderItsLabelAndTheQuickFilterNarrowsThem()
    {
        var cut = Render<Skript>();

        // Both sides are sorted so only the set of ids counts, not the order the page shows them
        // in: every ScriptRequest property appears exactly once as a standard brick.
        Assert.Equal(Steps.OrderBy(s => s), Ids(cut, "standardscript").OrderBy(s => s));
        foreach (var b in BricksOperation._standardScript)
        {
            // Each standard brick fills only its own step, and its description is the display name
            // of the matching ScriptRequest property.
            Assert.Equal(new[] { b.brickId }, SetSteps(b));
            Assert.Equal(AttributeGetter.DisplayName<ScriptRequest>(b.brickId), b.brickDescription);
        }
        // The h6 of a brick shows that description, so DHCPEnabled is labelled by its display name
        // rather than its id.
        Assert.Equal("Netzwerk-Modus", cut.Find("#standardscript [brickid=DHCPEnabled] h6").TextContent);

        cut.Find("input[placeholder='Schnellfilter...']").Input("pinpad");
        Assert.Equal(new[] { "DeletePinpadPairing", "GetPinpadInformation", "SetPinpadConfiguration" }, Ids(cut, "standardscript").OrderBy(s => s));
    }

    [Fact]
    public void VendorSwitchesHideTheOtherVendorsBricksButNeverBoth()
    {
        var cut = Render<Skript>();
        // The switch is looked up afresh on each call, so it always reads the element from the
        // latest render.
        IElement Switch(string vendor) => cut.FindAll("td .form-switch").First(d => d.TextContent.Contains(vendor)).QuerySelector("input");
        // A browser sends click (the handler sees the old value) and then change.
        void Uncheck(string vendor) { Switch(vendor).Click(); Switch(vendor).Change(false); }

        Uncheck("CHRY");
        // With CHRY off, 26 standard bricks remain: SetPinEntry is hidden, SetSoundSettings stays.
        Assert.Equal(26, Ids(cut, "standardscript").Length);
        Assert.DoesNotContain("SetPinEntry", Ids(cut, "standardscript"));
        Assert.Contains("SetSoundSettings", Ids(cut, "standardscript"));

        Uncheck("ORGA");
        // Turning ORGA off as well turns CHRY back on, so the two vendors are never both hidden.
        Assert.True(Switch("CHRY").HasAttribute("checked"));
        // With only ORGA hidden, 37 bricks remain, and ORGA bricks such as SetSoundSettings and
        // DHCPEnabled are gone.
        Assert.Equal(37, Ids(cut, "standardscript").Length);
        Assert.DoesNotContain("SetSoundSettings", Ids(cut, "standardscript"));
        Assert.DoesNotContain("DHCPEnabled", Ids(cut, "standardscript"));
    }

    [Fact]
    public void BricksAreFetchedMovedCopiedAndDeleted()
    {
        var cut = Render<Skript>();
        Fetch(cut, "MakeReboot");
        Fetch(cut, "DelayInSec");
        // TriggerPing is fetched while the quick filter is active, to show that fetching works on
        // a filtered list.
        cut.Find("input[placeholder='Schnellfilter...']").Input("ping an");
        Fetch(cut, "TriggerPing");
        // The filter is cleared so both lists are counted in full.
        cut.Find("input[placeholder='Schnellfilter...']").Input("");
        Assert.Equal(new[] { "MakeReboot", "DelayInSec", "TriggerPing" }, Ids(cut, "myscript"));
        // Fetching moves a brick out of the standard list, so three fewer remain there.
        Assert.Equal(Steps.Length - 3, Ids(cut, "standardscript").Length);

        // Trace: [MakeReboot, DelayInSec, TriggerPing]; TriggerPing up gives [MakeReboot,
        // TriggerPing, DelayInSec]; MakeReboot down gives [TriggerPing, MakeReboot, DelayInSec].
        cut.Find("#myscript [brickid=TriggerPing] .brickup").Click();
        cut.Find("#myscript [brickid=MakeReboot] .brickdown").Click();
        Assert.Equal(new[] { "TriggerPing", "MakeReboot", "DelayInSec" }, Ids(cut, "myscript"));
        // The first brick has no up button and the last has no down button.
        Assert.Empty(cut.FindAll("#myscript .brick")[0].QuerySelectorAll(".brickup"));
        Assert.Empty(cut.FindAll("#myscript .brick")[2].QuerySelectorAll(".brickdown"));

        cut.Find("#myscript [brickid=DelayInSec] .brickcopy").Click();
        Assert.Equal(new[] { "TriggerPing", "MakeReboot", "DelayInSec", "DelayInSec" }, Ids(cut, "myscript"));
        // After the copy, brickOrder is still numbered 1 to 4 without gaps.
        Assert.Equal(new[] { 1, 2, 3, 4 }, BricksOperation._myScript.Select(b => b.brickOrder));
        cut.FindAll("#myscript [brickid=DelayInSec] input")[1].Change("45");
        // Changing the second copy to 45 leaves the first at its 30, so the copies have separate
        // content.
        Assert.Equal(new int?[] { 30, 45 }, BricksOperation._myScript.Skip(2).Select(b => b.brickContent.DelayInSec));

        // Deleting the first DelayInSec keeps the copy holding 45.
        cut.FindAll("#myscript [brickid=DelayInSec] .brickdelete")[0].Click();
        cut.Find("#myscript [brickid=TriggerPing] .brickdelete").Click();
        Assert.Equal(new[] { "MakeReboot", "DelayInSec" }, Ids(cut, "myscript"));
        Assert.Equal(45, BricksOperation._myScript[1].brickContent.DelayInSec);
        // A deleted brick goes back to the standard list, but DelayInSec stays out because a copy
        // of it is still in the script.
        Assert.Contains("TriggerPing", Ids(cut, "standardscript"));
        Assert.DoesNotContain("DelayInSec", Ids(cut, "standardscript"));
    }

    [Fact]
    public void ScriptIsStoredLoadedAtStartAndMarkedStoredUntilChanged()
    {
        var cut = Render<Skript>();
        Fetch(cut, "SetEnvironment");
        Fetch(cut, "MakeReboot");
        Button(cut, "Speichern").Click();
        // After saving, the Speichern button is no longer rendered, and the script matches the
        // stored one.
        Assert.DoesNotContain(cut.FindAll("button"), b => b.TextContent.Contains("Speichern"));
        Assert.True(BricksOperation.equalToStoredScript(BricksOperation._myScript));

        cut.Find("#myscript [brickid=SetEnvironment] select").Change("TU");
        // Button is called without Click: First throws if no button matches, so this asserts that
        // the edit brought Speichern back.
        Button(cut, "Speichern");

        // Emptying the in-memory script makes the fresh render load the stored file, so the
        // unsaved change to TU is lost and PU remains.
        BricksOperation._myScript = new List<Brick>();
        var again = Render<Skript>();
        Assert.Equal(new[] { "SetEnvironment", "MakeReboot" }, Ids(again, "myscript"));
        Assert.Equal("PU", BricksOperation._myScript[0].brickContent.SetEnvironment.environment);
        Assert.DoesNotContain(again.FindAll("button"), b => b.TextContent.Contains("Speichern"));
        // Loading at start also removes the two loaded bricks from the standard list.
        Assert.Equal(Steps.Length - 2, BricksOperation._standardScript.Count);
    }

    [Fact]
    public void DeleteDialogRemovesScriptStoredFileAndReports()
    {
        KonfigurationOperation._reports.Add(new KonfigurationReport());
        KonfigurationOperation._konfiguration.LastExecution = new DateTime(2025, 3, 4, 5, 6, 7);
        var cut = Render<Skript>();
        // LastExecution is shown as 04.03.2025 05:06:07, day first with the full time.
        Assert.Contains("04.03.2025 05:06:07", cut.Markup);
        Fetch(cut, "MakeReboot");
        Button(cut, "Speichern").Click();

        Button(cut, "Löschen").Click();
        Assert.Contains("Wollen Sie das Skript und alle Reports löschen?", cut.Find(".modal.show").TextContent);
        // The confirm button's text is matched as it is rendered, including its spelling.
        Button(cut, "Sktipt löschen").Click();

        Assert.Empty(BricksOperation._myScript);
        Assert.Empty(KonfigurationOperation._reports);
        Assert.Null(KonfigurationOperation._konfiguration.LastExecution);
        // Deleting removes the stored script file as well as the in-memory script, the reports and
        // LastExecution.
        Assert.False(File.Exists(Path.Combine(environment.getStdDirectory(), "BRIRENEX.GO.script.json")));
        Assert.Equal(Steps.Length, Ids(cut, "standardscript").Length);
        Assert.Empty(cut.FindAll(".modal.show"));
    }

    [Fact]
    public void ExportedScriptIsImportedThroughThePickerAsTheSameBricks()
    {
        var cut = Render<Skript>();
        Fetch(cut, "SetDisplaySettings");
        Fetch(cut, "SetUserAndPassword");
        Fetch(cut, "DelayInSec");
        cut.Find("#myscript [brickid=DelayInSec] input").Change("12");
        // The script is serialized before export so it can be compared after the round trip,
        // including the DelayInSec value of 12.
        string exported = JsonSerializer.Serialize(BricksOperation._myScript, BricksOperation._jsonOptions);
        Button(cut, "Exportieren").Click();
        // Exactly one export file must exist; Clean removed any earlier ones.
        var file = Assert.Single(Directory.GetFiles(environment.getStdDirectory(), "Konfigurationsskript-*.json"));

        Button(cut, "Löschen").Click();
        Button(cut, "Sktipt löschen").Click();
        // BRIRENEX_PICK points the picker at the export directory; the finally block resets it so
        // no other test sees it.
        Environment.SetEnvironmentVariable("BRIRENEX_PICK", environment.getStdDirectory());
        try
        {
            Button(cut, "Importieren").Click();
            Button(cut, "Datei auswählen").Click();
            // The picker lists the exported file by name on a button whose text contains the
            // export prefix.
            Assert.Contains(Path.GetFileName(file), Button(cut, "Konfigurationsskript-").TextContent);
            Button(cut, "Skript importieren").Click();
        }
        finally { Environment.SetEnvironmentVariable("BRIRENEX_PICK", null); }

        // Equal JSON means the import restored the same bricks in the same order with the same
        // content and brickOrder.
        Assert.Equal(exported, JsonSerializer.Serialize(BricksOperation._myScript, BricksOperation._jsonOptions));
        Assert.Equal(new[] { "SetDisplaySettings", "SetUserAndPassword", "DelayInSec" }, Ids(cut, "myscript"));
        Assert.Equal(Steps.Length - 3, Ids(cut, "standardscript").Length);
        Assert.Empty(cut.FindAll(".modal.show"));
    }

    [Fact]
    public void StatusDialogTellsReadyRunningAndLastRun()
    {
        var cut = Render<Skript>();
        Fetch(cut, "MakeReboot");
        // The dialog is reopened on each call, so the text reflects the state at that moment.
        string Status() { Button(cut, "Status").Click(); return cut.Find(".modal.show .modal-body div").TextContent.Trim(); }

        Assert.Equal("Skript ist zur Ausführung bereit.", Status());
        KonfigurationOperation._konfiguration.LastExecution = new DateTime(2025, 1, 2, 13, 14, 15);
        // The last run is shown by time only, without the date.
        Assert.Equal("Skript wurde zuletzt um 13:14:15 Uhr ausgeführt.", Status());
        KonfigurationOperation._konfiguration.InExecution = true;
        // InExecution takes precedence over a set LastExecution.
        Assert.Equal("Skript wird gerade ausgeführt.", Status());
        Assert.Equal("Skript-Ausführungsstatus", cut.Find(".modal.show .modal-title").TextContent);
    }

    [Fact]
    public void UpdateConditionOffersTheFirmwareVersionsOfTheTerminalsFound()
    {
        // The current terminal list is saved so the finally block can restore it for other tests.
        var found = Boarding.getCardTerminalList().ToList();
        Boarding.sortCardTerminalList(new List<CardterminalBCResponse>
        {
            new() { sicctTerminalname = "A", version = "4.9.1:HW-A" },
            new() { sicctTerminalname = "B", version = "4.9.1:HW-B" },
            new() { sicctTerminalname = "C", version = "2.1.0:B1" },
            new() { sicctTerminalname = "D" },
        });
        try
        {
            var cut = Render<Skript>();
            Fetch(cut, "InitiateUpdate");
            var options = cut.FindAll("#myscript [brickid=InitiateUpdate] select option").Select(o => o.TextContent);
            // Options take the version part before the colon, once per distinct value: A and B
            // both give 4.9.1, C gives 2.1.0, D has no version and adds nothing; the list starts
            // with "Alle Versionen".
            Assert.Equal(new[] { "Alle Versionen", "4.9.1", "2.1.0" }, options);

            cut.Find("#myscript [brickid=InitiateUpdate] select").Change("2.1.0");
            Assert.Equal("2.1.0", BricksOperation._myScript[0].brickContent.InitiateUpdate.condition);
        }
        finally { Boarding.sortCardTerminalList(found); }
    }

    /// <summary>
    /// A fixed Cherry attribute set that the tests below map to twelve bricks.
    /// </summary>
    public static KartenterminalAttributes Cherry() => new()
    {
        environment = "RU", ntpActive = "on", ntpServerList = "ntp.example", ntpMaxPollInterval = 12, idleScreenMessage = "Praxis",
        terminalSignOffTimeout = 300, kioskMode = true, activeInterface = "usbRndis", useDhcp = false, networkMode = "StaticIp",
        screentimeout = 125, brightness = 80, touchSound = "off", Pineingabe = "scrambled", remotePin = "2100", remotePairing = true,
        serviceAnnouncementActive = true, serviceAnnouncementIntervall = 7, serviceAnnouncementIpAddress = "10.0.0.5",
        serviceAnnouncementPort = 4750, serviceAnnouncementUnicast = true,
    };

    /// <summary>
    /// A fixed Orga property list that maps to nine bricks.
    /// </summary>
    public static OrgaCTAPIDevicePropertyList Orga() => new()
    {
        sicct_tls_caList = "tu", sys_ntp_enabled = false, sys_ntp_serverIpAddr = "10.0.0.1", gui_idleMessage = "Empfang",
        net_lan_dhcpEnabled = false, sound_keyClickEnabled = true, sound_pinNoiseVolume = 30, sound_volume = 60,
        rmi_smcb_pinEnabled = true, sicct_announcementIntervalSec = 300, sicct_ipAddrUnicast = "0.0.0.0", sicct_udpPort = 4742,
        net_vpn_client_name = "wireguard", net_vpn_client_enabled = true,
    };

    [Fact]
    public async Task ScriptFromACherryTerminalShowsOnTheSkriptPage()
    {
        // getScriptFromKT fills _myScript, and the page shows that script when it renders.
        await BricksOperation.getScriptFromKT(Cherry());
        var cut = Render<Skript>();

        Assert.Equal(new[] { "SetDisplaySettings", "SetEnvironment", "SetIdle", "SetKioskMode", "SetNetworkConfiguration", "SetNtpConfiguration",
            "SetPinEntry", "SetRemoteParameter", "SetRemotePin", "SetServiceAnnouncement", "SetTerminalSignOff", "SwitchWireguard" },
            Ids(cut, "myscript").OrderBy(s => s));
        Assert.All(BricksOperation._myScript, b => Assert.Equal(new[] { b.brickId }, SetSteps(b)));
        // The remote PIN "2100" is shown as four selects holding 2, 1, 0 and 0.
        Assert.Equal(new[] { "2", "1", "0", "0" }, cut.FindAll("#myscript [brickid=SetRemotePin] option[selected]").Select(o => o.GetAttribute("value")));
        Assert.Equal(new[] { "2", "5" }, cut.FindAll("#myscript [brickid=SetDisplaySettings] input[type=number]").Select(i => i.GetAttribute("value")));
        var s = BricksOperation._myScript.ToDictionary(b => b.brickId, b => b.brickContent);
        Assert.Equal((6, 12), (s["SetNtpConfiguration"].SetNtpConfiguration.minPollInterval, s["SetNtpConfiguration"].SetNtpConfiguration.maxPollInterval));
        Assert.True(s["SetRemoteParameter"].SetRemoteParameter.remotePin);
        // Boolean attributes become "on"/"off" strings: both active and unicast are true here and
        // become "on".
        Assert.Equal(("on", 7, "on", "10.0.0.5", 4750), (s["SetServiceAnnouncement"].SetServiceAnnouncement.active, s["SetServiceAnnouncement"].SetServiceAnnouncement.interval,
            s["SetServiceAnnouncement"].SetServiceAnnouncement.unicast, s["SetServiceAnnouncement"].SetServiceAnnouncement.unicastIp, s["SetServiceAnnouncement"].SetServiceAnnouncement.unicastPort));
        Assert.False(s["SwitchWireguard"].SwitchWireguard);
        // Bricks taken from the terminal leave the standard list, so 12 fewer remain.
        Assert.DoesNotContain(BricksOperation._standardScript, b => s.ContainsKey(b.brickId));
        Assert.Equal(Steps.Length - 12, BricksOperation._standardScript.Count);
    }

    [Fact]
    public async Task ScriptFromAnOrgaTerminalTakesItsProperties()
    {
        await BricksOperation.getScriptFromKT(Orga());

        var s = BricksOperation._myScript.ToDictionary(b => b.brickId, b => b.brickContent);
        Assert.Equal(new[] { "DHCPEnabled", "SetEnvironment", "SetIdle", "SetKioskMode", "SetNtpConfiguration", "SetRemoteParameter",
            "SetServiceAnnouncement", "SetSoundSettings", "SwitchWireguard" }, s.Keys.OrderBy(k => k));
        Assert.All(BricksOperation._myScript, b => Assert.Equal(new[] { b.brickId }, SetSteps(b)));
        // The bricks built from an Orga list come out ordered by description.
        Assert.Equal(BricksOperation._myScript.Select(b => b.brickDescription).OrderBy(d => d), BricksOperation._myScript.Select(b => b.brickDescription));
        // The lowercase CA list value "tu" becomes the environment "TU".
        Assert.Equal("TU", s["SetEnvironment"].SetEnvironment.environment);
        Assert.Equal(("off", "10.0.0.1"), (s["SetNtpConfiguration"].SetNtpConfiguration.active, s["SetNtpConfiguration"].SetNtpConfiguration.serverList));
        Assert.Equal(("-", "Empfang"), (s["SetIdle"].SetIdle.deviceName, s["SetIdle"].SetIdle.idleScreenMessage));
        Assert.False(s["SetKioskMode"].SetKioskMode.kioskMode);
        Assert.False(s["DHCPEnabled"].DHCPEnabled);
        Assert.Equal((true, false, 30, 60), (s["SetSoundSettings"].SetSoundSettings.sound_keyClickEnabled, s["SetSoundSettings"].SetSoundSettings.sound_jingleEnabled,
            s["SetSoundSettings"].SetSoundSettings.sound_pinNoiseVolume, s["SetSoundSettings"].SetSoundSettings.sound_volume));
        Assert.Equal((true, false), (s["SetRemoteParameter"].SetRemoteParameter.remotePin, s["SetRemoteParameter"].SetRemoteParameter.remotePairing));
        // A sicct_announcementIntervalSec of 300 ends up as interval 5, and unicast reads "off"
        // even though a unicast address is set.
        Assert.Equal(("on", 5, "off"), (s["SetServiceAnnouncement"].SetServiceAnnouncement.active, s["SetServiceAnnouncement"].SetServiceAnnouncement.interval,
            s["SetServiceAnnouncement"].SetServiceAnnouncement.unicast));
        Assert.True(s["SwitchWireguard"].SwitchWireguard);
        Assert.Equal(Steps.Length - 9, BricksOperation._standardScript.Count);
    }

    [Fact]
    public async Task TerminalErrorLeavesAnEmptyScriptAndAllStandardBricks()
    {
        await BricksOperation.getScriptFromKT(Cherry());
        var cherry = Cherry();
        cherry.errormessage = "Zeitüberschreitung";
        // A terminal answer with an errormessage empties a script that an earlier call had filled
        // and restores every standard brick.
        await BricksOperation.getScriptFromKT(cherry);
        Assert.Empty(BricksOperation._myScript);
        Assert.Equal(Steps.Length, BricksOperation._standardScript.Count);

        var orga = Orga();
        orga.errormessage = "Zeitüberschreitung";
        await BricksOperation.getScriptFromKT(orga);
        Assert.Empty(BricksOperation._myScript);
    }

    [Fact]
    public void StandardBricksKeepEachStepOnceBesideTheScript()
    {
        BricksOperation.ResetStandardScript();
        var reboot = BricksOperation._standardScript.First(b => b.brickId == "MakeReboot");
        // The script holds the standard MakeReboot object itself, a JSON copy of it and SetIdle,
        // covering both a shared instance and a duplicate id.
        BricksOperation._myScript = new List<Brick> { reboot, JsonSerializer.Deserialize<Brick>(JsonSerializer.Serialize(reboot)) };
        BricksOperation._myScript.Add(BricksOperation._standardScript.First(b => b.brickId == "SetIdle"));

        BricksOperation.adjustStandardScript();
        // Running the adjustment twice must neither duplicate nor drop bricks: each step outside
        // the script stays exactly once.
        BricksOperation.adjustStandardScript();

        var ids = BricksOperation._standardScript.Select(b => b.brickId).ToList();
        Assert.Equal(ids.Distinct(), ids);
        Assert.Equal(Steps.Except(new[] { "MakeReboot", "SetIdle" }).OrderBy(s => s), ids.OrderBy(s => s));
    }

    [Fact]
    public void StoredScriptEqualsOnlyTheSameBricksInTheSameOrder()
    {
        BricksOperation.ResetStandardScript();
        BricksOperation._myScript = BricksOperation._standardScript.Take(3).ToList();
        // Clean deleted the stored file, so nothing equals it before storeScript runs.
        Assert.False(BricksOperation.equalToStoredScript(BricksOperation._myScript));

        BricksOperation.storeScript();
        Assert.True(BricksOperation.equalToStoredScript(BricksOperation._myScript));
        // Reversed order or a changed brickOrder both count as different from the stored script.
        Assert.False(BricksOperation.equalToStoredScript(Enumerable.Reverse(BricksOperation._myScript).ToList()));
        BricksOperation._myScript[0].brickOrder = 7;
        Assert.False(BricksOperation.equalToStoredScript(BricksOperation._myScript));
    }
}

/// <summary>What the script tests share: the clean state and the page's brick lists and buttons.</summary>
public static class ScriptPage
{
    /// <summary>
    /// One name per ScriptRequest property; these are the ids of the full standard brick set.
    /// </summary>
    public static readonly string[] Steps = typeof(ScriptRequest).GetProperties().Select(p => p.Name).ToArray();

    /// <summary>
    /// Resets all static script and report state and deletes the stored script and any export
    /// files; ResetStandardScript runs after the script is cleared, so the standard list comes back
    /// complete.
    /// </summary>
    public static void Clean()
    {
        BricksOperation._myScript = new List<Brick>();
        BricksOperation.deleteScript();
        BricksOperation.ResetStandardScript();
        KonfigurationOperation._konfiguration = new Konfiguration();
        KonfigurationOperation._reports.Clear();
        foreach (var f in Directory.GetFiles(environment.getStdDirectory(), "Konfigurationsskript-*.json")) File.Delete(f);
    }

    /// <summary>The one step a brick's content sets (its other steps are null).</summary>
    public static string[] SetSteps(Brick b) =>
        typeof(ScriptRequest).GetProperties().Where(p => p.GetValue(b.brickContent) != null).Select(p => p.Name).ToArray();

    /// <summary>
    /// Matches by substring and throws when no button matches, so calling it without Click asserts
    /// that the button is present.
    /// </summary>
    public static IElement Button(IRenderedComponent<Skript> cut, string text) =>
        cut.FindAll("button").First(b => b.TextContent.Contains(text));

    /// <summary>
    /// Find throws if the brick is not in the visible standard list, for example when the filter
    /// hides it or it is already in the script.
    /// </summary>
    public static void Fetch(IRenderedComponent<Skript> cut, string id) => cut.Find($"#standardscript [brickid={id}] .brickfetch").Click();

    /// <summary>
    /// Returns brickid values in page order, so order-sensitive asserts compare the displayed
    /// sequence.
    /// </summary>
    public static string[] Ids(IRenderedComponent<Skript> cut, string list) =>
        cut.FindAll($"#{list} .brick").Select(e => e.GetAttribute("brickid")).ToArray();
}
