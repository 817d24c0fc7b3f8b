using Bunit;
using BRIRENEX.APP.Data;
using BRIRENEX.APP.Models;
using BRIRENEX.GO.Components.Pages;
using Xunit;
using static BRIRENEX.Tests.ScriptPage;

namespace BRIRENEX.Tests;

/// <summary>Editing the bricks of "Mein Skript" on the Skript page (ShowScript renders them).</summary>
public class SkriptShowScriptTests : BunitContext
{
    /// <summary>
    /// Folder that BRIRENEX_PICK points the file picker at.
    /// </summary>
    private readonly string pick = Path.Combine(Setup.Home, "pick");

    public SkriptShowScriptTests()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Clean();
    }

    protected override void Dispose(bool disposing)
    {
        Clean();
        // The variable is process-wide; it is cleared so other tests' pickers are not sent here.
        Environment.SetEnvironmentVariable("BRIRENEX_PICK", null);
        if (Directory.Exists(pick)) Directory.Delete(pick, true);
        base.Dispose(disposing);
    }

    /// <summary>
    /// Content of the first brick in the script with that id. Throws if there is none.
    /// </summary>
    private static ScriptRequest Step(string id) => BricksOperation._myScript.First(b => b.brickId == id).brickContent;

    [Fact]
    public void SwitchesNumbersTextsAndSelectsChangeTheirBrick()
    {
        // Every standard brick goes into the script; adjusting then drops those steps from the
        // standard list.
        BricksOperation._myScript = new List<Brick>(BricksOperation._standardScript);
        BricksOperation.adjustStandardScript();
        var cut = Render<Skript>();
        // i picks one control when a brick has several that match the selector.
        AngleSharp.Dom.IElement In(string id, string css, int i = 0) => cut.FindAll($"#myscript [brickid={id}] {css}")[i];

        In("MakeFactoryReset", "input").Change(true);
        In("SetPinpadConfiguration", "input[type=number]").Change("60000");
        In("TriggerPing", "input").Change("10.0.0.9");
        In("SetEnvironment", "select").Change("RU");
        In("DeletePairing", "select").Change("0");
        // Choosing StaticIp on the DHCPEnabled brick sets its flag to false.
        In("DHCPEnabled", "select").Change("StaticIp");
        In("SetNetworkConfiguration", "select", 1).Change("StaticIp");
        In("SetRemotePin", "select", 2).Change("2");
        In("SetSoundSettings", "input[type=range]").Input("70");
        // Index 7 is the battery switch.
        In("GetSelftestStatus", "input", 7).Change(false);
        Assert.True(Step("MakeFactoryReset").MakeFactoryReset);
        Assert.Equal(60000, Step("SetPinpadConfiguration").SetPinpadConfiguration.udpPort);
        Assert.Equal("10.0.0.9", Step("TriggerPing").TriggerPing.targetIp);
        Assert.Equal("RU", Step("SetEnvironment").SetEnvironment.environment);
        Assert.Equal(0, Step("DeletePairing").DeletePairing.blockId);
        Assert.False(Step("DHCPEnabled").DHCPEnabled);
        Assert.Equal("StaticIp", Step("SetNetworkConfiguration").SetNetworkConfiguration.networkMode);
        Assert.Equal("2", Step("SetRemotePin").SetRemotePin.remotepin3);
        Assert.Equal(70, Step("SetSoundSettings").SetSoundSettings.sound_volume);
        // The range input shows its value beside it.
        Assert.Contains("70", In("SetSoundSettings", "span").TextContent);
        Assert.False(Step("GetSelftestStatus").GetSelftestStatus.battery);

        // Switches over "on"/"off" texts flip the text on the brick.
        In("SetNtpConfiguration", "input[type=checkbox]").Click();
        In("SetPinEntry", "input[type=checkbox]").Click();
        In("SetPinpadConfiguration", "input[type=checkbox]").Click();
        // Index 1 is the unicast switch.
        In("SetServiceAnnouncement", "input[type=checkbox]", 1).Click();
        In("SetDisplaySettings", "input[type=checkbox]").Click();
        Assert.Equal("off", Step("SetNtpConfiguration").SetNtpConfiguration.active);
        // With NTP off, the server text field is no longer rendered.
        Assert.Empty(cut.FindAll("#myscript [brickid=SetNtpConfiguration] input[type=text]"));
        Assert.Equal("scrambled", Step("SetPinEntry").SetPinEntry.mode);
        Assert.Equal("disabled", Step("SetPinpadConfiguration").SetPinpadConfiguration.enabled);
        Assert.Equal("on", Step("SetServiceAnnouncement").SetServiceAnnouncement.unicast);
        In("SetServiceAnnouncement", "input.text-center", 1).Change("10.0.0.7");
        Assert.Equal("10.0.0.7", Step("SetServiceAnnouncement").SetServiceAnnouncement.unicastIp);
        Assert.Equal("off", Step("SetDisplaySettings").SetDisplaySettings.touchSound);

        // The idle text takes each placeholder once; the original text replaces it.
        cut.FindAll("#myscript [brickid=SetIdle] button").First(b => b.TextContent == "Gerätename").Click();
        cut.FindAll("#myscript [brickid=SetIdle] button").First(b => b.TextContent == "IP-Adresse").Click();
        // A second click on the same placeholder adds nothing.
        cut.FindAll("#myscript [brickid=SetIdle] button").First(b => b.TextContent == "Gerätename").Click();
        Assert.Equal(".NAME. .IP.", Step("SetIdle").SetIdle.idleScreenMessage);
        // Resetting replaces the text with .ORIGINAL.; the placeholder buttons disappear and the
        // field becomes read-only.
        In("SetIdle", "input[title='Zurücksetzen auf Originaltext']").Click();
        Assert.Equal(".ORIGINAL.", Step("SetIdle").SetIdle.idleScreenMessage);
        Assert.Empty(cut.FindAll("#myscript [brickid=SetIdle] button"));
        Assert.True(In("SetIdle", "input[type=text]").HasAttribute("disabled"));
    }

    [Fact]
    public void UpdateFileIsPickedIntoTheUpdateBrick()
    {
        Directory.CreateDirectory(pick);
        byte[] firmware = { 1, 2, 3, 4, 5 };
        File.WriteAllBytes(Path.Combine(pick, "fw-4.9.2.bin"), firmware);
        // Written after the .bin, yet it is not picked: only the update file is taken.
        File.WriteAllText(Path.Combine(pick, "notes.txt"), "newer, but no update file");
        Environment.SetEnvironmentVariable("BRIRENEX_PICK", pick);
        var cut = Render<Skript>();
        // Fetch moves the brick into the script, where Step reads it.
        Fetch(cut, "InitiateUpdate");
        Assert.Contains("Keine Datei ausgewählt", cut.Find("#myscript [brickid=InitiateUpdate] .upload-area").TextContent);

        cut.Find("#myscript [brickid=InitiateUpdate] .upload-area button").Click();

        Assert.Equal("fw-4.9.2.bin", cut.Find("#myscript [brickid=InitiateUpdate] .upload-area span").TextContent);
        Assert.Equal("fw-4.9.2.bin", Step("InitiateUpdate").InitiateUpdate.updateFile);
        // The file's bytes are held in the brick, not only its name.
        Assert.Equal(firmware, Step("InitiateUpdate").InitiateUpdate.updateFileBytes);
    }

    [Fact]
    public void DisplayTimeoutIsEditedInMinutesAndSeconds()
    {
        var cut = Render<Skript>();
        Fetch(cut, "SetDisplaySettings");
        string[] Shown() => cut.FindAll("#myscript [brickid=SetDisplaySettings] input[type=number]").Select(i => i.GetAttribute("value")).ToArray();
        // 180 seconds are shown as 3 minutes and 0 seconds.
        Assert.Equal(new[] { "3", "0" }, Shown());
        Assert.Equal(180, Step("SetDisplaySettings").SetDisplaySettings.timeout);

        cut.FindAll("#myscript [brickid=SetDisplaySettings] input[type=number]")[0].Change("2");
        cut.FindAll("#myscript [brickid=SetDisplaySettings] input[type=number]")[1].Change("5");
        Assert.Equal(new[] { "2", "5" }, Shown());
        // 2 min 5 s = 125 s.
        Assert.Equal(125, Step("SetDisplaySettings").SetDisplaySettings.timeout);

        // A copy keeps a timeout of its own.
        cut.Find("#myscript [brickid=SetDisplaySettings] .brickcopy").Click();
        // Index 2 is the copy's minutes: 1 min plus the copied 5 s = 65 s. The original keeps its
        // 125 s.
        cut.FindAll("#myscript [brickid=SetDisplaySettings] input[type=number]")[2].Change("1");
        Assert.Equal(new[] { 125, 65 }, BricksOperation._myScript.Where(b => b.brickId == "SetDisplaySettings").Select(b => b.brickContent.SetDisplaySettings.timeout));
    }

    [Fact]
    public void IdleStepWithoutTextIsShownAndTakesAPlaceholder()
    {
        var cut = Render<Skript>();
        Fetch(cut, "SetIdle");
        // Cleared after the first render; Render() shows the null text.
        Step("SetIdle").SetIdle.idleScreenMessage = null;
        cut.Render();
        cut.FindAll("#myscript [brickid=SetIdle] button").First(b => b.TextContent == "Gerätename").Click();
        // With no text, the first placeholder becomes the whole text.
        Assert.Equal(".NAME.", Step("SetIdle").SetIdle.idleScreenMessage);
    }

    [Fact]
    public void PasswordsAreHiddenUntilShown()
    {
        var cut = Render<Skript>();
        Fetch(cut, "SetUserAndPassword");
        string[] Types() => cut.FindAll("#myscript [brickid=SetUserAndPassword] .input-group input").Select(i => i.GetAttribute("type")).ToArray();
        Assert.Equal(new[] { "password", "password" }, Types());

        // Button 1 toggles the second field, the new password.
        cut.FindAll("#myscript [brickid=SetUserAndPassword] .input-group button")[1].Click();
        Assert.Equal(new[] { "password", "text" }, Types());
        cut.FindAll("#myscript [brickid=SetUserAndPassword] .input-group input")[1].Change("neu-4711");
        cut.FindAll("#myscript [brickid=SetUserAndPassword] .input-group input")[0].Change("alt-0815");
        cut.Find("#myscript [brickid=SetUserAndPassword] select").Change("brirenex");
        // A second click hides it again.
        cut.FindAll("#myscript [brickid=SetUserAndPassword] .input-group button")[1].Click();

        Assert.Equal(new[] { "password", "password" }, Types());
        var step = Step("SetUserAndPassword").SetUserAndPassword;
        // The fields map to user, old password and new password, in that order.
        Assert.Equal(("brirenex", "alt-0815", "neu-4711"), (step.user, step.oldPassword, step.newPassword));
    }
}
