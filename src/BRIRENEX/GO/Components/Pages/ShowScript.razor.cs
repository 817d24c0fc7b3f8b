/*
 * Renders an editable list of script bricks as a hand-built Blazor render tree and edits the
 * shared Bricks list in place when the user changes, moves, copies or toggles a brick.
 * BuildRenderTree walks Bricks, drops bricks hidden by the vendor filters or without content, and
 * draws a header with badges and action buttons. It then passes the brick's ScriptRequest to
 * RenderBrickBody, which picks a layout by brickId. Inputs are bound to ScriptRequest properties
 * through RenderInput, RenderSelect and RenderSwitch, each opening its own region so its sequence
 * numbers can restart at zero. Several switches over "on"/"off"-style strings leave the model
 * alone on change and rely on a click handler that finds the brick again by index and flips the
 * string. Delete and fetch go to the parent through callbacks, while move and copy change Bricks
 * here and then renumber BricksOperation._myScript.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using System.Globalization;
using System.Text.Json;
using System.Threading;
using BRIRENEX.APP.Data;
using BRIRENEX.APP.Models;

namespace BRIRENEX.GO.Components.Pages
{
    /// <summary>
    /// All output comes from the BuildRenderTree override. Besides its parameters, the component
    /// keeps only the last picked update file and two flags that decide whether the password fields
    /// show plain text.
    /// </summary>
    public class ShowScript : ComponentBase
    {
        /// <summary>
        /// The list is changed in place by insert, remove and property writes, so the parent sees
        /// every change through the same list object. A null list renders nothing. Click handlers
        /// look a brick up with Bricks.IndexOf when they run, not when the page was drawn.
        /// </summary>
        [Parameter] public List<Brick> Bricks { get; set; } = default!;
        /// <summary>
        /// When set, the firmware condition of an update brick is chosen from these entries, and
        /// each entry is both option value and shown text. When null, a free text input is shown
        /// instead.
        /// </summary>
        [Parameter] public List<string>? versions { get; set; }

        /// <summary>
        /// Compared with false on purpose. Only an explicit false hides bricks listed for this
        /// vendor alone; null and true both show them.
        /// </summary>
        [Parameter] public bool? showCHRY { get; set; }
        /// <summary>
        /// Works like showCHRY, but for bricks that appear only in the ORGA list. A brick listed
        /// for both vendors is never hidden by either flag.
        /// </summary>
        [Parameter] public bool? showORGA { get; set; }

        /// <summary>
        /// OnAfterRender calls this with false when alreadyStored is true and the bricks no longer
        /// match the stored script.
        /// </summary>
        [Parameter] public EventCallback<bool> showStoredButton { get; set; }

        /// <summary>
        /// Only true makes OnAfterRender compare the list with the stored script. Null or false
        /// skip the check.
        /// </summary>
        [Parameter] public bool? alreadyStored { get; set; }

        /// <summary>
        /// Called with the brick's index in Bricks at click time, from the "Nach rechts bringen"
        /// button. The work itself is done by the parent.
        /// </summary>
        [Parameter] public EventCallback<int> brickfetch { get; set; }
        /// <summary>
        /// Called with the brick's current index from the "Entfernen" button. This component does
        /// not remove the brick itself.
        /// </summary>
        [Parameter] public EventCallback<int> brickdelete { get; set; }

        /// <summary>
        /// Set by importFile to the picked file's name, and put back to this starting text when
        /// reading the file fails. The update brick's label is drawn from the brick's own
        /// updateFile, not from this field.
        /// </summary>
        private string updateFileName = "Keine Datei ausgewählt";
        /// <summary>
        /// Full path of the picked update file. It is opened for reading right after the pick and
        /// set back to null when reading throws.
        /// </summary>
        private string? updateFile;
        /// <summary>
        /// These flags are component fields, not per brick, so each one switches the matching
        /// password field of every SetUserAndPassword brick in the list at once.
        /// </summary>
        private bool showOldPassword = false;
        private bool showNewPassword = false;

        /// <summary>
        /// Each icon constant is inline SVG markup added verbatim as markup content. The action
        /// icons go through BrickAction, and the two eye icons are swapped by RenderPasswordField
        /// according to the visibility flag.
        /// </summary>
        private const string ArrowUpIcon = """<svg xmlns="http://www.w3.org/2000/svg" width="1.2em" height="1.2em" fill="currentColor" class="bi bi-arrow-bar-up" viewBox="0 0 16 16"><path fill-rule="evenodd" d="M8 10a.5.5 0 0 0 .5-.5V3.707l2.146 2.147a.5.5 0 0 0 .708-.708l-3-3a.5.5 0 0 0-.708 0l-3 3a.5.5 0 1 0 .708.708L7.5 3.707V9.5a.5.5 0 0 0 .5.5m-7 2.5a.5.5 0 0 1 .5-.5h13a.5.5 0 0 1 0 1h-13a.5.5 0 0 1-.5-.5"></path></svg>""";
        private const string ArrowDownIcon = """<svg xmlns="http://www.w3.org/2000/svg" width="1.2em" height="1.2em" fill="currentColor" class="bi bi-arrow-bar-down" viewBox="0 0 16 16"><path fill-rule="evenodd" d="M1 3.5a.5.5 0 0 1 .5-.5h13a.5.5 0 0 1 0 1h-13a.5.5 0 0 1-.5-.5M8 6a.5.5 0 0 1 .5.5v5.793l2.146-2.147a.5.5 0 0 1 .708.708l-3 3a.5.5 0 0 1-.708 0l-3-3a.5.5 0 0 1 .708-.708L7.5 12.293V6.5A.5.5 0 0 1 8 6"></path></svg>""";
        private const string CopyIcon = """<svg xmlns="http://www.w3.org/2000/svg" width="1.2em" height="1.2em" fill="currentColor" class="bi bi-copy" viewBox="0 0 16 16"><path fill-rule="evenodd" d="M4 2a2 2 0 0 1 2-2h8a2 2 0 0 1 2 2v8a2 2 0 0 1-2 2H6a2 2 0 0 1-2-2zm2-1a1 1 0 0 0-1 1v8a1 1 0 0 0 1 1h8a1 1 0 0 0 1-1V2a1 1 0 0 0-1-1zM2 5a1 1 0 0 0-1 1v8a1 1 0 0 0 1 1h8a1 1 0 0 0 1-1v-1h1v1a2 2 0 0 1-2 2H2a2 2 0 0 1-2-2V6a2 2 0 0 1 2-2h1v1z"></path></svg>""";
        private const string DeleteIcon = """<svg xmlns="http://www.w3.org/2000/svg" width="1.2em" height="1.2em" fill="currentColor" class="bi bi-x-lg" viewBox="0 0 16 16"><path d="M2.146 2.854a.5.5 0 1 1 .708-.708L8 7.293l5.146-5.147a.5.5 0 0 1 .708.708L8.707 8l5.147 5.146a.5.5 0 0 1-.708.708L8 8.707l-5.146 5.147a.5.5 0 0 1-.708-.708L7.293 8z"></path></svg>""";
        private const string FetchIcon = """<svg xmlns="http://www.w3.org/2000/svg" width="1.2em" height="1.2em" fill="currentColor" class="bi bi-arrow-bar-right" viewBox="0 0 16 16"><path fill-rule="evenodd" d="M6 8a.5.5 0 0 0 .5.5h5.793l-2.147 2.146a.5.5 0 0 0 .708.708l3-3a.5.5 0 0 0 0-.708l-3-3a.5.5 0 0 0-.708.708L12.293 7.5H6.5A.5.5 0 0 0 6 8m-2.5 7a.5.5 0 0 1-.5-.5v-13a.5.5 0 0 1 1 0v13a.5.5 0 0 1-.5.5"></path></svg>""";
        private const string EyeSlashIcon = """<svg xmlns="http://www.w3.org/2000/svg" width="16" height="16" fill="currentColor" class="bi bi-eye-slash" viewBox="0 0 16 16"><path d="M13.359 11.238C15.06 9.72 16 8 16 8s-3-5.5-8-5.5a7 7 0 0 0-2.79.588l.77.771A6 6 0 0 1 8 3.5c2.12 0 3.879 1.168 5.168 2.457A13 13 0 0 1 14.828 8q-.086.13-.195.288c-.335.48-.83 1.12-1.465 1.755q-.247.248-.517.486z"></path><path d="M11.297 9.176a3.5 3.5 0 0 0-4.474-4.474l.823.823a2.5 2.5 0 0 1 2.829 2.829zm-2.943 1.299.822.822a3.5 3.5 0 0 1-4.474-4.474l.823.823a2.5 2.5 0 0 0 2.829 2.829"></path><path d="M3.35 5.47q-.27.24-.518.487A13 13 0 0 0 1.172 8l.195.288c.335.48.83 1.12 1.465 1.755C4.121 11.332 5.881 12.5 8 12.5c.716 0 1.39-.133 2.02-.36l.77.772A7 7 0 0 1 8 13.5C3 13.5 0 8 0 8s.939-1.721 2.641-3.238l.708.709zm10.296 8.884-12-12 .708-.708 12 12z"></path></svg>""";
        private const string EyeIcon = """<svg xmlns="http://www.w3.org/2000/svg" width="16" height="16" fill="currentColor" class="bi bi-eye" viewBox="0 0 16 16"><path d="M16 8s-3-5.5-8-5.5S0 8 0 8s3 5.5 8 5.5S16 8 16 8M1.173 8a13 13 0 0 1 1.66-2.043C4.12 4.668 5.88 3.5 8 3.5s3.879 1.168 5.168 2.457A13 13 0 0 1 14.828 8q-.086.13-.195.288c-.335.48-.83 1.12-1.465 1.755C11.879 11.332 10.119 12.5 8 12.5s-3.879-1.168-5.168-2.457A13 13 0 0 1 1.172 8z"></path><path d="M8 5.5a2.5 2.5 0 1 0 0 5 2.5 2.5 0 0 0 0-5M4.5 8a3.5 3.5 0 1 1 7 0 3.5 3.5 0 0 1-7 0"></path></svg>""";

        /// <summary>
        /// Option pairs for both network configuration selects. The first string is written into
        /// the script and the second is shown; here they are the same.
        /// </summary>
        private static readonly (string Value, string Text)[] NetworkInterfaces =
        {
            ("ethernet", "ethernet"), ("usbRndis", "usbRndis"), ("usbCdcEcm", "usbCdcEcm"), ("usbCdcNcm", "usbCdcNcm")
        };

        /// <summary>
        /// Options for each remote PIN slot. The slot stores the first string ("0", "1" or "2") and
        /// shows the second.
        /// </summary>
        private static readonly (string Value, string Text)[] RemotePinModes =
        {
            ("0", "Deaktiviert"), ("1", "PIN-Pad"), ("2", "WEB-Service")
        };

        /// <summary>
        /// Runs on every render and rebuilds the three id lists each time. For each brick it
        /// applies the vendor filters, skips bricks without content, opens a brick div with header
        /// and body, and closes it again before the next brick. A brick that throws while rendering
        /// aborts the whole render with its description in the message.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Ids in this list get the "clonable" class and a copy button; other bricks cannot be
            // copied from here.
            List<string> clonableBricks = new List<string>
            {
                "DelayInSec", "GetDeviceInformation", "GetNtpConfiguration", "GetWireguardInformation", "MakeReboot", "SetIdle",
                "GetPinEntry", "GetUpdateStatus", "GetPairingInformation", "GetServiceAnnouncement", "GetSicctEnvironment",
                "GetNetworkConfiguration", "GetPinpadInformation", "SendAnnouncement", "SetDisplaySettings", "SetKioskMode",
                "GetSMCBCardInfos", "TriggerPing", "GetCardterminalStatus"
            };
            // Bricks whose id is in this list are filtered out before the loop. The list is
            // created empty on each render.
            List<string> notInThisFirmwareList = new List<string>();
            // A brickId found here gets the CHRY badge. If it is also in orgaBricks it gets both
            // badges and passes both filters. An id found in neither list gets no badge and is
            // never filtered out by vendor.
            List<string> chryBricks = new List<string>
            {
                "DelayInSec", "GetDeviceInformation", "GetDeviceStatus", "GetNtpConfiguration", "SetNtpConfiguration",
                "GetWireguardInformation", "SwitchWireguard", "MakeReboot", "MakeFactoryReset", "CheckCard", "GetSicctEnvironment",
                "SetEnvironment", "SetActiveInterface", "SetIdle", "SetTerminalSignOff", "SetKioskMode", "GetNetworkConfiguration",
                "SetNetworkConfiguration", "InitiateUpdate", "GetUpdateStatus", "SetDisplaySettings", "SetPinEntry", "GetSMCBCardInfos",
                "GetPinEntry", "SetRemotePin", "SetRemoteParameter", "GetPairingInformation", "DeletePairing", "GetServiceAnnouncement",
                "GetSelftestStatus", "TriggerPing", "SetServiceAnnouncement", "GetPinpadInformation", "SetPinpadConfiguration",
                "DeletePinpadPairing", "SendAnnouncement", "SetUserAndPassword", "GetCardterminalStatus"
            };
            // A brickId found here gets the ORGA badge. For example, "DHCPEnabled" and
            // "SetSoundSettings" appear only here, so showORGA == false hides them.
            List<string> orgaBricks = new List<string>
            {
                "DelayInSec", "GetDeviceInformation", "GetDeviceStatus", "GetNtpConfiguration", "SetNtpConfiguration",
                "GetWireguardInformation", "SwitchWireguard", "MakeReboot", "SetIdle", "GetPairingInformation", "DeletePairing",
                "CheckCard", "GetSMCBCardInfos", "GetSicctEnvironment", "SetEnvironment", "SetKioskMode", "GetNetworkConfiguration",
                "DHCPEnabled", "InitiateUpdate", "SetSoundSettings", "GetServiceAnnouncement", "SetServiceAnnouncement",
                "SetRemoteParameter", "SendAnnouncement", "SetUserAndPassword", "GetCardterminalStatus"
            };

            if (Bricks != null)
            {
                // ToList takes a snapshot before the loop starts. The handlers that insert or
                // remove bricks run later on clicks, not while this loop enumerates.
                foreach (Brick brick in Bricks.Where(b => !notInThisFirmwareList.Contains(b.brickId)).ToList())
                {
                    try
                    {
                        ScriptRequest? script = brick.brickContent;
                        string brickId = brick.brickId;
                        // Example: "MakeReboot" is in all three lists, so it gets both badges and
                        // a copy button and is never hidden. "SetPinEntry" is only in chryBricks,
                        // so it is hidden when showCHRY is false and cannot be copied.
                        bool clonable = clonableBricks.Contains(brickId);
                        bool forChry = chryBricks.Contains(brickId);
                        bool forOrga = orgaBricks.Contains(brickId);

                        if (forChry && !forOrga && showCHRY == false)
                        {
                            continue;
                        }
                        if (forOrga && !forChry && showORGA == false)
                        {
                            continue;
                        }
                        // Checked after the vendor filters, so a brick without content is dropped
                        // entirely, header included.
                        if (script == null)
                        {
                            continue;
                        }

                        // The brickid attribute and the "clonable" class are set on the outer div
                        // of each brick. A non-clonable brick gets the class "brick " with a
                        // trailing space.
                        builder.OpenElement(0, "div");
                        builder.AddAttribute(1, "class", "brick " + (clonable ? "clonable" : ""));
                        builder.AddAttribute(2, "brickid", brickId);

                        builder.OpenElement(3, "div");
                        builder.AddAttribute(4, "class", "brick-header");
                        builder.OpenElement(5, "h6");
                        builder.AddContent(6, brick.brickDescription);
                        builder.CloseElement();
                        if (forChry)
                        {
                            RenderToolTip(builder, 7, "Kompatibel für ST-1506", CompatibilityBadge("CHRY"));
                        }
                        if (forOrga)
                        {
                            RenderToolTip(builder, 8, "Kompatibel für Orga 6141/Neo", CompatibilityBadge("ORGA"));
                        }
                        // The up button is left out for the first brick and the down button for
                        // the last, found by reference. A single brick therefore gets neither. The
                        // index inside each lambda is computed on click, so it follows any
                        // reordering done since this render.
                        if (!ReferenceEquals(brick, Bricks.First()))
                        {
                            RenderToolTip(builder, 9, "Nach oben", BrickAction("brickup", () => brickup(Bricks.IndexOf(brick)), ArrowUpIcon));
                        }
                        if (!ReferenceEquals(brick, Bricks.Last()))
                        {
                            RenderToolTip(builder, 10, "Nach unten", BrickAction("brickdown", () => brickdown(Bricks.IndexOf(brick)), ArrowDownIcon));
                        }
                        if (clonable)
                        {
                            RenderToolTip(builder, 11, "Kopieren", BrickAction("brickcopy", () => brickcopy(Bricks.IndexOf(brick)), CopyIcon));
                        }
                        // Delete and fetch are shown for every brick and only forward the current
                        // index to the parent callbacks.
                        RenderToolTip(builder, 12, "Entfernen", BrickAction("brickdelete", () => brickdelete.InvokeAsync(Bricks.IndexOf(brick)), DeleteIcon));
                        RenderToolTip(builder, 13, "Nach rechts bringen", BrickAction("brickfetch", () => brickfetch.InvokeAsync(Bricks.IndexOf(brick)), FetchIcon));
                        builder.CloseElement();

                        builder.OpenElement(14, "div");
                        builder.AddAttribute(15, "class", "brick-body row align-items-center");
                        // The body div is a row; RenderBrickBody fills it with column divs whose
                        // widths depend on the brick type.
                        RenderBrickBody(builder, brick, brickId, script);
                        builder.CloseElement();

                        builder.CloseElement();
                    }
                    catch (Exception ex)
                    {
                        // Elements of this brick are still open, so the render can't go on; the
                        // error is passed on with the brick that caused it.
                        throw new InvalidOperationException($"Der Baustein '{brick.brickDescription}' kann nicht angezeigt werden.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the body layout by brickId. An id with no case leaves the body row empty. Most
        /// cases bind one property of script directly. The cases that keep "on"/"off" style strings
        /// show a bool derived from the string and change the model through a click handler that
        /// gets the brick's index.
        /// </summary>
        private void RenderBrickBody(RenderTreeBuilder builder, Brick brick, string brickId, ScriptRequest script)
        {
            switch (brickId)
            {
                case "DelayInSec":
                    RenderLabel(builder, 0, "col-3 text-end", "Wartezeit in Sekunden");
                    // The number input allows 1 to 3600 and uses the invariant culture for
                    // formatting and parsing. The min and max are only attributes sent to the
                    // browser; the binder writes whatever number it parses.
                    RenderInput(builder, 1, "col-9 text-start", "number", "form-control bg-dark text-white w-auto", script.DelayInSec, value => script.DelayInSec = value, CultureInfo.InvariantCulture, "1", "3600");
                    break;
                case "GetDeviceInformation":
                    RenderSwitchRow(builder, 2, "Geräteinformationen abfragen", "col-9 text-start", script.GetDeviceInformation, value => script.GetDeviceInformation = value);
                    break;
                case "GetDeviceStatus":
                    RenderSwitchRow(builder, 3, "Gerätestatus abfragen", "col-9 text-start", script.GetDeviceStatus, value => script.GetDeviceStatus = value);
                    break;
                case "GetNtpConfiguration":
                    RenderSwitchRow(builder, 4, "NTP-Konfiguration abfragen", "col-9 text-start", script.GetNtpConfiguration, value => script.GetNtpConfiguration = value);
                    break;
                case "GetCardterminalStatus":
                    // This is the only switch row that passes an extra input class,
                    // "GetCardterminalStatus". All other rows keep the default "form-check-input".
                    RenderSwitchRow(builder, 5, "Betriebszustände abfragen", "col-9 text-start", script.GetCardterminalStatus, value => script.GetCardterminalStatus = value, "form-check-input GetCardterminalStatus");
                    break;
                case "SetNtpConfiguration":
                    RenderNtpConfiguration(builder, 6, brick, script);
                    break;
                case "MakeFactoryReset":
                    RenderSwitchRow(builder, 7, "Werksreset durchführen", "col-9", script.MakeFactoryReset, value => script.MakeFactoryReset = value);
                    break;
                case "MakeReboot":
                    RenderSwitchRow(builder, 8, "Reboot durchführen", "col-9", script.MakeReboot, value => script.MakeReboot = value);
                    break;
                case "CheckCard":
                    RenderSwitchRow(builder, 9, "gSMC-KT prüfen", "col-9", script.CheckCard, value => script.CheckCard = value);
                    break;
                case "GetSMCBCardInfos":
                    RenderSwitchRow(builder, 10, "SMC-B Informationen abfragen", "col-9", script.GetSMCBCardInfos, value => script.GetSMCBCardInfos = value);
                    break;
                case "GetSicctEnvironment":
                    RenderLabel(builder, 11, "col-3 text-end", "Parameter abfragen der Umgebung");
                    // The option value string is stored in which. RenderSelect marks the option
                    // whose value matches the current value as selected; with no match, none is
                    // marked.
                    RenderSelect(builder, 12, "col-9", "text-start selectWrapper form-control bg-dark text-light shadow w-auto", "bg-dark text-light",
                        script.GetSicctEnvironment.which, value => script.GetSicctEnvironment.which = value,
                        ("1", "PU"), ("2", "RU"), ("3", "TU"), ("8", "SICCTLITE/LU"), ("15", "Alle"));
                    break;
                case "SetEnvironment":
                    RenderLabel(builder, 13, "col-3 text-end", "Setze folgende Umgebung");
                    RenderSelect(builder, 14, "col-9", "text-start selectWrapper form-control bg-dark text-light shadow w-auto", "bg-dark text-light",
                        script.SetEnvironment.environment, value => script.SetEnvironment.environment = value,
                        ("PU", "PU"), ("RU", "RU"), ("TU", "TU"));
                    break;
                case "SetIdle":
                    RenderIdle(builder, 15, brick, script);
                    break;
                case "SetTerminalSignOff":
                    RenderLabel(builder, 16, "col-3 text-end", "Terminal-Sign-Off Timeout");
                    builder.OpenElement(17, "div");
                    builder.AddAttribute(18, "class", "col-6");
                    // The range input is bound on oninput, so the span after it shows the timeout
                    // while the slider is dragged. The column class is null because the input
                    // shares the col-6 div opened just above with that span.
                    RenderInput(builder, 19, null, "range", "w-75 mt-1 me-2", script.SetTerminalSignOff.terminalSignOffTimeout, value => script.SetTerminalSignOff.terminalSignOffTimeout = value, min: "120", max: "999", eventName: "oninput");
                    builder.OpenElement(20, "span");
                    builder.AddContent(21, script.SetTerminalSignOff.terminalSignOffTimeout);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(22, "<div class=\"col-3\"></div>");
                    break;
                case "SetKioskMode":
                    // The label text is chosen from the current value and is redrawn after each
                    // toggle, because the change event re-renders the component.
                    RenderLabel(builder, 23, "col-3 text-end", script.SetKioskMode.kioskMode ? "Kiosk-Mode einschalten" : "Kiosk-Mode ausschalten");
                    RenderSwitch(builder, 24, "col-9", "form-switch", script.SetKioskMode.kioskMode, value => script.SetKioskMode.kioskMode = value);
                    break;
                case "GetNetworkConfiguration":
                    RenderLabel(builder, 25, "col-3 text-end", "Netzwerkkonfiguration für Interface");
                    RenderSelect(builder, 26, "col-9", "text-start selectWrapper form-control bg-dark text-light w-auto", "bg-dark text-light",
                        script.GetNetworkConfiguration.activeInterface, value => script.GetNetworkConfiguration.activeInterface = value, NetworkInterfaces);
                    break;
                case "SetNetworkConfiguration":
                    RenderLabel(builder, 27, "col-3 text-end", "Netzwerkkonfiguration für Interface");
                    RenderSelect(builder, 28, "col-3", "col-3 text-start selectWrapper form-control bg-dark text-light w-auto", "bg-dark text-light",
                        script.SetNetworkConfiguration.activeInterface, value => script.SetNetworkConfiguration.activeInterface = value, NetworkInterfaces);
                    RenderLabel(builder, 29, "col-3 text-end", "Netzwerk-Modus");
                    RenderSelect(builder, 30, "col-3", "col-3 text-start selectWrapper form-control bg-dark text-light w-auto", "bg-dark text-light",
                        script.SetNetworkConfiguration.networkMode, value => script.SetNetworkConfiguration.networkMode = value,
                        ("Dhcp", "Dhcp"), ("StaticIp", "Statische IP"), ("Rfc3927", "Link Local Ip"));
                    break;
                case "DHCPEnabled":
                    RenderLabel(builder, 31, "col-3 text-end", "Netzwerk-Modus");
                    builder.OpenElement(32, "div");
                    builder.AddAttribute(33, "class", "col-3");
                    builder.OpenElement(34, "select");
                    builder.AddAttribute(35, "class", "form-control bg-dark text-light w-auto networkModeOrga");
                    // Maps the bool to the select: the binder's current value is "Dhcp" when
                    // DHCPEnabled is true and "StaticIp" otherwise, null included. A change writes
                    // true only for "Dhcp"; for example, choosing "StaticIp" writes false.
                    builder.AddAttribute(35, "onchange", EventCallback.Factory.CreateBinder<string>(this, value => script.DHCPEnabled = value == "Dhcp", script.DHCPEnabled == true ? "Dhcp" : "StaticIp"));
                    builder.OpenElement(36, "option");
                    builder.AddAttribute(37, "value", "Dhcp");
                    builder.AddAttribute(38, "selected", script.DHCPEnabled);
                    builder.AddContent(39, "Dhcp");
                    builder.CloseElement();
                    builder.OpenElement(40, "option");
                    builder.AddAttribute(41, "value", "StaticIp");
                    builder.AddAttribute(42, "selected", !script.DHCPEnabled);
                    builder.AddContent(43, "Statische IP");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(44, "<div class=\"col-6\"></div>");
                    break;
                case "InitiateUpdate":
                    RenderInitiateUpdate(builder, 45, brick, script);
                    break;
                case "GetUpdateStatus":
                    RenderSwitchRow(builder, 46, "Update-Status abfragen", "col-9", script.GetUpdateStatus, value => script.GetUpdateStatus = value);
                    break;
                case "SetDisplaySettings":
                    RenderDisplaySettings(builder, 47, brick, script);
                    break;
                case "SetSoundSettings":
                    RenderSoundSettings(builder, 48, script);
                    break;
                case "SetPinEntry":
                    {
                        // The switch shows whether mode equals "scrambled". Its setter only writes
                        // this local copy, which is discarded after the render. The model changes
                        // in the click handler SetPinEntry, which flips mode; a mode holding any
                        // other text counts as off and becomes "scrambled" on the first click.
                        bool pinEntryMode = script.SetPinEntry.mode == "scrambled";
                        RenderLabel(builder, 49, "col-3 text-end", "Verwürfelung bei PIN-Eingabe");
                        RenderSwitch(builder, 50, "col-9", "form-switch", pinEntryMode, value => pinEntryMode = value, () => SetPinEntry(Bricks.IndexOf(brick)));
                        break;
                    }
                case "GetPinEntry":
                    RenderSwitchRow(builder, 51, "Erhalte PIN-Entry Information", "col-9", script.GetPinEntry, value => script.GetPinEntry = value);
                    break;
                case "SetRemotePin":
                    // Each of the four slots has its own select bound to remotepin1 through
                    // remotepin4, and all four use the RemotePinModes options.
                    RenderRemotePinSlot(builder, 52, "Slot-1", script.SetRemotePin.remotepin1, value => script.SetRemotePin.remotepin1 = value);
                    RenderRemotePinSlot(builder, 53, "Slot-2", script.SetRemotePin.remotepin2, value => script.SetRemotePin.remotepin2 = value);
                    RenderRemotePinSlot(builder, 54, "Slot-3", script.SetRemotePin.remotepin3, value => script.SetRemotePin.remotepin3 = value);
                    RenderRemotePinSlot(builder, 55, "Slot-4", script.SetRemotePin.remotepin4, value => script.SetRemotePin.remotepin4 = value);
                    break;
                case "SetRemoteParameter":
                    // Each of the two labels follows its switch's current value and changes text
                    // after the toggle re-renders the component.
                    RenderLabel(builder, 56, "col-3 text-end", script.SetRemoteParameter.remotePin ? "Remote SMC-B PIN einschalten" : "Remote SMC-B PIN ausschalten");
                    RenderSwitch(builder, 57, "col-3", "form-switch", script.SetRemoteParameter.remotePin, value => script.SetRemoteParameter.remotePin = value);
                    RenderLabel(builder, 58, "col-3 text-end", script.SetRemoteParameter.remotePairing ? "Remote Pairing einschalten" : "Remote Pairing ausschalten");
                    RenderSwitch(builder, 59, "col-3", "form-switch", script.SetRemoteParameter.remotePairing, value => script.SetRemoteParameter.remotePairing = value);
                    break;
                case "GetPairingInformation":
                    RenderSwitchRow(builder, 60, "Pairinginformation abfragen", "col-9 text-start", script.GetPairingInformation, value => script.GetPairingInformation = value);
                    break;
                case "DeletePairing":
                    RenderLabel(builder, 61, "col-3 mt-1 text-end", "Lösche folgenden Block:");
                    RenderSelect(builder, 62, "col-9 text-start", "selectWrapper form-control bg-dark text-light w-auto", "blockId bg-dark text-light",
                        script.DeletePairing.blockId, value => script.DeletePairing.blockId = value,
                        ("1", "Block 1"), ("2", "Block 2"), ("3", "Block 3"), ("0", "Alle"));
                    break;
                case "GetServiceAnnouncement":
                    RenderSwitchRow(builder, 63, "Service Announcement abfragen", "col-9 text-start", script.GetServiceAnnouncement, value => script.GetServiceAnnouncement = value);
                    break;
                case "SetServiceAnnouncement":
                    RenderServiceAnnouncement(builder, 64, brick, script);
                    break;
                case "GetPinpadInformation":
                    RenderSwitchRow(builder, 65, "PinPad-Information abfragen", "col-9", script.GetPinpadInformation, value => script.GetPinpadInformation = value);
                    break;
                case "SetPinpadConfiguration":
                    {
                        // The switch shows enabled == "enabled" and works like the PIN entry
                        // switch: PinPadEnable flips the string between "enabled" and "disabled"
                        // on click. The UDP port input allows 1024 to 65535.
                        bool pinpadEnabled = script.SetPinpadConfiguration.enabled == "enabled";
                        RenderLabel(builder, 66, "col-3 text-end", pinpadEnabled ? "Unterstützung PinPad einschalten" : "Unterstützung PinPad ausschalten");
                        RenderSwitch(builder, 67, "col-1 text-start", "form-switch", pinpadEnabled, value => pinpadEnabled = value, () => PinPadEnable(Bricks.IndexOf(brick)));
                        RenderLabel(builder, 68, "col-2 text-end", "UDP-Port");
                        RenderInput(builder, 69, "col-6 text-start", "number", "form-control bg-dark text-white w-auto", script.SetPinpadConfiguration.udpPort, value => script.SetPinpadConfiguration.udpPort = value, CultureInfo.InvariantCulture, "1024", "65535");
                        break;
                    }
                case "DeletePinpadPairing":
                    RenderSwitchRow(builder, 70, "PinPad-Pairing löschen", "col-9", script.DeletePinpadPairing, value => script.DeletePinpadPairing = value);
                    break;
                case "GetSelftestStatus":
                    RenderSelftestStatus(builder, 71, script);
                    break;
                case "TriggerPing":
                    RenderLabel(builder, 72, "col-3 text-end", "Ziel-IP-Adresse");
                    // The target address is bound as plain text; nothing here checks its format.
                    RenderInput(builder, 73, "col-3", "text", "form-control bg-dark text-white w-100", script.TriggerPing.targetIp, value => script.TriggerPing.targetIp = value, placeholder: "IP-Adresse...");
                    builder.AddMarkupContent(74, "<div class=\"col-6\"></div>");
                    break;
                case "SendAnnouncement":
                    RenderLabel(builder, 75, "col-6 text-end", "Sende Announcement an IP-Adresse");
                    RenderInput(builder, 76, "col-3 text-start", "text", "form-control bg-dark text-white w-100", script.SendAnnouncement.ipAddress, value => script.SendAnnouncement.ipAddress = value, placeholder: "IP-Adresse...");
                    builder.AddMarkupContent(77, "<div class=\"col-3\"></div>");
                    RenderLabel(builder, 78, "col-6 text-end mt-2", "UDP-Port");
                    // The port is parsed with the invariant culture, and 1024 to 65535 is only
                    // passed to the browser as min and max.
                    RenderInput(builder, 79, "col-5 text-start mt-2", "number", "form-control bg-dark text-white w-auto", script.SendAnnouncement.udpPort, value => script.SendAnnouncement.udpPort = value, CultureInfo.InvariantCulture, "1024", "65535");
                    builder.AddMarkupContent(80, "<div class=\"col-1\"></div>");
                    break;
                case "SetUserAndPassword":
                    RenderUserAndPassword(builder, 81, script);
                    break;
                case "GetWireguardInformation":
                    RenderSwitchRow(builder, 82, "Wireguard Konfiguration abfragen", "col-9", script.GetWireguardInformation, value => script.GetWireguardInformation = value);
                    builder.AddMarkupContent(83, "<div class=\"col-2\"></div>");
                    break;
                case "SwitchWireguard":
                    // The comparison with true makes a null value show the "ausschalten" label.
                    RenderLabel(builder, 84, "col-3 text-end", script.SwitchWireguard == true ? "Wireguard einschalten" : "Wireguard ausschalten");
                    RenderSwitch(builder, 85, "col-9", "form-switch", script.SwitchWireguard, value => script.SwitchWireguard = value);
                    builder.AddMarkupContent(86, "<div class=\"col-2\"></div>");
                    break;
            }
        }

        /// <summary>
        /// ntpActive is derived from active == "on". Turning the switch flips that string through
        /// NtpActive. While inactive, the server list is shown as plain text and both poll sliders
        /// are disabled, so only the switch can be changed.
        /// </summary>
        private void RenderNtpConfiguration(RenderTreeBuilder builder, int sequence, Brick brick, ScriptRequest script)
        {
            bool ntpActive = script.SetNtpConfiguration.active == "on";

            builder.OpenRegion(sequence);
            RenderLabel(builder, 0, "col-1 text-end mt-4", ntpActive ? "Aktivieren" : "Deaktivieren");
            // The setter only writes the local ntpActive. The model change comes from the click
            // handler, and the next render reads the flipped string again.
            RenderSwitch(builder, 1, "col-1 mt-4", "form-check form-switch", ntpActive, value => ntpActive = value, () => NtpActive(Bricks.IndexOf(brick)), "switch");
            RenderLabel(builder, 2, "col-2 text-end mt-2", "Server-Liste");
            if (ntpActive)
            {
                RenderInput(builder, 3, "col-2 text-start mt-2", "text", "form-control bg-dark text-light", script.SetNtpConfiguration.serverList, value => script.SetNtpConfiguration.serverList = value);
            }
            else
            {
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "col-2 text-start mt-2");
                builder.AddContent(6, script.SetNtpConfiguration.serverList);
                builder.CloseElement();
            }
            RenderLabel(builder, 7, "col-2 text-end mt-2", "Min Polling Intervall (CHRY)");
            RenderInput(builder, 8, "col-3 text-start mt-2", "range", "w-100", script.SetNtpConfiguration.minPollInterval, value => script.SetNtpConfiguration.minPollInterval = value, min: "3", max: "16", disabled: !ntpActive, eventName: "oninput");
            // The slider holds an exponent and the column beside it shows two to that power. For
            // example, 6 shows 64; the range 3 to 16 shows 8 up to 65536, and the max slider's
            // range 4 to 17 shows 16 up to 131072.
            RenderValue(builder, 9, "col-1 text-start", null, Math.Pow(2d, script.SetNtpConfiguration.minPollInterval).ToString());
            builder.AddMarkupContent(10, "<div class=\"col-6\"></div>");
            RenderLabel(builder, 11, "col-2 text-end mt-2", "Max Polling Intervall (CHRY)");
            RenderInput(builder, 12, "col-3 text-start mt-2", "range", "w-100", script.SetNtpConfiguration.maxPollInterval, value => script.SetNtpConfiguration.maxPollInterval = value, min: "4", max: "17", disabled: !ntpActive, eventName: "oninput");
            RenderValue(builder, 13, "col-1 text-start", null, Math.Pow(2d, script.SetNtpConfiguration.maxPollInterval).ToString());
            builder.CloseRegion();
        }

        /// <summary>
        /// Draws the idle text input, the switch that selects the ".ORIGINAL." marker, and while
        /// that marker is not in the text, four buttons that append placeholder tokens. Every
        /// button and the switch go through handlers that look the brick up by index and rewrite
        /// idleScreenMessage.
        /// </summary>
        private void RenderIdle(RenderTreeBuilder builder, int sequence, Brick brick, ScriptRequest script)
        {
            // Containment is tested here, but the input below is disabled only when the text is
            // exactly ".ORIGINAL.". A text such as ".ORIGINAL. x" turns the switch on and hides
            // the token buttons, yet leaves the input editable.
            bool originalIdleActive = script.SetIdle.idleScreenMessage?.Contains(".ORIGINAL.") == true;

            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-12");
            builder.AddAttribute(2, "id", "idleWrapper");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row align-items-center");
            RenderLabel(builder, 5, "col-2 text-end", "Idle-Bildschirmtext");
            RenderInput(builder, 6, "col-6 text-start", "text", "form-control bg-dark text-white", script.SetIdle.idleScreenMessage, value => script.SetIdle.idleScreenMessage = value,
                placeholder: "Idle-Text...", disabled: script.SetIdle.idleScreenMessage == ".ORIGINAL.");
            // Clicking runs idleOriginal, which replaces the whole text; the setter only changes
            // the local copy.
            RenderSwitch(builder, 7, "col-1 text-end", "form-switch", originalIdleActive, value => originalIdleActive = value, () => idleOriginal(Bricks.IndexOf(brick)), title: "Zurücksetzen auf Originaltext");
            builder.AddMarkupContent(8, "<div class=\"col-3 text-start\">Originaler Bildschirmtext</div>");
            // The token buttons appear only while the original-text switch is off, so no token can
            // be appended to the marker.
            if (!originalIdleActive)
            {
                builder.AddMarkupContent(9, "<div class=\"col-1\"></div>");
                RenderIdleButton(builder, 10, "Gerätename", () => idleSicctName(Bricks.IndexOf(brick)));
                RenderIdleButton(builder, 11, "Seriennummer", () => idleSicctSerial(Bricks.IndexOf(brick)));
                RenderIdleButton(builder, 12, "IP-Adresse", () => idleIpAdress(Bricks.IndexOf(brick)));
                RenderIdleButton(builder, 13, "MAC-Adresse", () => idleMacAdress(Bricks.IndexOf(brick)));
                builder.AddMarkupContent(14, "<div class=\"col-3\"></div>");
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Each button sits in its own region, so the sequence numbers 0 to 5 can repeat across the
        /// four buttons.
        /// </summary>
        private void RenderIdleButton(RenderTreeBuilder builder, int sequence, string text, Action onClick)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-2 mt-3");
            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "class", "btn btn-sm btn-secondary w-100");
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddContent(5, text);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Draws the update URL, the file pick button with the chosen file name, and the firmware
        /// condition. The condition is a select over versions when that list is given, and free
        /// text otherwise.
        /// </summary>
        private void RenderInitiateUpdate(RenderTreeBuilder builder, int sequence, Brick brick, ScriptRequest script)
        {
            builder.OpenRegion(sequence);
            RenderLabel(builder, 0, "col-2 text-end", "Update-URL (nur CHRY)");
            RenderInput(builder, 1, "col-4", "text", "form-control bg-dark text-white", script.InitiateUpdate.updateUrl, value => script.InitiateUpdate.updateUrl = value, placeholder: "http://....");
            RenderLabel(builder, 2, "col-2 text-end", "Update-Datei");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "col-3");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "upload-area");
            builder.AddMarkupContent(7, "<label>Datei auswählen durch Anklicken...</label>");
            builder.OpenElement(8, "button");
            builder.AddAttribute(9, "class", "btn btn-secondary w-100 mt-1");
            // importFile stores the picked file in the first brick with id "InitiateUpdate" in
            // Bricks, which it finds itself, not in the brick whose button was clicked.
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, importFile));
            // The button shows the brick's stored updateFile name, or the placeholder text while
            // it is null.
            if (brick.brickContent!.InitiateUpdate.updateFile == null)
            {
                builder.AddMarkupContent(11, "<span>Keine Datei ausgewählt...</span>");
            }
            else
            {
                builder.OpenElement(12, "span");
                builder.AddContent(13, brick.brickContent.InitiateUpdate.updateFile);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(14, "<div class=\"col-1\"></div>");
            RenderLabel(builder, 15, "col-8 mt-2 text-end", "Update nur, falls Firmwareversion gleich");
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "col-3 mt-2");
            // Each version string becomes an option whose value and text are the same string.
            if (versions != null)
            {
                RenderSelect(builder, 18, null, null, "form-control bg-dark text-white w-auto", script.InitiateUpdate.condition, value => script.InitiateUpdate.condition = value,
                    versions.Select(version => (version, version)).ToArray());
            }
            else
            {
                RenderInput(builder, 19, null, "text", "form-control bg-dark text-white", script.InitiateUpdate.condition, value => script.InitiateUpdate.condition = value);
            }
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The minute and second fields show the brick's own timeout, and an edit writes the new sum
        /// back to that brick only.
        /// </summary>
        private void RenderDisplaySettings(RenderTreeBuilder builder, int sequence, Brick brick, ScriptRequest script)
        {
            // The touch sound switch shows touchSound == "on", and SetServiceScreenTouch flips the
            // string on click.
            bool screenTouchSound = script.SetDisplaySettings.touchSound == "on";

            builder.OpenRegion(sequence);
            RenderLabel(builder, 0, "col-2 text-end", "Helligkeit");
            // Brightness runs from 10 to 100 and is bound on oninput, so the percent value next to
            // it follows the slider while it is dragged.
            RenderInput(builder, 1, "col-3 text-start mt-1", "range", "w-100", script.SetDisplaySettings.brightness, value => script.SetDisplaySettings.brightness = value, min: "10", max: "100", eventName: "oninput");
            RenderValue(builder, 2, "col-1 text-start", "me-1", script.SetDisplaySettings.brightness, "%");
            RenderLabel(builder, 3, "col-2 text-end", "Bildschirm-Timeout");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-4 d-inline");
            // The minute field shows timeout / 60 and writes minutes * 60 plus the old remaining
            // seconds. Example for a whole-number timeout of 125 seconds: it shows 2, and entering
            // 3 stores 3 * 60 + 5 = 185.
            RenderInput(builder, 6, null, "number", "form-control bg-dark text-white text-center w-auto me-2 d-inline", script.SetDisplaySettings.timeout / 60, value => script.SetDisplaySettings.timeout = value * 60 + script.SetDisplaySettings.timeout % 60, CultureInfo.InvariantCulture, "0", "59");
            builder.AddMarkupContent(7, "<span class=\"d-inline\">min</span>");
            builder.CloseElement();
            RenderLabel(builder, 8, "col-2 text-end mt-2", "Berührungston");
            RenderSwitch(builder, 9, "col-3 text-start mt-2", "form-check form-switch", screenTouchSound, value => screenTouchSound = value, () => SetServiceScreenTouch(Bricks.IndexOf(brick)), "switch");
            builder.AddMarkupContent(10, "<div class=\"col-3\"></div>");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "col-4 mt-2");
            // The seconds field shows timeout % 60 and keeps the whole minutes when written.
            // Example: with 185 it shows 5, and entering 30 stores 185 / 60 * 60 + 30 = 180 + 30 =
            // 210.
            RenderInput(builder, 13, null, "number", "form-control bg-dark text-white text-center w-auto me-2 d-inline", script.SetDisplaySettings.timeout % 60, value => script.SetDisplaySettings.timeout = script.SetDisplaySettings.timeout / 60 * 60 + value, CultureInfo.InvariantCulture, "0", "59");
            builder.AddMarkupContent(14, "<span class=\"d-inline\">sec</span>");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Every control binds directly to a SetSoundSettings property, so no click handler is
        /// needed. Both volume sliders run from 0 to 100 on oninput and show their value with a
        /// percent sign.
        /// </summary>
        private void RenderSoundSettings(RenderTreeBuilder builder, int sequence, ScriptRequest script)
        {
            builder.OpenRegion(sequence);
            RenderLabel(builder, 0, "col-3 text-end", "Tastenklick");
            RenderSwitch(builder, 1, "col-3 tex-start", "form-check form-switch", script.SetSoundSettings.sound_keyClickEnabled, value => script.SetSoundSettings.sound_keyClickEnabled = value, role: "switch");
            RenderLabel(builder, 2, "col-2 text-end", "Lautstärke");
            RenderInput(builder, 3, "col-3 text-start", "range", "w-100", script.SetSoundSettings.sound_volume, value => script.SetSoundSettings.sound_volume = value, min: "0", max: "100", eventName: "oninput");
            RenderValue(builder, 4, "col-1 text-start", "me-1", script.SetSoundSettings.sound_volume, "%");
            RenderLabel(builder, 5, "col-3 text-end mt-2", "Akustische Signale");
            RenderSwitch(builder, 6, "col-3 tex-start mt-2", "form-check form-switch", script.SetSoundSettings.sound_acousticSignalingEnabled, value => script.SetSoundSettings.sound_acousticSignalingEnabled = value, role: "switch");
            RenderLabel(builder, 7, "col-2 text-end mt-2", "Lautstärke PIN Schutz");
            RenderInput(builder, 8, "col-3 text-start mt-2", "range", "w-100", script.SetSoundSettings.sound_pinNoiseVolume, value => script.SetSoundSettings.sound_pinNoiseVolume = value, min: "0", max: "100", eventName: "oninput");
            RenderValue(builder, 9, "col-1 mt-2", "me-1", script.SetSoundSettings.sound_pinNoiseVolume, "%");
            RenderLabel(builder, 10, "col-3 text-end mt-2", "Start Jingle");
            RenderSwitch(builder, 11, "col-3 tex-start mt-2", "form-check form-switch", script.SetSoundSettings.sound_jingleEnabled, value => script.SetSoundSettings.sound_jingleEnabled = value, role: "switch");
            builder.CloseRegion();
        }

        /// <summary>
        /// Both switches are derived from "on" strings and flipped by their click handlers. The
        /// interval slider is disabled while the announcement is inactive. The unicast port and
        /// address become inputs only while unicast is "on"; otherwise their current values are
        /// shown as text.
        /// </summary>
        private void RenderServiceAnnouncement(RenderTreeBuilder builder, int sequence, Brick brick, ScriptRequest script)
        {
            bool announcementActive = script.SetServiceAnnouncement.active == "on";
            bool announcementUnicast = script.SetServiceAnnouncement.unicast == "on";

            builder.OpenRegion(sequence);
            RenderLabel(builder, 0, "col-2 text-end", "Aktiv");
            RenderSwitch(builder, 1, "col-1 text-start", "form-check form-switch", announcementActive, value => announcementActive = value, () => SetServiceAnnouncementactive(Bricks.IndexOf(brick)), "switch");
            RenderLabel(builder, 2, "col-2 text-end", "Intervall");
            // The interval runs from 1 to 30, and the value column adds "min" as markup after the
            // number.
            RenderInput(builder, 3, "col-4", "range", "w-100", script.SetServiceAnnouncement.interval, value => script.SetServiceAnnouncement.interval = value, min: "1", max: "30", disabled: !announcementActive, eventName: "oninput");
            RenderValue(builder, 4, "col-2 text-start", "me-1", script.SetServiceAnnouncement.interval, "<span>min</span>");
            builder.AddMarkupContent(5, "<div class=\"col-1\"></div>");
            RenderLabel(builder, 6, "col-2 text-end", "Unicast");
            RenderSwitch(builder, 7, "col-1 text-start", "form-check form-switch", announcementUnicast, value => announcementUnicast = value, () => SetServiceAnnouncementunicast(Bricks.IndexOf(brick)), "switch");
            builder.AddMarkupContent(8, "<div class=\"col-2 text-end\"><label>Unicast Port</label><br></div>");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "col-2");
            // The string is compared directly, which at render time gives the same result as
            // announcementUnicast.
            if (script.SetServiceAnnouncement.unicast == "on")
            {
                RenderInput(builder, 11, null, "number", "form-control bg-dark text-light text-center", script.SetServiceAnnouncement.unicastPort, value => script.SetServiceAnnouncement.unicastPort = value, CultureInfo.InvariantCulture, "0", "65535");
            }
            else
            {
                builder.OpenElement(12, "div");
                builder.AddContent(13, script.SetServiceAnnouncement.unicastPort);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(14, "<div class=\"col-2 text-end\"><label>Unicast IP-Adresse</label><br></div>");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "col-2");
            if (script.SetServiceAnnouncement.unicast == "on")
            {
                // No type is given here, so the type attribute is left out and the browser treats
                // the input as its default text input.
                RenderInput(builder, 17, null, null, "form-control bg-dark text-light text-center", script.SetServiceAnnouncement.unicastIp, value => script.SetServiceAnnouncement.unicastIp = value);
            }
            else
            {
                builder.OpenElement(18, "div");
                builder.AddContent(19, script.SetServiceAnnouncement.unicastIp);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(20, "<div class=\"col-1\"></div>");
            builder.CloseRegion();
        }

        /// <summary>
        /// Draws sixteen checkboxes, each bound to one bool of GetSelftestStatus, inside a col-11
        /// row after an empty col-1 spacer.
        /// </summary>
        private void RenderSelftestStatus(RenderTreeBuilder builder, int sequence, ScriptRequest script)
        {
            builder.OpenRegion(sequence);
            builder.AddMarkupContent(0, "<div class=\"col-1\"></div>");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "col-11 row");
            RenderSelftestOption(builder, 3, "seAppletVersion", script.GetSelftestStatus.seAppletVersion, value => script.GetSelftestStatus.seAppletVersion = value);
            RenderSelftestOption(builder, 4, "seAppletAuthenticate", script.GetSelftestStatus.seAppletAuthenticate, value => script.GetSelftestStatus.seAppletAuthenticate = value);
            RenderSelftestOption(builder, 5, "seAppletSelftest", script.GetSelftestStatus.seAppletSelftest, value => script.GetSelftestStatus.seAppletSelftest = value);
            RenderSelftestOption(builder, 6, "seAppletEntropy", script.GetSelftestStatus.seAppletEntropy, value => script.GetSelftestStatus.seAppletEntropy = value);
            RenderSelftestOption(builder, 7, "openSsl", script.GetSelftestStatus.openSsl, value => script.GetSelftestStatus.openSsl = value);
            RenderSelftestOption(builder, 8, "configStore", script.GetSelftestStatus.configStore, value => script.GetSelftestStatus.configStore = value);
            RenderSelftestOption(builder, 9, "rootFs", script.GetSelftestStatus.rootFs, value => script.GetSelftestStatus.rootFs = value);
            RenderSelftestOption(builder, 10, "battery", script.GetSelftestStatus.battery, value => script.GetSelftestStatus.battery = value);
            RenderSelftestOption(builder, 11, "tslPu", script.GetSelftestStatus.tslPu, value => script.GetSelftestStatus.tslPu = value);
            RenderSelftestOption(builder, 12, "tslRu", script.GetSelftestStatus.tslRu, value => script.GetSelftestStatus.tslRu = value);
            RenderSelftestOption(builder, 13, "tslTu", script.GetSelftestStatus.tslTu, value => script.GetSelftestStatus.tslTu = value);
            RenderSelftestOption(builder, 14, "tslSicctliteclient", script.GetSelftestStatus.tslSicctliteclient, value => script.GetSelftestStatus.tslSicctliteclient = value);
            RenderSelftestOption(builder, 15, "slot1", script.GetSelftestStatus.slot1, value => script.GetSelftestStatus.slot1 = value);
            RenderSelftestOption(builder, 16, "slot2", script.GetSelftestStatus.slot2, value => script.GetSelftestStatus.slot2 = value);
            RenderSelftestOption(builder, 17, "slot3", script.GetSelftestStatus.slot3, value => script.GetSelftestStatus.slot3 = value);
            RenderSelftestOption(builder, 18, "slot4", script.GetSelftestStatus.slot4, value => script.GetSelftestStatus.slot4 = value);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The checkbox is bound like a switch: the checked attribute is formatted from the bool,
        /// and onchange writes the parsed bool back through setter.
        /// </summary>
        private void RenderSelftestOption(RenderTreeBuilder builder, int sequence, string name, bool value, Action<bool> setter)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-3 text-start");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "type", "checkbox");
            builder.AddAttribute(4, "class", "me-1");
            builder.AddAttribute(5, "checked", BindConverter.FormatValue(value));
            builder.AddAttribute(6, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            // The shown text comes from AttributeGetter.DisplayName, called with
            // CTAPIGetSelftestStatusRequest as type argument and the passed name string.
            builder.AddContent(7, AttributeGetter.DisplayName<CTAPIGetSelftestStatusRequest>(name));
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Draws the user select, the password type select, and the old and new password fields.
        /// The eye toggles of the two fields flip the component-wide flags showOldPassword and
        /// showNewPassword.
        /// </summary>
        private void RenderUserAndPassword(RenderTreeBuilder builder, int sequence, ScriptRequest script)
        {
            builder.OpenRegion(sequence);
            RenderLabel(builder, 0, "col-2 text-end", "Benutzer (nur CHRY)");
            RenderSelect(builder, 1, "col-4", null, "form-control bg-dark text-light shadow w-75",
                script.SetUserAndPassword.user, value => script.SetUserAndPassword.user = value,
                ("brirenex", "brirenex"), ("admin", "admin"));
            RenderLabel(builder, 2, "col-2 text-end", "Altes Passwort (optional)");
            RenderPasswordField(builder, 3, "col-3 text-start", showOldPassword, script.SetUserAndPassword.oldPassword, value => script.SetUserAndPassword.oldPassword = value, showOldPasswordClick);
            builder.AddMarkupContent(4, "<div class=\"col-1\"></div>");
            RenderLabel(builder, 5, "col-2 mt-2 text-end", "Passworttyp");
            RenderSelect(builder, 6, "col-4 mt-2", null, "form-select bg-dark text-light shadow w-75",
                script.SetUserAndPassword.passwordType, value => script.SetUserAndPassword.passwordType = value,
                ("Remote Management", "Remote Management"), ("SICCT Admin", "SICCT Admin"));
            RenderLabel(builder, 7, "col-2 mt-2 text-end", "Neues Passwort");
            RenderPasswordField(builder, 8, "col-3 mt-2 text-start", showNewPassword, script.SetUserAndPassword.newPassword, value => script.SetUserAndPassword.newPassword = value, showNewPasswordClick);
            builder.AddMarkupContent(9, "<div class=\"col-1\"></div>");
            builder.CloseRegion();
        }

        /// <summary>
        /// The input type switches between "text" and "password" based on visible, and the button
        /// shows the matching eye icon. The value itself stays bound the whole time, so toggling
        /// does not lose what was typed.
        /// </summary>
        private void RenderPasswordField(RenderTreeBuilder builder, int sequence, string columnClass, bool visible, string? value, Action<string?> setter, Action toggle)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", columnClass);
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "input-group");
            RenderInput(builder, 4, null, visible ? "text" : "password", "form-control bg-dark text-white", value, setter);
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "input-group-append");
            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "class", "btn btn-secondary");
            builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, toggle));
            builder.AddMarkupContent(10, visible ? EyeSlashIcon : EyeIcon);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Draws a slot label of one column and a select of two columns, so each slot takes three
        /// of the row's columns.
        /// </summary>
        private void RenderRemotePinSlot(RenderTreeBuilder builder, int sequence, string slot, string? value, Action<string?> setter)
        {
            builder.OpenRegion(sequence);
            RenderLabel(builder, 0, "col-1 text-end", slot);
            RenderSelect(builder, 1, "col-2", "selectWrapper form-control bg-dark w-auto", "bg-dark text-light", value, setter, RemotePinModes);
            builder.CloseRegion();
        }

        /// <summary>
        /// Puts a col-3 label next to a switch bound straight to a nullable bool; it is used for
        /// bricks that only enable or disable one request.
        /// </summary>
        private void RenderSwitchRow(RenderTreeBuilder builder, int sequence, string label, string columnClass, bool? value, Action<bool?> setter, string inputClass = "form-check-input")
        {
            builder.OpenRegion(sequence);
            RenderLabel(builder, 0, "col-3 text-end", label);
            RenderSwitch(builder, 1, columnClass, "form-switch", value, setter, inputClass: inputClass);
            builder.CloseRegion();
        }

        /// <summary>
        /// Generic so both bool and bool? values can be bound. When onClick is given it runs from
        /// the click event, and the toggle cases use it to change the model, while the setter only
        /// writes a local copy. Attributes passed as null, such as role or title, are left out of
        /// the markup.
        /// </summary>
        private void RenderSwitch<T>(RenderTreeBuilder builder, int sequence, string columnClass, string switchClass, T value, Action<T> setter,
            Action? onClick = null, string? role = null, string? title = null, string inputClass = "form-check-input")
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", columnClass);
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", switchClass);
            builder.OpenElement(4, "input");
            builder.AddAttribute(5, "type", "checkbox");
            builder.AddAttribute(6, "class", inputClass);
            builder.AddAttribute(7, "role", role);
            builder.AddAttribute(8, "title", title);
            if (onClick != null)
            {
                builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            }
            // The checked value and the onchange binder together act as a two-way binding.
            // SetUpdatesAttributeName tells the renderer that the change event updates "checked",
            // so its diff stays in line with what the browser shows.
            builder.AddAttribute(10, "checked", BindConverter.FormatValue(value));
            builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Wraps the input in a column div only when columnClass is given. The closing step checks
        /// the same condition, so the element stack stays balanced. Null min, max and placeholder
        /// values are left out of the markup, and a false disabled is omitted. eventName lets range
        /// inputs bind on "oninput" instead of the default "onchange".
        /// </summary>
        private void RenderInput<T>(RenderTreeBuilder builder, int sequence, string? columnClass, string? type, string cssClass, T value, Action<T> setter,
            CultureInfo? culture = null, string? min = null, string? max = null, string? placeholder = null, bool disabled = false, string eventName = "onchange")
        {
            builder.OpenRegion(sequence);
            if (columnClass != null)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", columnClass);
            }
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "type", type);
            builder.AddAttribute(4, "class", cssClass);
            builder.AddAttribute(5, "min", min);
            builder.AddAttribute(6, "max", max);
            builder.AddAttribute(7, "placeholder", placeholder);
            builder.AddAttribute(8, "disabled", disabled);
            builder.AddAttribute(9, "value", BindConverter.FormatValue(value, culture));
            // The binder parses with the same culture used for formatting, so a number written out
            // with the invariant culture reads back the same way.
            builder.AddAttribute(10, eventName, EventCallback.Factory.CreateBinder(this, setter, value, culture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            if (columnClass != null)
            {
                builder.CloseElement();
            }
            builder.CloseRegion();
        }

        /// <summary>
        /// Up to two wrapper divs are opened, one for columnClass and one for wrapperClass, only
        /// when those classes are given. They are closed in reverse order after the select. The
        /// params array lets callers pass tuples inline or a ready array such as NetworkInterfaces.
        /// </summary>
        private void RenderSelect<T>(RenderTreeBuilder builder, int sequence, string? columnClass, string? wrapperClass, string selectClass, T value, Action<T> setter,
            params (string Value, string Text)[] options)
        {
            // A null value becomes an empty string, so no option is marked selected unless one has
            // an empty value.
            string current = Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";

            builder.OpenRegion(sequence);
            if (columnClass != null)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", columnClass);
            }
            if (wrapperClass != null)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", wrapperClass);
            }
            builder.OpenElement(4, "select");
            builder.AddAttribute(5, "class", selectClass);
            builder.AddAttribute(6, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(7, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
            builder.SetUpdatesAttributeName("value");
            foreach ((string Value, string Text) option in options)
            {
                builder.OpenElement(8, "option");
                builder.AddAttribute(9, "value", option.Value);
                // Each option is compared by its value string. Example: an int value of 2 becomes
                // "2" and selects the option whose value is "2".
                builder.AddAttribute(10, "selected", option.Value == current);
                builder.AddContent(11, option.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
            if (wrapperClass != null)
            {
                builder.CloseElement();
            }
            if (columnClass != null)
            {
                builder.CloseElement();
            }
            builder.CloseRegion();
        }

        /// <summary>
        /// The value is added as text content, while suffixMarkup is added as raw markup. That is
        /// why callers can pass "%" or a span element as the suffix.
        /// </summary>
        private static void RenderValue(RenderTreeBuilder builder, int sequence, string columnClass, string? spanClass, object value, string? suffixMarkup = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", columnClass);
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", spanClass);
            builder.AddContent(4, value);
            builder.CloseElement();
            if (suffixMarkup != null)
            {
                builder.AddMarkupContent(5, suffixMarkup);
            }
            builder.CloseElement();
            builder.CloseRegion();
        }

        private static void RenderLabel(RenderTreeBuilder builder, int sequence, string columnClass, string text)
        {
            // The label is added as one markup block with the text inserted as it stands, so
            // callers pass fixed strings.
            builder.AddMarkupContent(sequence, $"<div class=\"{columnClass}\"><label>{text}</label></div>");
        }

        /// <summary>
        /// Wraps the given fragment in a ToolTip component with the tip text and a fixed "left"
        /// position. Its own region keeps the component's sequence numbers apart from the caller's.
        /// </summary>
        private static void RenderToolTip(RenderTreeBuilder builder, int sequence, string tip, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<ToolTip>(0);
            builder.AddComponentParameter(1, "Tip", tip);
            builder.AddComponentParameter(2, "Position", "left");
            builder.AddAttribute(3, "ChildContent", content);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private static RenderFragment CompatibilityBadge(string vendor)
        {
            // The vendor text is inserted into markup as it stands; callers pass only the two
            // fixed vendor strings.
            return fragmentBuilder => fragmentBuilder.AddMarkupContent(0, $"<div class=\"brickcompatibility\"><pem>{vendor}</pem></div>");
        }

        /// <summary>
        /// The Action and Func&lt;Task&gt; overloads only turn the handler into an EventCallback
        /// bound to this component, so the component re-renders after the click.
        /// </summary>
        private RenderFragment BrickAction(string cssClass, Action onClick, string icon)
        {
            return BrickAction(cssClass, EventCallback.Factory.Create<MouseEventArgs>(this, onClick), icon);
        }

        /// <summary>
        /// Used by the delete and fetch buttons, whose handlers return the Task from the parent
        /// callback.
        /// </summary>
        private RenderFragment BrickAction(string cssClass, Func<Task> onClick, string icon)
        {
            return BrickAction(cssClass, EventCallback.Factory.Create<MouseEventArgs>(this, onClick), icon);
        }

        /// <summary>
        /// Builds the clickable div that carries the action's CSS class and shows the icon markup.
        /// The fragment captures onClick, so each button keeps its own handler.
        /// </summary>
        private static RenderFragment BrickAction(string cssClass, EventCallback<MouseEventArgs> onClick, string icon)
        {
            return fragmentBuilder =>
            {
                fragmentBuilder.OpenElement(0, "div");
                fragmentBuilder.AddAttribute(1, "class", cssClass);
                fragmentBuilder.AddAttribute(2, "onclick", onClick);
                fragmentBuilder.AddMarkupContent(3, icon);
                fragmentBuilder.CloseElement();
            };
        }

        /// <summary>
        /// Runs after every render, not only the first. When alreadyStored is true and
        /// BricksOperation.equalToStoredScript reports a difference, it tells the parent through
        /// showStoredButton with false.
        /// </summary>
        protected override async void OnAfterRender(bool firstRender)
        {
            if ((alreadyStored == true) && !(BricksOperation.equalToStoredScript(Bricks)))
            {
                showStoredButton.InvokeAsync(false);
            }
        }

        /// <summary>
        /// Numbers the bricks of BricksOperation._myScript from 1 in list order; three bricks get
        /// 1, 2 and 3. It walks that list, not Bricks.
        /// </summary>
        public void setBrickOrder()
        {
            int order = 1;
            foreach (Brick brick in BricksOperation._myScript)
            {
                brick.brickOrder = order++;
            }
        }

        private void brickcopy(int index)
        {
            // A JSON round trip makes a deep copy, so the copy shares no ScriptRequest with the
            // original and later edits to one do not change the other.
            Brick newBrick = JsonSerializer.Deserialize<Brick>(JsonSerializer.Serialize<Brick>(Bricks[index]))!;
            // The copy goes directly after the original. Example: copying B in [A, B, C] gives [A,
            // B, B', C].
            Bricks.Insert(index+1, newBrick);
            setBrickOrder();
        }

        /// <summary>
        /// Needs index at least 1; the first brick has no up button. Example with [A, B, C] and
        /// index 1: A is inserted at 2 giving [A, B, A, C], and removing index 0 gives [B, A, C].
        /// </summary>
        private void brickup(int index)
        {
            Brick upBrick = Bricks[index-1];
            Bricks.Insert(index+1, upBrick);
            Bricks.RemoveAt(index-1);
            setBrickOrder();
        }

        /// <summary>
        /// Needs index at most Count - 2; the last brick has no down button. Example with [A, B, C]
        /// and index 1: B is inserted at 3 giving [A, B, C, B], and removing index 1 gives [A, C,
        /// B].
        /// </summary>
        private void brickdown(int index)
        {
            Brick downBrick = Bricks[index];
            Bricks.Insert(index+2, downBrick);
            Bricks.RemoveAt(index);
            setBrickOrder();
        }

        /// <summary>
        /// Switches between the marker and an empty text. Exactly ".ORIGINAL." becomes "", and any
        /// other text, even a typed one, is replaced by ".ORIGINAL.". Nothing happens when SetIdle
        /// is null.
        /// </summary>
        private void idleOriginal(int index)
        {
            Brick idleBrick = Bricks[index];
            if (idleBrick.brickContent.SetIdle != null)
            {
                string idleText = idleBrick.brickContent.SetIdle.idleScreenMessage ?? "";
                if (idleText == ".ORIGINAL.")
                {
                    idleText = "";
                }
                else
                {
                    idleText = ".ORIGINAL.";
                }
                idleBrick.brickContent.SetIdle.idleScreenMessage = idleText;
            }

        }
        /// <summary>
        /// Appends the ".NAME." token with a separating space unless it is already in the text.
        /// Example: "Praxis" becomes "Praxis .NAME.", an empty text becomes ".NAME.", and a second
        /// click changes nothing.
        /// </summary>
        private void idleSicctName(int index)
        {
            Brick idleBrick = Bricks[index];
            if (idleBrick.brickContent.SetIdle != null)
            {
                string idleText = idleBrick.brickContent.SetIdle.idleScreenMessage ?? "";
                if (!idleText.Contains(".NAME."))
                {
                    if (idleText.Length > 0)
                    {
                        idleText += " ";
                    }
                    idleText += ".NAME.";
                    idleBrick.brickContent.SetIdle.idleScreenMessage = idleText;
                }
            }
        }

        /// <summary>
        /// Same rule as idleSicctName with the ".SN." token: it is added once, with a space only
        /// when the text is not empty.
        /// </summary>
        private void idleSicctSerial(int index)
        {
            Brick idleBrick = Bricks[index];
            if (idleBrick.brickContent.SetIdle != null)
            {
                string idleText = idleBrick.brickContent.SetIdle.idleScreenMessage ?? "";
                if (!idleText.Contains(".SN."))
                {
                    if (idleText.Length > 0)
                    {
                        idleText += " ";
                    }
                    idleText += ".SN.";
                    idleBrick.brickContent.SetIdle.idleScreenMessage = idleText;
                }
            }
        }
        /// <summary>
        /// Same rule with the ".IP." token. A null message counts as empty, so the token then
        /// stands alone.
        /// </summary>
        private void idleIpAdress(int index)
        {
            Brick idleBrick = Bricks[index];
            if (idleBrick.brickContent.SetIdle != null)
            {
                string idleText = idleBrick.brickContent.SetIdle.idleScreenMessage ?? "";
                if (!idleText.Contains(".IP."))
                {
                    if (idleText.Length > 0)
                    {
                        idleText += " ";
                    }
                    idleText += ".IP.";
                    idleBrick.brickContent.SetIdle.idleScreenMessage = idleText;
                }
            }
        }
        /// <summary>
        /// Same rule with the ".MAC." token. Each of the four buttons checks only for its own
        /// token, so tokens can be added in any order.
        /// </summary>
        private void idleMacAdress(int index)
        {
            Brick idleBrick = Bricks[index];
            if (idleBrick.brickContent.SetIdle != null)
            {
                string idleText = idleBrick.brickContent.SetIdle.idleScreenMessage ?? "";
                if (!idleText.Contains(".MAC."))
                {
                    if (idleText.Length > 0)
                    {
                        idleText += " ";
                    }
                    idleText += ".MAC.";
                    idleBrick.brickContent.SetIdle.idleScreenMessage = idleText;
                }
            }

        }

        /// <summary>
        /// Flips active between "on" and "off". Any value other than "on", null included, becomes
        /// "on".
        /// </summary>
        private void SetServiceAnnouncementactive(int index)
        {
            Brick sABrick = Bricks[index];
            if (sABrick.brickContent.SetServiceAnnouncement != null)
            {
                if (sABrick.brickContent.SetServiceAnnouncement.active == "on")
                {
                    sABrick.brickContent.SetServiceAnnouncement.active = "off";
                }
                else
                {
                    sABrick.brickContent.SetServiceAnnouncement.active = "on";
                }
            }
        }
        /// <summary>
        /// Flips unicast the same way. The next render then shows or hides the port and address
        /// inputs to match.
        /// </summary>
        private void SetServiceAnnouncementunicast(int index)
        {
            Brick sABrick = Bricks[index];
            if (sABrick.brickContent.SetServiceAnnouncement != null)
            {
                if (sABrick.brickContent.SetServiceAnnouncement.unicast == "on")
                {
                    sABrick.brickContent.SetServiceAnnouncement.unicast = "off";
                }
                else
                {
                    sABrick.brickContent.SetServiceAnnouncement.unicast = "on";
                }
            }
        }
        /// <summary>
        /// Flips touchSound between "on" and "off". Nothing happens when SetDisplaySettings is
        /// null.
        /// </summary>
        private void SetServiceScreenTouch(int index)
        {
            Brick brick = Bricks[index];
            if (brick.brickContent.SetDisplaySettings != null)
            {
                brick.brickContent.SetDisplaySettings.touchSound = brick.brickContent.SetDisplaySettings.touchSound == "on" ? "off" : "on";
            }
        }

        /// <summary>
        /// Flips mode between "scrambled" and "unscrambled". Any other value becomes "scrambled".
        /// </summary>
        private void SetPinEntry(int index)
        {
            Brick brick = Bricks[index];
            if (brick.brickContent.SetPinEntry != null)
            {
                brick.brickContent.SetPinEntry.mode = brick.brickContent.SetPinEntry.mode == "scrambled" ? "unscrambled" : "scrambled";
            }
        }
        /// <summary>
        /// Flips active between "on" and "off". The next render enables or disables the server list
        /// and the poll sliders to match.
        /// </summary>
        private void NtpActive(int index)
        {
            Brick brick = Bricks[index];
            if (brick.brickContent.SetNtpConfiguration != null)
            {
                brick.brickContent.SetNtpConfiguration.active = brick.brickContent.SetNtpConfiguration.active == "on" ? "off" : "on";
            }
        }

        /// <summary>
        /// Flips enabled between "enabled" and "disabled". Any other value becomes "enabled".
        /// </summary>
        private void PinPadEnable(int index)
        {
            Brick brick = Bricks[index];
            if (brick.brickContent.SetPinpadConfiguration != null)
            {
                brick.brickContent.SetPinpadConfiguration.enabled = brick.brickContent.SetPinpadConfiguration.enabled == "enabled" ? "disabled" : "enabled";
            }
        }

        /// <summary>
        /// Opens the platform file picker, stores the picked file's name and path in the component,
        /// and copies the name and the whole file content into the first InitiateUpdate brick. If
        /// reading throws, it resets the component fields and the brick's file name.
        /// </summary>
        private async Task importFile()
        {
            // The filter is given by extension on Windows and by MIME type on Android. No other
            // platform gets an entry here.
            FilePickerFileType fileType = new FilePickerFileType(
                new Dictionary<DevicePlatform, IEnumerable<string>> {
                    { DevicePlatform.WinUI, new[] { ".bin", ".dfu" } },
                    { DevicePlatform.Android, new[] {  "application/octet-stream" } }
                 });

            var fileResult = await FilePicker.PickAsync(
                new PickOptions
                {
                    PickerTitle = "Wählen Sie eine Update-Datei aus",
                    FileTypes = fileType,
                });

            // PickAsync returns null when the user cancels, and then nothing is changed.
            if (fileResult != null)
            {
                updateFileName = fileResult.FileName;
                updateFile = fileResult.FullPath;

                // The first brick with this id is used, whichever update brick's button started
                // the pick.
                Brick? importBrick = Bricks.Where(b => b.brickId == "InitiateUpdate").FirstOrDefault();

                if ((importBrick != null) && (updateFile != null))
                {
                    importBrick.brickContent!.InitiateUpdate!.updateFile = updateFileName!;

                    using (System.IO.FileStream fs = new System.IO.FileStream(updateFile!, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        try
                        {
                            // The whole file is read into one array sized from the stream length
                            // cast to int.
                            byte[] bytesUpdateFile = new byte[(int)fs.Length];
                            fs.Read(bytesUpdateFile, 0, (int)fs.Length);
                            importBrick.brickContent.InitiateUpdate!.updateFileBytes = bytesUpdateFile;
                        }
                        catch (Exception)
                        {
                            // Resets the component fields and the brick's file name, so the update
                            // brick's button shows the placeholder text again.
                            updateFile = null;
                            updateFileName = "Keine Datei ausgewählt";
                            importBrick.brickContent.InitiateUpdate!.updateFile = null;
                        }
                    }
                }
            }
        }

        private void showNewPasswordClick()
        {
            // Re-rendering after the click switches the new password input between plain text and
            // hidden.
            showNewPassword = !showNewPassword;
        }

        private void showOldPasswordClick()
        {
            // Switches the old password input the same way, independent of the new password flag.
            showOldPassword = !showOldPassword;
        }

    }
}
