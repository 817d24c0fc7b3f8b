/*
 * Renders one Blazor page as a render tree in three states: a waiting note while kt is null, an
 * error line with navigation and retry buttons when loaderror is set, and otherwise a full view.
 * The full view draws a static device preview beside a scrolling grid of sections. Each section
 * has tool-tipped action buttons in its heading and inputs bound two-way to members of kt or to
 * page fields such as deviceName, dhcp and newIpAddress. Buttons pass control to handler methods
 * of this class or to the navigation manager. One ModalDialog is always rendered last, its body
 * picked by the integer in action, and the component instance is captured into the ModalDialog
 * field that its close buttons call.
 */
using System;
using System.Linq;
using BRIRENEX.APP.Services;
using Microsoft.AspNetCore.Components;
using BRIRENEX.APP.Models;

namespace BRIRENEX.GO.Components.Pages
{
    public partial class DetailsOrga : ComponentBase
    {
        /// <summary>
        /// Runs on every render and rebuilds the whole frame list from the current field values;
        /// the renderer then compares it with the previous list and patches only what differs. Each
        /// frame carries a fixed sequence number tied to its call site, and the comparison uses
        /// these numbers to match old and new frames. Numbers must therefore stay constant per
        /// position and rise through the method, and they repeat inside loops by design. Because
        /// every input reads its field directly, a change a handler makes shows up only on the next
        /// render.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Emitted first in every state. The rules hide the body scrollbar and let only the
            // element with id details scroll vertically, capped at the viewport height minus 145
            // pixels, so on a 900-pixel-high window it stops at 755 pixels. A style element
            // applies to the whole document, so these body rules hold for as long as this page is
            // on screen, not only inside its own markup. The list-style rule removes bullets from
            // the pairing-block lists further down.
            __builder.AddMarkupContent(0, "<style>\r\n    body {\r\n        overflow: hidden;\r\n        height: 100%;\r\n    }\r\n\r\n    #details {\r\n        overflow-y: auto;\r\n        overflow-x: hidden;\r\n        max-height: calc(100vh - 145px);\r\n        padding-top: 50px;\r\n    }\r\n    ul {\r\n       list-style: none;\r\n    }\r\n\r\n</style>\r\n\r\n");
            // The header row sits outside the state switch below, so the title and rule show while
            // loading, on error and in the full view alike.
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "row");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "col-sm-9");
            __builder.OpenElement(5, "h2");
            // The icon and the opening words are fixed markup. The text ends in an opening quote
            // that the terminal name and the next frame's closing quote complete.
            __builder.AddMarkupContent(6, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1em\" height=\"1em\" fill=\"currentColor\" class=\"bi bi-zoom-in\" viewBox=\"0 0 16 16\" data-toggle=\"tooltip\" title=\"Detailansicht...\"><path fill-rule=\"evenodd\" d=\"M6.5 12a5.5 5.5 0 1 0 0-11 5.5 5.5 0 0 0 0 11zM13 6.5a6.5 6.5 0 1 1-13 0 6.5 6.5 0 0 1 13 0z\"></path>\r\n                <path d=\"M10.344 11.742c.03.04.062.078.098.115l3.85 3.85a1 1 0 0 0 1.415-1.414l-3.85-3.85a1.007 1.007 0 0 0-.115-.1 6.538 6.538 0 0 1-1.398 1.4z\"></path>\r\n                <path fill-rule=\"evenodd\" d=\"M6.5 3a.5.5 0 0 1 .5.5V6h2.5a.5.5 0 0 1 0 1H7v2.5a.5.5 0 0 1-1 0V7H3.5a.5.5 0 0 1 0-1H6V3.5a.5.5 0 0 1 .5-.5z\"></path></svg>\r\n            Details zum Kartenterminal \"");
            // AddContent writes sicctTerminalname as a text frame, so the renderer escapes any
            // markup characters it contains instead of interpreting them.
            __builder.AddContent(7, this.sicctTerminalname);
            __builder.AddMarkupContent(8, "\"\r\n        ");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(9, "\r\n    ");
            // A full-width col-12 rule. After the col-9 heading column it cannot fit in the same
            // twelve-column line, so it wraps below the title.
            __builder.AddMarkupContent(10, "<div class=\"col-sm-12\"><hr></div>");
            __builder.CloseElement();
            // Three-way state switch. The null check on kt comes first, so while kt is null the
            // waiting note shows even if loaderror is already set. The error branch runs only when
            // kt exists and loaderror is non-null, and the full view needs kt set and loaderror
            // null. Everything in the full view reads kt members without further null checks,
            // which this order makes possible.
            if (this.kt == null)
            {
                // Offers no buttons, so the page leaves this state only when a later render finds
                // kt set.
                __builder.AddMarkupContent(11, "<p><em>Attribute zum Kartenterminal werden abgefragt...</em></p>");
            }
            else if (this.loaderror != null)
            {
                __builder.OpenElement(12, "p");
                __builder.AddAttribute(13, "class", "fw-bold text-danger");
                // loaderror goes in as a text frame and is escaped, unlike the modal messages
                // further down, which are cast to MarkupString.
                __builder.AddContent(14, this.loaderror);
                __builder.CloseElement();
                __builder.AddMarkupContent(15, "\r\n    ");
                __builder.OpenElement(16, "div");
                __builder.AddAttribute(17, "class", "row");
                __builder.OpenElement(18, "div");
                __builder.AddAttribute(19, "class", "col");
                __builder.OpenElement(20, "button");
                __builder.AddAttribute(21, "class", "btn btn-outline-dark");
                // NavigateTo receives a relative path with forceLoad false and replace false. The
                // router therefore switches pages inside the running app and pushes a history
                // entry instead of reloading the browser or replacing the current entry.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(22, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((Microsoft.AspNetCore.Components.Web.MouseEventArgs n) =>
                {
                    this.navigationManager.NavigateTo("kartenterminalsdetails", false, false);
                    return;
                })));
                __builder.AddMarkupContent(23, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-skip-start\" viewBox=\"0 0 16 16\"><path d=\"M4 4a.5.5 0 0 1 1 0v3.248l6.267-3.636c.52-.302 1.233.043 1.233.696v7.384c0 .653-.713.998-1.233.696L5 8.752V12a.5.5 0 0 1-1 0zm7.5.633L5.696 8l5.804 3.367z\"></path></svg>\r\n                Kartenterminals\r\n            ");
                __builder.CloseElement();
                __builder.AddMarkupContent(24, "\r\n            ");
                __builder.OpenElement(25, "button");
                __builder.AddAttribute(26, "class", "btn btn-outline-dark ms-2");
                // ReInitializeAttributes is wrapped as a Func<Task>. The EventCallback awaits it
                // and re-renders the page when the task completes, so the values the handler
                // leaves in kt and loaderror decide which of the three states the next render
                // shows.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(27, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(this.ReInitializeAttributes)));
                __builder.AddMarkupContent(28, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-arrow-clockwise\" viewBox=\"0 0 16 16\"><path fill-rule=\"evenodd\" d=\"M8 3a5 5 0 1 0 4.546 2.914.5.5 0 0 1 .908-.417A6 6 0 1 1 8 2v1z\"></path>\r\n                    <path d=\"M8 4.466V.534a.25.25 0 0 1 .41-.192l2.36 1.966c.12.1.12.284 0 .384L8.41 4.658A.25.25 0 0 1 8 4.466z\"></path></svg>\r\n                Abfrage wiederholen\r\n            ");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                // First row of the full view: back and script buttons in the left column, the
                // retry button in the right column. The two plain col divs split the row evenly.
                __builder.OpenElement(29, "div");
                __builder.AddAttribute(30, "class", "row");
                __builder.OpenElement(31, "div");
                __builder.AddAttribute(32, "class", "col");
                __builder.OpenElement(33, "button");
                __builder.AddAttribute(34, "class", "btn btn-outline-dark");
                // Same navigation as in the error branch: a client-side route change with a
                // history entry and no reload.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(35, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Action<Microsoft.AspNetCore.Components.Web.MouseEventArgs>((Microsoft.AspNetCore.Components.Web.MouseEventArgs n) =>
                {
                    this.navigationManager.NavigateTo("kartenterminalsdetails", false, false);
                    return;
                })));
                __builder.AddMarkupContent(36, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-skip-start\" viewBox=\"0 0 16 16\"><path d=\"M4 4a.5.5 0 0 1 1 0v3.248l6.267-3.636c.52-.302 1.233.043 1.233.696v7.384c0 .653-.713.998-1.233.696L5 8.752V12a.5.5 0 0 1-1 0zm7.5.633L5.696 8l5.804 3.367z\"></path></svg>\r\n                Kartenterminals\r\n            ");
                __builder.CloseElement();
                __builder.AddMarkupContent(37, "\r\n            ");
                __builder.OpenElement(38, "button");
                __builder.AddAttribute(39, "class", "btn btn-outline-dark ms-2");
                // generateScript runs with no arguments. As with every handler wired through
                // EventCallback here, the page re-renders after its task finishes.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(40, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(this.generateScript)));
                __builder.AddMarkupContent(41, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-bricks\" viewBox=\"0 0 16 16\"><path d=\"M0 .5A.5.5 0 0 1 .5 0h15a.5.5 0 0 1 .5.5v3a.5.5 0 0 1-.5.5H14v2h1.5a.5.5 0 0 1 .5.5v3a.5.5 0 0 1-.5.5H14v2h1.5a.5.5 0 0 1 .5.5v3a.5.5 0 0 1-.5.5H.5a.5.5 0 0 1-.5-.5v-3a.5.5 0 0 1 .5-.5H2v-2H.5a.5.5 0 0 1-.5-.5v-3A.5.5 0 0 1 .5 6H2V4H.5a.5.5 0 0 1-.5-.5zM3 4v2h4.5V4zm5.5 0v2H13V4zM3 10v2h4.5v-2zm5.5 0v2H13v-2zM1 1v2h3.5V1zm4.5 0v2h5V1zm6 0v2H15V1zM1 7v2h3.5V7zm4.5 0v2h5V7zm6 0v2H15V7zM1 13v2h3.5v-2zm4.5 0v2h5v-2zm6 0v2H15v-2z\"></path></svg>\r\n                Skript generieren\r\n            ");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(42, "\r\n        ");
                __builder.OpenElement(43, "div");
                // text-end pushes the retry button to the right edge of the second half of the
                // row.
                __builder.AddAttribute(44, "class", "col text-end");
                __builder.OpenElement(45, "button");
                __builder.AddAttribute(46, "class", "btn btn-outline-dark");
                // The retry button shares its handler with the error branch, so a retry from the
                // full view can also land the page in the error or waiting state.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(47, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(this.ReInitializeAttributes)));
                __builder.AddMarkupContent(48, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-arrow-clockwise\" viewBox=\"0 0 16 16\"><path fill-rule=\"evenodd\" d=\"M8 3a5 5 0 1 0 4.546 2.914.5.5 0 0 1 .908-.417A6 6 0 1 1 8 2v1z\"></path>\r\n                    <path d=\"M8 4.466V.534a.25.25 0 0 1 .41-.192l2.36 1.966c.12.1.12.284 0 .384L8.41 4.658A.25.25 0 0 1 8 4.466z\"></path></svg>\r\n                Abfrage wiederholen\r\n            ");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(49, "\r\n    ");
                // Second row of the full view: a col-2 preview column and a col-10 details column
                // fill the twelve-column grid exactly.
                __builder.OpenElement(50, "div");
                __builder.AddAttribute(51, "class", "row");
                __builder.OpenElement(52, "div");
                __builder.AddAttribute(53, "class", "col-2 mt-5");
                __builder.OpenElement(54, "div");
                // The preview is fixed markup built from CSS-positioned divs. Only the screen text
                // inside it depends on data.
                __builder.AddAttribute(55, "class", "ORGA-terminal mt-4");
                __builder.AddMarkupContent(56, "<div class=\"ORGA-card-slot\"></div>\r\n                ");
                __builder.OpenElement(57, "div");
                __builder.AddAttribute(58, "class", "ORGA-screen text-center");
                // The idle message is HTML-encoded before it is passed to setIdleCr. setIdleCr's
                // return value is inserted as raw markup through the MarkupString cast, so
                // characters typed into the message appear as text while whatever markup setIdleCr
                // returns is interpreted. GetValueOrDefault turns a null sys_ntp_enabled into
                // false. gui_idleMessage is also bound to a textarea below, so the preview follows
                // each committed edit on the next render.
                __builder.AddContent(59, (MarkupString)BRIRENEX.APP.Services.OrgaKTAttributes.setIdleCr(System.Net.WebUtility.HtmlEncode(this.kt.gui_idleMessage), this.kt.sys_ntp_enabled.GetValueOrDefault()));
                __builder.CloseElement();
                __builder.AddMarkupContent(60, "\r\n                ");
                __builder.AddMarkupContent(61, "<div class=\"ORGA-gematiktext\"><div>Zugelassen durch</div></div>\r\n                ");
                __builder.AddMarkupContent(62, "<div class=\"ORGA-gematiklogo\"><div style=\"font-weight:bolder\">gematik</div></div>\r\n                ");
                __builder.AddMarkupContent(63, "<div class=\"ORGA-arrow-key left\">&#9664</div>\r\n                ");
                __builder.AddMarkupContent(64, "<div class=\"ORGA-arrow-key right\">&#9658</div>\r\n                ");
                __builder.AddMarkupContent(65, "<div class=\"ORGA-arrow-key up\">&#9650</div>\r\n                ");
                __builder.AddMarkupContent(66, "<div class=\"ORGA-arrow-key down\">&#9660</div>\r\n                ");
                __builder.AddMarkupContent(67, "<div class=\"ORGA-orga-text\"><div style=\"font-weight:bolder\">ORGA</div></div>\r\n                ");
                __builder.AddMarkupContent(68, "<div class=\"ORGA-vertical-text\">ORGA</div>\r\n                <div class=\"ORGA-frame\"></div>\r\n                ");
                __builder.AddMarkupContent(69, "<div class=\"ORGA-vertical-text-neo\">Neo</div>\r\n                ");
                // The keypad is a static picture. No handlers are attached, so clicking the keys
                // does nothing.
                __builder.AddMarkupContent(70, "<div class=\"ORGA-keys\"><div class=\"ORGA-key\">1</div>\r\n                    <div class=\"ORGA-key\">2<span>ABC</span></div>\r\n                    <div class=\"ORGA-key\">3<span>DEF</span></div>\r\n                    <div class=\"ORGA-key\">4<span>GHI</span></div>\r\n                    <div class=\"ORGA-key\">5<span>JKL</span></div>\r\n                    <div class=\"ORGA-key\">6<span>MNO</span></div>\r\n                    <div class=\"ORGA-key\">7<span>PQRS</span></div>\r\n                    <div class=\"ORGA-key\">8<span>TUV</span></div>\r\n                    <div class=\"ORGA-key\">9<span>WXYZ</span></div>\r\n                    <div class=\"ORGA-key\">F1<span><b>---</b></span></div>\r\n                    <div class=\"ORGA-key\">0</div>\r\n                    <div class=\"ORGA-key\">\r\n                        F2<span><b>/</b></span></div></div>\r\n                ");
                __builder.AddMarkupContent(71, "<div class=\"ORGA-function-key stop\" data-id=\"kt.KartenterminalId\">Stop</div>\r\n                ");
                __builder.AddMarkupContent(72, "<div class=\"ORGA-function-key clear\" data-id=\"kt.KartenterminalId\">Clear</div>\r\n                ");
                __builder.AddMarkupContent(73, "<div class=\"ORGA-function-key menue\" data-id=\"kt.KartenterminalId\">Menu</div>\r\n                ");
                __builder.AddMarkupContent(74, "<div class=\"ORGA-function-key ok\" data-id=\"kt.KartenterminalId\">OK</div>\r\n                ");
                __builder.AddMarkupContent(75, "<div class=\"ORGA-logo-container\"><svg version=\"1.1\" id=\"Calque_1\" xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" x=\"0px\" y=\"0px\" viewBox=\"0 0 305 137\" style=\"enable-background:new 0 0 305 137\" xml:space=\"preserve\"><path d=\"M27.5,89.1V53h8.1v35.9h-8.1V89.1z\"></path>\r\n                    <path d=\"M45.5,34.3h143v6.5h-143V34.3z\"></path>\r\n                    <path d=\"M98.2,103.9c-5,0-9.8-1-12.7-1.9l1.2-6.9c3.1,0.8,7.5,1.3,10,1.3c5.4,0,9-1,9-7.3c0.2-0.2,0-1.7,0-1.9c-1.7,1.3-4,2.3-6.3,2.3C91.7,89.5,83,87.4,83,71c0-12.3,7.9-18.8,17.5-18.8c3.8,0,7.9,0.6,13.3,1.3v36.3C113.8,100.3,105.3,103.9,98.2,103.9z M105.7,60.1c-1.3-0.2-2.9-0.4-5.2-0.4c-6.7,0-9.4,5-9.4,11.7c0,8.6,3.5,11.5,8.6,11.5c2.3,0,4.4-1,6-1.7V60.1z\"></path>\r\n                    <path d=\"M129.1,73.5c0,7.9,4.6,9,10.6,9c2.3,0,6.3-0.4,9-1l1.2,6.7c-2.7,1-7.7,1.3-11.7,1.3c-10.6,0-17.1-3.8-17.1-18.1c0-14.6,6.9-19.4,16.3-19.4c9.6,0,13.6,6.9,13.6,18.1v3.1h-21.9V73.5z M136.8,58.7c-3.5,0-6.9,2.5-7.3,8.6H143C142.8,61.8,140.1,58.7,136.8,58.7z\"></path>\r\n                    <path d=\"M198.5,89.1V53h8.1v35.9h-8.1V89.1z\"></path>\r\n                    <path d=\"M239.4,60.9c-2.1-1-4.2-1.5-7.7-1.5c-5.2,0-9,3.1-9,11.5c0,8.1,2.1,11.7,10.8,11.7c2.7,0,4.6-0.6,6.7-0.8l1.2,6.7c-2.7,0.6-4.8,1.2-8.5,1.2c-13.4,0-18.6-5.4-18.6-18.8c0-11.3,6.7-18.6,17.3-18.6c4.8,0,7.9,1,10,2.3L239.4,60.9z\"></path>\r\n                    <path d=\"M261.9,89.9c-10.4,0-16.1-6.9-16.1-18.4c0-12.1,6.7-19.2,16.5-19.2c11.1,0,16.3,6.9,16.3,18.8C278.8,83.5,271.7,89.9,261.9,89.9z M262.3,59.1c-6.5,0-8.3,5.8-8.3,12.1c0,6.7,2.1,11.7,8.5,11.7c6.5,0,8.1-5.2,8.1-11.7C270.5,64.9,269,59.1,262.3,59.1z\"></path>\r\n                    <path d=\"M36.1,37.6c0,2.5-2.1,4.6-4.6,4.6s-4.6-2.1-4.6-4.6c0-2.5,2.1-4.6,4.6-4.6S36.1,34.9,36.1,37.6z\"></path>\r\n                    <path d=\"M207.1,37.6c0,2.5-2.1,4.6-4.6,4.6s-4.6-2.1-4.6-4.6c0-2.5,2.1-4.6,4.6-4.6C205.2,33,207.1,34.9,207.1,37.6z\"></path>\r\n                    <path d=\"M64.9,52c-5,0-9,3.1-11.1,4.8L53.6,57c-0.8-2.9-2.9-3.7-4.8-4h-3.1v35.9h8.1V62.8c1.5-1,5.2-3.1,8.6-3.1c4.6,0,5.4,2.3,5.4,7.5v21.9h8.1V66.2C75.7,58.7,75.1,52,64.9,52z\"></path>\r\n                    <path d=\"M177.5,52c-5,0-9,3.1-11.1,4.8l-0.2,0.2c-1-2.9-2.9-3.7-4.8-4h-3.1v35.9h8.1V62.8c1.5-1,5.2-3.1,8.6-3.1c4.6,0,5.4,2.3,5.4,7.5v21.9h8.1V66.2C188.5,58.7,187.7,52,177.5,52z\"></path></svg></div>");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(76, "\r\n        ");
                __builder.OpenElement(77, "div");
                __builder.AddAttribute(78, "class", "col-10");
                __builder.OpenElement(79, "div");
                // This is the element the page style targets by id. It is the only part of the
                // page that scrolls, and it holds every section card.
                __builder.AddAttribute(80, "id", "details");
                __builder.AddAttribute(81, "class", "row mt-4");
                __builder.OpenElement(82, "div");
                // Each section is a plain col div inside a row, so the section cards share the row
                // width and wrap according to the grid's column rules.
                __builder.AddAttribute(83, "class", "col");
                __builder.OpenElement(84, "div");
                __builder.AddAttribute(85, "class", "package");
                __builder.OpenElement(86, "h5");
                __builder.AddAttribute(87, "class", "text-center");
                __builder.AddMarkupContent(88, "\r\n                            Allgemein\r\n                            ");
                // Heading buttons are placed inside ToolTip components. Tip carries the hint text,
                // Position a placement string, and ChildContent the button itself. The button is
                // built by a lambda on its own builder, __builder2, whose sequence numbers
                // continue the outer count.
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(89);
                __builder.AddComponentParameter(90, "Tip", (object)("Kartenterminal neu starten"));
                __builder.AddComponentParameter(91, "Position", (object)("top"));
                __builder.AddAttribute(92, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(93, "button");
                    __builder2.AddAttribute(94, "class", "btn btn-secondary");
                    // openReboot is passed as a method group. EventCallback.Factory.Create accepts
                    // it without an explicit delegate and re-renders the page after it runs.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(95, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openReboot));
                    __builder2.AddMarkupContent(96, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-bootstrap-reboot\" viewBox=\"0 0 16 16\"><path d=\"M1.161 8a6.84 6.84 0 1 0 6.842-6.84.58.58 0 1 1 0-1.16 8 8 0 1 1-6.556 3.412l-.663-.577a.58.58 0 0 1 .227-.997l2.52-.69a.58.58 0 0 1 .728.633l-.332 2.592a.58.58 0 0 1-.956.364l-.643-.56A6.812 6.812 0 0 0 1.16 8z\"></path>\r\n                                        <path d=\"M6.641 11.671V8.843h1.57l1.498 2.828h1.314L9.377 8.665c.897-.3 1.427-1.106 1.427-2.1 0-1.37-.943-2.246-2.456-2.246H5.5v7.352zm0-3.75V5.277h1.57c.881 0 1.416.499 1.416 1.32 0 .84-.504 1.324-1.386 1.324h-1.6z\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.AddMarkupContent(97, "\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(98);
                __builder.AddComponentParameter(99, "Tip", (object)("Admin-Passwort neu setzen"));
                __builder.AddComponentParameter(100, "Position", (object)("top"));
                __builder.AddAttribute(101, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(102, "button");
                    __builder2.AddAttribute(103, "class", "btn btn-secondary");
                    // openPassword sits behind the second heading button. The action-5 modal body
                    // further down holds the password field and the setPassword button.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(104, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openPassword));
                    __builder2.AddMarkupContent(105, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-p-circle\" viewBox=\"0 0 16 16\"><path d=\"M1 8a7 7 0 1 0 14 0A7 7 0 0 0 1 8m15 0A8 8 0 1 1 0 8a8 8 0 0 1 16 0M5.5 4.002h2.962C10.045 4.002 11 5.104 11 6.586c0 1.494-.967 2.578-2.55 2.578H6.784V12H5.5zm2.77 4.072c.893 0 1.419-.545 1.419-1.488s-.526-1.482-1.42-1.482H6.778v2.97z\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.AddMarkupContent(106, "\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(107);
                __builder.AddComponentParameter(108, "Tip", (object)("Allgemeine Parameter setzen"));
                __builder.AddComponentParameter(109, "Position", (object)("top"));
                __builder.AddAttribute(110, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(111, "button");
                    __builder2.AddAttribute(112, "class", "btn btn-secondary");
                    // openConfig is the third heading button. The section's own inputs below write
                    // into kt or page fields as soon as they change, independently of this button.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(113, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openConfig));
                    __builder2.AddMarkupContent(114, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-terminal\" viewBox=\"0 0 16 16\"><path d=\"M6 9a.5.5 0 0 1 .5-.5h3a.5.5 0 0 1 0 1h-3A.5.5 0 0 1 6 9M3.854 4.146a.5.5 0 1 0-.708.708L4.793 6.5 3.146 8.146a.5.5 0 1 0 .708.708l2-2a.5.5 0 0 0 0-.708z\"></path>\r\n                                        <path d=\"M2 1a2 2 0 0 0-2 2v10a2 2 0 0 0 2 2h12a2 2 0 0 0 2-2V3a2 2 0 0 0-2-2zm12 1a1 1 0 0 1 1 1v10a1 1 0 0 1-1 1H2a1 1 0 0 1-1-1V3a1 1 0 0 1 1-1z\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(115, "\r\n                        <hr class=\"bg-light\">\r\n                        ");
                // A definition list used as a grid row: each col-4 label plus col-8 value adds up
                // to twelve columns, so every pair takes one grid line.
                __builder.OpenElement(116, "dl");
                __builder.AddAttribute(117, "class", "row");
                __builder.AddMarkupContent(118, "<dt class=\"col-4\">SICCT Gerätename</dt>\r\n                            ");
                __builder.OpenElement(119, "dd");
                __builder.AddAttribute(120, "class", "col-8");
                __builder.OpenElement(121, "input");
                __builder.AddAttribute(122, "type", "text");
                __builder.AddAttribute(123, "class", "form-control bg-dark text-light");
                // Bound to the page field deviceName rather than to a member of kt, so edits here
                // change that field and leave kt untouched.
                __builder.AddAttribute(124, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(deviceName));
                // Two-way binding in three parts. FormatValue turns the field into the value
                // attribute. CreateBinder writes the submitted text back into the field on the
                // change event. SetUpdatesAttributeName tells the renderer that the browser itself
                // edits value, so it does not push a stale value over the user's input. For a text
                // input, change fires once the edited field loses focus, not on every keystroke.
                __builder.AddAttribute(125, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => deviceName = __value, deviceName));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(126, "\r\n                            ");
                __builder.AddMarkupContent(127, "<dt class=\"col-4 mt-1\">Host Gerätename</dt>\r\n                            ");
                __builder.OpenElement(128, "dd");
                __builder.AddAttribute(129, "class", "col-8 mt-1");
                __builder.OpenElement(130, "input");
                __builder.AddAttribute(131, "type", "text");
                __builder.AddAttribute(132, "class", "form-control bg-dark text-light");
                __builder.AddAttribute(133, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.net_hostname));
                // Writes straight into kt.net_hostname. There is no separate draft copy, so the
                // edit is already in kt when any later handler reads it.
                __builder.AddAttribute(134, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.net_hostname = __value, kt.net_hostname));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(135, "\r\n                            ");
                __builder.AddMarkupContent(136, "<dt class=\"col-4 mt-3\">Idle Bildschirmtext</dt>\r\n                            ");
                __builder.OpenElement(137, "dd");
                __builder.AddAttribute(138, "class", "col-8 mt-3");
                __builder.OpenElement(139, "textarea");
                // The browser blocks typing beyond 46 characters. The limit exists only in the
                // markup, so a longer value that is already in kt is still shown in full and kept
                // unless the user edits it.
                __builder.AddAttribute(140, "maxlength", "46");
                __builder.AddAttribute(141, "rows", "2");
                __builder.AddAttribute(142, "class", "form-control bg-dark text-light");
                __builder.AddAttribute(143, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.gui_idleMessage));
                __builder.AddAttribute(144, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.gui_idleMessage = __value, kt.gui_idleMessage));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(145, "\r\n                            ");
                __builder.AddMarkupContent(146, "<dd class=\"col-12\"><hr class=\"bg-light\"></dd>\r\n                            ");
                __builder.AddMarkupContent(147, "<dt class=\"col-7\">Kiosk Modus</dt>\r\n                            ");
                __builder.OpenElement(148, "dd");
                __builder.AddAttribute(149, "class", "col-5");
                __builder.OpenElement(150, "div");
                __builder.AddAttribute(151, "class", "form-check form-switch");
                __builder.OpenElement(152, "input");
                __builder.AddAttribute(153, "class", "form-check-input");
                __builder.AddAttribute(154, "type", "checkbox");
                __builder.AddAttribute(155, "role", "switch");
                // Checkbox binding uses the checked attribute instead of value. The binder writes
                // the new boolean on change, and the next line marks checked as browser-updated so
                // the renderer does not reset the switch.
                __builder.AddAttribute(156, "checked", kt.gui_kioskModeEnabled);
                __builder.AddAttribute(157, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.gui_kioskModeEnabled = __value, kt.gui_kioskModeEnabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(158, "\r\n                            ");
                __builder.AddMarkupContent(159, "<dt class=\"col-7\">gSMC-KT Warnmeldung</dt>\r\n                            ");
                __builder.OpenElement(160, "dd");
                __builder.AddAttribute(161, "class", "col-5");
                __builder.OpenElement(162, "div");
                __builder.AddAttribute(163, "class", "form-check form-switch");
                __builder.OpenElement(164, "input");
                __builder.AddAttribute(165, "class", "form-check-input");
                __builder.AddAttribute(166, "type", "checkbox");
                __builder.AddAttribute(167, "role", "switch");
                // Same switch pattern, writing the gSMC-KT warning flag into
                // kt.gui_smkt_expirationWarningEnabled.
                __builder.AddAttribute(168, "checked", kt.gui_smkt_expirationWarningEnabled);
                __builder.AddAttribute(169, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.gui_smkt_expirationWarningEnabled = __value, kt.gui_smkt_expirationWarningEnabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(170, "\r\n                            ");
                __builder.AddMarkupContent(171, "<dt class=\"col-7\">CA Umgebung</dt>\r\n                            ");
                __builder.OpenElement(172, "dd");
                __builder.AddAttribute(173, "class", "col-5");
                __builder.OpenElement(174, "select");
                __builder.AddAttribute(175, "class", "form-select w-auto bg-dark text-light");
                // The select binds kt.sicct_tls_caList in both directions. Each option below also
                // sets selected by exact, case-sensitive string comparison, so a stored "PU" would
                // mark none of the lowercase options.
                __builder.AddAttribute(176, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sicct_tls_caList));
                __builder.AddAttribute(177, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_tls_caList = __value, kt.sicct_tls_caList));
                __builder.SetUpdatesAttributeName("value");
                __builder.OpenElement(178, "option");
                __builder.AddAttribute(179, "value", "pu");
                __builder.AddAttribute(180, "selected", kt.sicct_tls_caList == "pu");
                __builder.AddContent(181, "PU");
                __builder.CloseElement();
                __builder.AddMarkupContent(182, "\r\n                                    ");
                __builder.OpenElement(183, "option");
                __builder.AddAttribute(184, "value", "ru");
                __builder.AddAttribute(185, "selected", kt.sicct_tls_caList == "ru");
                __builder.AddContent(186, "RU");
                __builder.CloseElement();
                __builder.AddMarkupContent(187, "\r\n                                    ");
                __builder.OpenElement(188, "option");
                __builder.AddAttribute(189, "value", "tu");
                __builder.AddAttribute(190, "selected", kt.sicct_tls_caList == "tu");
                __builder.AddContent(191, "TU");
                __builder.CloseElement();
                __builder.AddMarkupContent(192, "\r\n                                    ");
                __builder.OpenElement(193, "option");
                __builder.AddAttribute(194, "value", "lu");
                __builder.AddAttribute(195, "selected", kt.sicct_tls_caList == "lu");
                __builder.AddContent(196, "LU");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(197, "\r\n                            ");
                __builder.AddMarkupContent(198, "<dd class=\"col-12\"><hr class=\"bg-light\"></dd>\r\n                            ");
                __builder.AddMarkupContent(199, "<dt class=\"col-7\">Seriennummer</dt>\r\n                            ");
                __builder.OpenElement(200, "dd");
                __builder.AddAttribute(201, "class", "col-5");
                // Read-only text. The serial number is shown but has no input, so nothing on this
                // page changes it.
                __builder.AddContent(202, kt.vendor_serialNumber);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(203, "\r\n                ");
                __builder.OpenElement(204, "div");
                __builder.AddAttribute(205, "class", "col");
                __builder.OpenElement(206, "div");
                __builder.AddAttribute(207, "class", "package");
                __builder.OpenElement(208, "h5");
                __builder.AddAttribute(209, "class", "text-center");
                __builder.AddMarkupContent(210, "\r\n                            Netzwerk\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(211);
                __builder.AddComponentParameter(212, "Tip", (object)("Eingegebene Netzwerkparameter setzen"));
                __builder.AddComponentParameter(213, "Position", (object)("top"));
                __builder.AddAttribute(214, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(215, "button");
                    __builder2.AddAttribute(216, "class", "btn btn-secondary");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(217, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openNetwork));
                    __builder2.AddMarkupContent(218, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-share\" viewBox=\"0 0 16 16\"><path d=\"M13.5 1a1.5 1.5 0 1 0 0 3 1.5 1.5 0 0 0 0-3M11 2.5a2.5 2.5 0 1 1 .603 1.628l-6.718 3.12a2.5 2.5 0 0 1 0 1.504l6.718 3.12a2.5 2.5 0 1 1-.488.876l-6.718-3.12a2.5 2.5 0 1 1 0-3.256l6.718-3.12A2.5 2.5 0 0 1 11 2.5m-8.5 4a1.5 1.5 0 1 0 0 3 1.5 1.5 0 0 0 0-3m11 5.5a1.5 1.5 0 1 0 0 3 1.5 1.5 0 0 0 0-3\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(219, "\r\n                        <hr class=\"bg-light\">\r\n                        ");
                __builder.OpenElement(220, "dl");
                __builder.AddAttribute(221, "class", "row");
                __builder.AddMarkupContent(222, "<dt class=\"col-6\">Aktive Schnittstelle</dt>\r\n                            ");
                // The interface name is a fixed literal and is not read from kt.
                __builder.AddMarkupContent(223, "<dd class=\"col-6\">\r\n                                ethernet\r\n                            </dd>\r\n                            ");
                __builder.AddMarkupContent(224, "<dd class=\"col-12\"><hr class=\"bg-light\"></dd>\r\n                            ");
                __builder.AddMarkupContent(225, "<dt class=\"col-6\">Netzwerk-Modus</dt>\r\n                            ");
                __builder.OpenElement(226, "dd");
                __builder.AddAttribute(227, "class", "col-6");
                __builder.OpenElement(228, "select");
                __builder.AddAttribute(229, "class", "form-select bg-dark text-light w-100 mb-2 networkMode");
                // The mode select binds the page field dhcp. The selected attributes on its
                // options come from kt.net_lan_dhcpEnabled, so the two sources meet in this one
                // element.
                __builder.AddAttribute(230, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(dhcp));
                __builder.AddAttribute(231, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => dhcp = __value, dhcp));
                __builder.SetUpdatesAttributeName("value");
                __builder.OpenElement(232, "option");
                __builder.AddAttribute(233, "value", "Dhcp");
                __builder.AddAttribute(234, "selected", kt.net_lan_dhcpEnabled);
                __builder.AddContent(235, "Dhcp");
                __builder.CloseElement();
                __builder.AddMarkupContent(236, "\r\n                                    ");
                __builder.OpenElement(237, "option");
                __builder.AddAttribute(238, "value", "StaticIp");
                // The negation means exactly one of the two options carries selected for any
                // boolean value of net_lan_dhcpEnabled.
                __builder.AddAttribute(239, "selected", !kt.net_lan_dhcpEnabled);
                __builder.AddContent(240, "Statische Ip");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                // The branch tests the page field dhcp, not kt.net_lan_dhcpEnabled. Only the exact
                // string "StaticIp" opens the editable fields; any other value, including null,
                // renders the read-only list. Choosing the static option stores "StaticIp" in dhcp
                // on change, and the next render swaps in the inputs.
                if (dhcp == "StaticIp")
                {
                    __builder.AddMarkupContent(241, "<dt class=\"col-6\">IP-Adresse</dt>\r\n                                ");
                    __builder.OpenElement(242, "dd");
                    __builder.AddAttribute(243, "class", "col-6");
                    __builder.OpenElement(244, "input");
                    __builder.AddAttribute(245, "type", "text");
                    __builder.AddAttribute(246, "class", "form-control bg-dark text-light");
                    // The address input binds newIpAddress, not kt.net_lan_ipAddr, so the
                    // read-only branch keeps showing the value from kt while a new address is
                    // typed here.
                    __builder.AddAttribute(247, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(newIpAddress));
                    __builder.AddAttribute(248, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => newIpAddress = __value, newIpAddress));
                    __builder.SetUpdatesAttributeName("value");
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(249, "\r\n                                ");
                    __builder.AddMarkupContent(250, "<dt class=\"col-6\">Gateway</dt>\r\n                                ");
                    __builder.OpenElement(251, "dd");
                    __builder.AddAttribute(252, "class", "col-6");
                    __builder.OpenElement(253, "input");
                    __builder.AddAttribute(254, "type", "text");
                    __builder.AddAttribute(255, "class", "form-control bg-dark text-light");
                    // Gateway, mask and DNS bind straight into kt. Unlike the address, edits here
                    // also appear in the read-only branch if the mode is switched back.
                    __builder.AddAttribute(256, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.net_lan_gatewayIpAddr));
                    __builder.AddAttribute(257, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.net_lan_gatewayIpAddr = __value, kt.net_lan_gatewayIpAddr));
                    __builder.SetUpdatesAttributeName("value");
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(258, "\r\n                                ");
                    __builder.AddMarkupContent(259, "<dt class=\"col-6\">Subnet-Maske</dt>\r\n                                ");
                    __builder.OpenElement(260, "dd");
                    __builder.AddAttribute(261, "class", "col-6");
                    __builder.OpenElement(262, "input");
                    __builder.AddAttribute(263, "type", "text");
                    __builder.AddAttribute(264, "class", "form-control bg-dark text-light");
                    __builder.AddAttribute(265, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.net_lan_subnetMask));
                    __builder.AddAttribute(266, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.net_lan_subnetMask = __value, kt.net_lan_subnetMask));
                    __builder.SetUpdatesAttributeName("value");
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(267, "\r\n                                ");
                    __builder.AddMarkupContent(268, "<dt class=\"col-6\">DNS</dt>\r\n                                ");
                    __builder.OpenElement(269, "dd");
                    __builder.AddAttribute(270, "class", "col-6");
                    __builder.OpenElement(271, "input");
                    __builder.AddAttribute(272, "type", "text");
                    __builder.AddAttribute(273, "class", "form-control bg-dark text-light");
                    __builder.AddAttribute(274, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.net_dns));
                    __builder.AddAttribute(275, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.net_dns = __value, kt.net_dns));
                    __builder.SetUpdatesAttributeName("value");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else
                {
                    __builder.AddMarkupContent(276, "<dt class=\"col-6\">IP-Adresse</dt>\r\n                                ");
                    __builder.OpenElement(277, "dd");
                    __builder.AddAttribute(278, "class", "col-6");
                    // Read-only branch: plain text frames from kt with no binders, so nothing in
                    // this branch writes back.
                    __builder.AddContent(279, kt.net_lan_ipAddr);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(280, "\r\n                                ");
                    __builder.AddMarkupContent(281, "<dt class=\"col-6\">Gateway</dt>\r\n                                ");
                    __builder.OpenElement(282, "dd");
                    __builder.AddAttribute(283, "class", "col-6");
                    __builder.AddContent(284, kt.net_lan_gatewayIpAddr);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(285, "\r\n                                ");
                    __builder.AddMarkupContent(286, "<dt class=\"col-6\">Subnet-Maske</dt>\r\n                                ");
                    __builder.OpenElement(287, "dd");
                    __builder.AddAttribute(288, "class", "col-6");
                    __builder.AddContent(289, kt.net_lan_subnetMask);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(290, "\r\n                                ");
                    __builder.AddMarkupContent(291, "<dt class=\"col-6\">DNS</dt>\r\n                                ");
                    __builder.OpenElement(292, "dd");
                    __builder.AddAttribute(293, "class", "col-6");
                    __builder.AddContent(294, kt.net_dns);
                    __builder.CloseElement();
                }
                // Rendered after both branches, so the port fields and MAC row appear in either
                // network mode.
                __builder.AddMarkupContent(295, "<dd class=\"col-12\"><hr class=\"bg-light\"></dd>\r\n                            ");
                __builder.AddMarkupContent(296, "<dt class=\"col-6\">SICCT UDP Port</dt>\r\n                            ");
                __builder.OpenElement(297, "dd");
                __builder.AddAttribute(298, "class", "col-3");
                __builder.OpenElement(299, "input");
                __builder.AddAttribute(300, "type", "number");
                // 65535 is the largest 16-bit port number. There is no min attribute, and min and
                // max only guide the browser control; the binder does not enforce them.
                __builder.AddAttribute(301, "max", "65535");
                __builder.AddAttribute(302, "class", "form-control bg-dark text-light");
                // Formatting and parsing use the invariant culture, so the number in the value
                // attribute does not depend on the culture the app runs under. The binder parses
                // the submitted text back into kt.sicct_udpPort.
                __builder.AddAttribute(303, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sicct_udpPort, System.Globalization.CultureInfo.InvariantCulture));
                __builder.AddAttribute(304, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_udpPort = __value, kt.sicct_udpPort, System.Globalization.CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                // The empty col-3 label fills the remaining width: col-6 label, col-3 input and
                // col-3 filler make twelve, so the TCP row starts on a fresh line.
                __builder.AddMarkupContent(305, "\r\n                            <dt class=\"col-3\"></dt>\r\n                            ");
                __builder.AddMarkupContent(306, "<dt class=\"col-6 mt-1\">SICCT TCP Port</dt>\r\n                            ");
                __builder.OpenElement(307, "dd");
                __builder.AddAttribute(308, "class", "col-3 mt-1");
                __builder.OpenElement(309, "input");
                __builder.AddAttribute(310, "type", "number");
                __builder.AddAttribute(311, "max", "65535");
                __builder.AddAttribute(312, "class", "form-control bg-dark text-light");
                // Same invariant-culture number binding as the UDP port, writing into
                // kt.sicct_tcpPort.
                __builder.AddAttribute(313, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sicct_tcpPort, System.Globalization.CultureInfo.InvariantCulture));
                __builder.AddAttribute(314, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_tcpPort = __value, kt.sicct_tcpPort, System.Globalization.CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(315, "\r\n                            <dt class=\"col-3\"></dt>\r\n                            ");
                __builder.AddMarkupContent(316, "<dd class=\"col-12\"><hr class=\"bg-light\"></dd>\r\n                            ");
                __builder.AddMarkupContent(317, "<dt class=\"col-6\">MAC-Adresse</dt>\r\n                            ");
                __builder.OpenElement(318, "dd");
                __builder.AddAttribute(319, "class", "col-6");
                // MAC address is display-only text from kt.
                __builder.AddContent(320, kt.net_lan_macAddr);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(321, "\r\n                ");
                __builder.OpenElement(322, "div");
                __builder.AddAttribute(323, "class", "col");
                __builder.OpenElement(324, "div");
                __builder.AddAttribute(325, "class", "package");
                __builder.OpenElement(326, "h5");
                __builder.AddAttribute(327, "class", "text-center");
                __builder.AddMarkupContent(328, "Produkt\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(329);
                __builder.AddComponentParameter(330, "Tip", (object)("Firmware-Update durchführen"));
                __builder.AddComponentParameter(331, "Position", (object)("top"));
                __builder.AddAttribute(332, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(333, "button");
                    __builder2.AddAttribute(334, "class", "btn btn-secondary");
                    // openUpdate is the only heading button in the product section. The firmware
                    // modal bodies for action 2 and action 12 below carry the actual file choice
                    // and the submit buttons.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(335, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openUpdate));
                    __builder2.AddMarkupContent(336, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-box-arrow-up\" viewBox=\"0 0 16 16\"><path fill-rule=\"evenodd\" d=\"M3.5 6a.5.5 0 0 0-.5.5v8a.5.5 0 0 0 .5.5h9a.5.5 0 0 0 .5-.5v-8a.5.5 0 0 0-.5-.5h-2a.5.5 0 0 1 0-1h2A1.5 1.5 0 0 1 14 6.5v8a1.5 1.5 0 0 1-1.5 1.5h-9A1.5 1.5 0 0 1 2 14.5v-8A1.5 1.5 0 0 1 3.5 5h2a.5.5 0 0 1 0 1z\"></path>\r\n                                        <path fill-rule=\"evenodd\" d=\"M7.646.146a.5.5 0 0 1 .708 0l3 3a.5.5 0 0 1-.708.708L8.5 1.707V10.5a.5.5 0 0 1-1 0V1.707L5.354 3.854a.5.5 0 1 1-.708-.708l3-3z\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(337, "\r\n                        <hr class=\"bg-light\">\r\n                        ");
                __builder.OpenElement(338, "dl");
                __builder.AddAttribute(339, "class", "row");
                __builder.AddMarkupContent(340, "<dt class=\"col-6\">Hersteller-ID</dt>\r\n                            ");
                __builder.OpenElement(341, "dd");
                __builder.AddAttribute(342, "class", "col-6");
                // The product rows are read-only text frames from kt. Each col-6 label and col-6
                // value pair fills one grid line.
                __builder.AddContent(343, kt.vendor_deviceManufacturerId);
                __builder.CloseElement();
                __builder.AddMarkupContent(344, "\r\n                            ");
                __builder.AddMarkupContent(345, "<dt class=\"col-6\">Produktkürzel</dt>\r\n                            ");
                __builder.OpenElement(346, "dd");
                __builder.AddAttribute(347, "class", "col-6");
                __builder.AddContent(348, kt.vendor_productName);
                __builder.CloseElement();
                __builder.AddMarkupContent(349, "\r\n                            ");
                __builder.AddMarkupContent(350, "<dt class=\"col-6\">Firmwaregruppenversion</dt>\r\n                            ");
                __builder.OpenElement(351, "dd");
                __builder.AddAttribute(352, "class", "col-6");
                __builder.AddContent(353, kt.update_allowedVersionSetId);
                __builder.CloseElement();
                __builder.AddMarkupContent(354, "\r\n                            ");
                __builder.AddMarkupContent(355, "<dt class=\"col-6\">Firmwareversion</dt>\r\n                            ");
                __builder.OpenElement(356, "dd");
                __builder.AddAttribute(357, "class", "col-6");
                __builder.AddContent(358, kt.sys_firmwareVersion);
                __builder.CloseElement();
                __builder.AddMarkupContent(359, "\r\n                            ");
                __builder.AddMarkupContent(360, "<dt class=\"col-6\">Firmware-Build-Datum</dt>\r\n                            ");
                __builder.OpenElement(361, "dd");
                __builder.AddAttribute(362, "class", "col-6");
                __builder.AddContent(363, kt.sys_firmwareBuildDate);
                __builder.CloseElement();
                __builder.AddMarkupContent(364, "\r\n                            ");
                __builder.AddMarkupContent(365, "<dt class=\"col-6\">Produkttyp</dt>\r\n                            ");
                __builder.OpenElement(366, "dd");
                __builder.AddAttribute(367, "class", "col-6");
                __builder.AddContent(368, kt.vendor_productName);
                __builder.CloseElement();
                __builder.AddMarkupContent(369, "\r\n                            ");
                __builder.AddMarkupContent(370, "<dt class=\"col-6\">Produkttypversion</dt>\r\n                            ");
                __builder.OpenElement(371, "dd");
                __builder.AddAttribute(372, "class", "col-6");
                __builder.AddContent(373, kt.vendor_productVersion);
                __builder.CloseElement();
                __builder.AddMarkupContent(374, "\r\n                            ");
                __builder.AddMarkupContent(375, "<dt class=\"col-6\">Produkt Webseite</dt>\r\n                            ");
                __builder.OpenElement(376, "dd");
                __builder.AddAttribute(377, "class", "col-6");
                __builder.AddContent(378, kt.vendor_url_productInfo);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(379, "\r\n                ");
                __builder.OpenElement(380, "div");
                __builder.AddAttribute(381, "class", "col");
                __builder.OpenElement(382, "div");
                __builder.AddAttribute(383, "class", "package");
                __builder.OpenElement(384, "h5");
                __builder.AddAttribute(385, "class", "text-center");
                __builder.AddMarkupContent(386, "\r\n                            Konnektorschnittstelle\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(387);
                __builder.AddComponentParameter(388, "Tip", (object)("Eingegebene Konnektor-Interface-Parameter setzen"));
                __builder.AddComponentParameter(389, "Position", (object)("top"));
                __builder.AddAttribute(390, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(391, "button");
                    __builder2.AddAttribute(392, "class", "btn btn-secondary");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(393, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openKonnektorInterface));
                    __builder2.AddMarkupContent(394, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-radioactive\" viewBox=\"0 0 16 16\"><path d=\"M8 1a7 7 0 1 0 0 14A7 7 0 0 0 8 1M0 8a8 8 0 1 1 16 0A8 8 0 0 1 0 8\"></path>\r\n                                        <path d=\"M9.653 5.496A3 3 0 0 0 8 5c-.61 0-1.179.183-1.653.496L4.694 2.992A5.97 5.97 0 0 1 8 2c1.222 0 2.358.365 3.306.992zm1.342 2.324a3 3 0 0 1-.884 2.312 3 3 0 0 1-.769.552l1.342 2.683c.57-.286 1.09-.66 1.538-1.103a6 6 0 0 0 1.767-4.624zm-5.679 5.548 1.342-2.684A3 3 0 0 1 5.005 7.820l-2.994-.18a6 6 0 0 0 3.306 5.728ZM10 8a2 2 0 1 1-4 0 2 2 0 0 1 4 0\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(395, "\r\n                        <hr class=\"bg-light\">\r\n                        ");
                __builder.OpenElement(396, "div");
                __builder.AddAttribute(397, "class", "row");
                __builder.OpenElement(398, "dl");
                __builder.AddAttribute(399, "class", "row");
                // The connector section nests a dl inside a row. Sub-headings use col-12 cells so
                // each starts on its own line.
                __builder.AddMarkupContent(400, "<dd class=\"col-12\"><h5>Announcement</h5></dd>\r\n                                ");
                // The range in the label text and the min and max attributes below state the same
                // bounds separately. Nothing links them, so changing one means changing the other
                // by hand.
                __builder.AddMarkupContent(401, "<dt class=\"col-7\">Announcement Intervall (0-3000)</dt>\r\n                                ");
                __builder.OpenElement(402, "dd");
                __builder.AddAttribute(403, "class", "col-3");
                __builder.OpenElement(404, "input");
                __builder.AddAttribute(405, "type", "number");
                __builder.AddAttribute(406, "min", "0");
                __builder.AddAttribute(407, "max", "3000");
                __builder.AddAttribute(408, "class", "form-control bg-dark text-light me-1");
                // Invariant-culture number binding into kt.sicct_announcementIntervalSec. A value
                // outside 0 to 3000 typed by hand still reaches kt, because the attributes only
                // guide the browser.
                __builder.AddAttribute(409, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sicct_announcementIntervalSec, System.Globalization.CultureInfo.InvariantCulture));
                __builder.AddAttribute(410, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_announcementIntervalSec = __value, kt.sicct_announcementIntervalSec, System.Globalization.CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(411, "\r\n                                ");
                // The unit cell completes the line: col-7 label, col-3 input and col-2 unit add up
                // to twelve.
                __builder.AddMarkupContent(412, "<dd class=\"col-2 mt-2\">sec</dd>\r\n                                ");
                __builder.AddMarkupContent(413, "<dt class=\"col-7 mt-1\">Announcement Unicast IP-Adresse</dt>\r\n                                ");
                __builder.OpenElement(414, "dd");
                __builder.AddAttribute(415, "class", "col-5 mt-1");
                __builder.OpenElement(416, "input");
                __builder.AddAttribute(417, "class", "bg-dark text-light form-control");
                __builder.AddAttribute(418, "type", "text");
                __builder.AddAttribute(419, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sicct_ipAddrUnicast));
                // Text binding straight into kt.sicct_ipAddrUnicast. The binder takes whatever
                // text is entered without checking the address format.
                __builder.AddAttribute(420, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_ipAddrUnicast = __value, kt.sicct_ipAddrUnicast));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(421, "\r\n                                ");
                __builder.AddMarkupContent(422, "<dd class=\"col-12\"><hr class=\"bg-light\"></dd>\r\n                                ");
                __builder.AddMarkupContent(423, "<dd class=\"col-12\"><h5>Keep Alive</h5></dd>\r\n                                ");
                __builder.AddMarkupContent(424, "<dt class=\"col-7\">Keep Alive Intervall (1-10)</dt>\r\n                                ");
                __builder.OpenElement(425, "dd");
                __builder.AddAttribute(426, "class", "col-3");
                __builder.OpenElement(427, "input");
                __builder.AddAttribute(428, "type", "number");
                __builder.AddAttribute(429, "min", "1");
                __builder.AddAttribute(430, "max", "10");
                __builder.AddAttribute(431, "class", "form-control bg-dark text-light me-1");
                __builder.AddAttribute(432, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sicct_keepAliveIntervalSec, System.Globalization.CultureInfo.InvariantCulture));
                // Keep-alive interval, bounded 1 to 10 by attributes only. The label, the
                // attributes and the unit cell follow the same twelve-column split as the
                // announcement row.
                __builder.AddAttribute(433, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_keepAliveIntervalSec = __value, kt.sicct_keepAliveIntervalSec, System.Globalization.CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(434, "\r\n                                ");
                __builder.AddMarkupContent(435, "<dd class=\"col-2 mt-2\">sec</dd>\r\n                                ");
                __builder.AddMarkupContent(436, "<dt class=\"col-7 mt-1\">Keep Alive Timeout (120-300)</dt>\r\n                                ");
                __builder.OpenElement(437, "dd");
                __builder.AddAttribute(438, "class", "col-3 mt-1");
                __builder.OpenElement(439, "input");
                __builder.AddAttribute(440, "type", "number");
                __builder.AddAttribute(441, "min", "120");
                __builder.AddAttribute(442, "max", "300");
                __builder.AddAttribute(443, "class", "form-control bg-dark text-light me-1");
                __builder.AddAttribute(444, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sicct_keepAliveTimeoutSec, System.Globalization.CultureInfo.InvariantCulture));
                // Keep-alive timeout binding. The 120 to 300 bounds in the label and in the
                // attributes must be kept in step by hand.
                __builder.AddAttribute(445, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_keepAliveTimeoutSec = __value, kt.sicct_keepAliveTimeoutSec, System.Globalization.CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(446, "\r\n                                ");
                __builder.AddMarkupContent(447, "<dd class=\"col-2 mt-3\">sec</dd>\r\n                                ");
                __builder.AddMarkupContent(448, "<dd class=\"col-12\"><hr class=\"bg-light\"></dd>\r\n                                ");
                __builder.AddMarkupContent(449, "<dd class=\"col-12\"><h5>Status</h5></dd>\r\n                                ");
                __builder.AddMarkupContent(450, "<dt class=\"col-7\">TLS Status Konnektor</dt>\r\n                                ");
                __builder.OpenElement(451, "dd");
                __builder.AddAttribute(452, "class", "col-5");
                // The status rows are read-only; their values come from kt as loaded and change
                // only when kt is reloaded.
                __builder.AddContent(453, kt.tls_connction_status);
                __builder.CloseElement();
                __builder.AddMarkupContent(454, "\r\n                                ");
                __builder.AddMarkupContent(455, "<dt class=\"col-7\">SICCT Session Status</dt>\r\n                                ");
                __builder.OpenElement(456, "dd");
                __builder.AddAttribute(457, "class", "col-5");
                __builder.AddContent(458, kt.sicct_session_status);
                __builder.CloseElement();
                __builder.AddMarkupContent(459, "\r\n                                ");
                __builder.AddMarkupContent(460, "<dt class=\"col-7\">VPN Status</dt>\r\n                                ");
                __builder.OpenElement(461, "dd");
                __builder.AddAttribute(462, "class", "col-5");
                // GetValueOrDefault maps a null net_vpn_connected to false, so an unknown state
                // reads as not active.
                __builder.AddContent(463, kt.net_vpn_connected.GetValueOrDefault() ? "aktiv" : "nicht aktiv");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(464, "\r\n                ");
                __builder.OpenElement(465, "div");
                __builder.AddAttribute(466, "class", "col");
                __builder.OpenElement(467, "div");
                __builder.AddAttribute(468, "class", "package");
                __builder.OpenElement(469, "h5");
                __builder.AddAttribute(470, "class", "text-center");
                __builder.AddMarkupContent(471, "\r\n                            SICCT Parameter\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(472);
                __builder.AddComponentParameter(473, "Tip", (object)("Eingegebene SICCT-Parameter setzen"));
                __builder.AddComponentParameter(474, "Position", (object)("top"));
                __builder.AddAttribute(475, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(476, "button");
                    __builder2.AddAttribute(477, "type", "button");
                    __builder2.AddAttribute(478, "class", "btn btn-secondary");
                    // openSICCT is the heading button for this section. The switches and timeouts
                    // below bind straight into kt members.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(479, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openSICCT));
                    __builder2.AddMarkupContent(480, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-arrows-collapse\" viewBox=\"0 0 16 16\"><path fill-rule=\"evenodd\" d=\"M1 8a.5.5 0 0 1 .5-.5h13a.5.5 0 0 1 0 1h-13A.5.5 0 0 1 1 8m7-8a.5.5 0 0 1 .5.5v3.793l1.146-1.147a.5.5 0 0 1 .708.708l-2 2a.5.5 0 0 1-.708 0l-2-2a.5.5 0 1 1 .708-.708L7.5 4.293V.5A.5.5 0 0 1 8 0m-.5 11.707-1.146 1.147a.5.5 0 0 1-.708-.708l2-2a.5.5 0 0 1 .708 0l2 2a.5.5 0 0 1-.708.708L8.5 11.707V15.5a.5.5 0 0 1-1 0z\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(481, "\r\n                        <hr class=\"bg-light\">\r\n                        ");
                __builder.OpenElement(482, "div");
                __builder.AddAttribute(483, "class", "row");
                __builder.OpenElement(484, "dl");
                __builder.AddAttribute(485, "class", "row");
                __builder.AddMarkupContent(486, "<dd class=\"col-12 mt-1\"><h5>Admin Session / Rechte</h5></dd>\r\n                                ");
                __builder.AddMarkupContent(487, "<dt class=\"col-7\">Admin Session</dt>\r\n                                ");
                __builder.OpenElement(488, "dd");
                __builder.AddAttribute(489, "class", "col-5");
                __builder.OpenElement(490, "div");
                __builder.AddAttribute(491, "class", "form-check form-switch");
                __builder.OpenElement(492, "input");
                __builder.AddAttribute(493, "class", "form-check-input");
                __builder.AddAttribute(494, "type", "checkbox");
                __builder.AddAttribute(495, "role", "switch");
                // Switch bound to kt.sicct_adminSessionEnabled using the same checked binding as
                // the other switches.
                __builder.AddAttribute(496, "checked", kt.sicct_adminSessionEnabled);
                __builder.AddAttribute(497, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_adminSessionEnabled = __value, kt.sicct_adminSessionEnabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(498, "\r\n                                ");
                __builder.AddMarkupContent(499, "<dt class=\"col-7 mt-1\">Set Status</dt>\r\n                                ");
                __builder.OpenElement(500, "dd");
                __builder.AddAttribute(501, "class", "col-5 mt-1");
                __builder.OpenElement(502, "div");
                __builder.AddAttribute(503, "class", "form-check form-switch");
                __builder.OpenElement(504, "input");
                __builder.AddAttribute(505, "class", "form-check-input");
                __builder.AddAttribute(506, "type", "checkbox");
                __builder.AddAttribute(507, "role", "switch");
                __builder.AddAttribute(508, "checked", kt.sicct_access_setStatusEnabled);
                __builder.AddAttribute(509, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_access_setStatusEnabled = __value, kt.sicct_access_setStatusEnabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(510, "\r\n                                ");
                __builder.AddMarkupContent(511, "<dt class=\"col-7 mt-1\">Download</dt>\r\n                                ");
                __builder.OpenElement(512, "dd");
                __builder.AddAttribute(513, "class", "col-5 mt-1");
                __builder.OpenElement(514, "div");
                __builder.AddAttribute(515, "class", "form-check form-switch");
                __builder.OpenElement(516, "input");
                __builder.AddAttribute(517, "class", "form-check-input");
                __builder.AddAttribute(518, "type", "checkbox");
                __builder.AddAttribute(519, "role", "switch");
                __builder.AddAttribute(520, "checked", kt.sicct_access_downloadEnabled);
                __builder.AddAttribute(521, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_access_downloadEnabled = __value, kt.sicct_access_downloadEnabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(522, "\r\n                                ");
                __builder.AddMarkupContent(523, "<dd class=\"col-12\"><hr class=\"bg-light\"></dd>\r\n                                ");
                __builder.AddMarkupContent(524, "<dd class=\"col-12 mt-1\"><h5>Protokoll</h5></dd>\r\n                                ");
                __builder.AddMarkupContent(525, "<dt class=\"col-7\">Block Read Timeout (5-60)</dt>\r\n                                ");
                __builder.OpenElement(526, "dd");
                __builder.AddAttribute(527, "class", "col-3");
                __builder.OpenElement(528, "input");
                __builder.AddAttribute(529, "type", "number");
                __builder.AddAttribute(530, "min", "5");
                __builder.AddAttribute(531, "max", "60");
                __builder.AddAttribute(532, "class", "form-control bg-dark text-light me-1");
                // Block read timeout bound with invariant culture. The label and attributes both
                // give 5 to 60, and as elsewhere the limits live only in the markup.
                __builder.AddAttribute(533, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sicct_blockReadTimeoutSec, System.Globalization.CultureInfo.InvariantCulture));
                __builder.AddAttribute(534, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_blockReadTimeoutSec = __value, kt.sicct_blockReadTimeoutSec, System.Globalization.CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(535, "\r\n                                ");
                __builder.AddMarkupContent(536, "<dd class=\"col-2 mt-2\">sec</dd>\r\n                                ");
                __builder.AddMarkupContent(537, "<dt class=\"col-7 mt-1\">Message Read Timeout (5-600)</dt>\r\n                                ");
                __builder.OpenElement(538, "dd");
                __builder.AddAttribute(539, "class", "col-3 mt-1");
                __builder.OpenElement(540, "input");
                __builder.AddAttribute(541, "type", "number");
                __builder.AddAttribute(542, "min", "5");
                __builder.AddAttribute(543, "max", "600");
                __builder.AddAttribute(544, "class", "form-control bg-dark text-light me-1");
                __builder.AddAttribute(545, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sicct_messageReadTimeoutSec, System.Globalization.CultureInfo.InvariantCulture));
                // Message read timeout, 5 to 600 in both label and attributes.
                __builder.AddAttribute(546, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_messageReadTimeoutSec = __value, kt.sicct_messageReadTimeoutSec, System.Globalization.CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(547, "\r\n                                ");
                __builder.AddMarkupContent(548, "<dd class=\"col-2 mt-3\">sec</dd>\r\n                                ");
                __builder.AddMarkupContent(549, "<dt class=\"col-7 mt-1\">Max. Anzahl Protokollfehler (5-60)</dt>\r\n                                ");
                __builder.OpenElement(550, "dd");
                __builder.AddAttribute(551, "class", "col-3 mt-1");
                __builder.OpenElement(552, "input");
                __builder.AddAttribute(553, "type", "number");
                __builder.AddAttribute(554, "min", "5");
                __builder.AddAttribute(555, "max", "60");
                __builder.AddAttribute(556, "class", "form-control sicct_maxErrors bg-dark text-light me-1");
                __builder.AddAttribute(557, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sicct_maxErrors, System.Globalization.CultureInfo.InvariantCulture));
                // Maximum protocol error count. The extra class on the input is plain markup and
                // affects only styling.
                __builder.AddAttribute(558, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_maxErrors = __value, kt.sicct_maxErrors, System.Globalization.CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                // This row has no unit, so an empty col-2 cell keeps the twelve-column count and
                // the next row starting on a new line.
                __builder.AddMarkupContent(559, "\r\n                                <dd class=\"col-2 mt-3\"></dd>\r\n                                ");
                __builder.AddMarkupContent(560, "<dt class=\"col-7 mt-1\">SSL Accept Timeout (1-30)</dt>\r\n                                ");
                __builder.OpenElement(561, "dd");
                __builder.AddAttribute(562, "class", "col-3 mt-1");
                __builder.OpenElement(563, "input");
                __builder.AddAttribute(564, "type", "number");
                __builder.AddAttribute(565, "min", "1");
                __builder.AddAttribute(566, "max", "30");
                __builder.AddAttribute(567, "class", "form-control bg-dark text-light me-1");
                __builder.AddAttribute(568, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sicct_tls_acceptTimeoutSec, System.Globalization.CultureInfo.InvariantCulture));
                // Accept timeout bound into kt.sicct_tls_acceptTimeoutSec. Its 1 to 30 range again
                // lives only in the label and the attributes.
                __builder.AddAttribute(569, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sicct_tls_acceptTimeoutSec = __value, kt.sicct_tls_acceptTimeoutSec, System.Globalization.CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(570, "\r\n                                ");
                __builder.AddMarkupContent(571, "<dd class=\"col-2 mt-3\">sec</dd>");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(572, "\r\n                ");
                __builder.OpenElement(573, "div");
                __builder.AddAttribute(574, "class", "col");
                __builder.OpenElement(575, "div");
                __builder.AddAttribute(576, "class", "package");
                __builder.OpenElement(577, "h5");
                __builder.AddAttribute(578, "class", "text-center");
                __builder.AddMarkupContent(579, "\r\n                            Remote Einstellung\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(580);
                __builder.AddComponentParameter(581, "Tip", (object)("Remote PIN Verifikation starten"));
                __builder.AddComponentParameter(582, "Position", (object)("top"));
                __builder.AddAttribute(583, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(584, "button");
                    __builder2.AddAttribute(585, "class", "btn btn-secondary");
                    // The remote section has three heading buttons. openRemoteVerify comes first;
                    // the action-6 and action-62 modal bodies below hold the PIN input and its
                    // progress view.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(586, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openRemoteVerify));
                    __builder2.AddMarkupContent(587, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-check-circle\" viewBox=\"0 0 16 16\"><path d=\"M8 15A7 7 0 1 1 8 1a7 7 0 0 1 0 14m0 1A8 8 0 1 0 8 0a8 8 0 0 0 0 16\"></path>\r\n                                        <path d=\"M10.97 4.97a.235.235 0 0 0-.02.022L7.477 9.417 5.384 7.323a.75.75 0 0 0-1.06 1.06L6.97 11.03a.75.75 0 0 0 1.079-.02l3.992-4.99a.75.75 0 0 0-1.071-1.05\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.AddMarkupContent(588, "\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(589);
                __builder.AddComponentParameter(590, "Tip", (object)("Remote Pairing starten"));
                __builder.AddComponentParameter(591, "Position", (object)("top"));
                __builder.AddAttribute(592, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(593, "button");
                    __builder2.AddAttribute(594, "class", "btn btn-secondary");
                    // openRemotePairing sits behind the second button. The modal bodies for action
                    // 9 and action 92 further down hold the pairing start and progress views.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(595, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openRemotePairing));
                    __builder2.AddMarkupContent(596, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-arrows-collapse-vertical\" viewBox=\"0 0 16 16\"><path d=\"M8 15a.5.5 0 0 1-.5-.5v-13a.5.5 0 0 1 1 0v13a.5.5 0 0 1-.5.5M0 8a.5.5 0 0 1 .5-.5h3.793L3.146 6.354a.5.5 0 1 1 .708-.708l2 2a.5.5 0 0 1 0 .708l-2 2a.5.5 0 0 1-.708-.708L4.293 8.5H.5A.5.5 0 0 1 0 8m11.707.5 1.147 1.146a.5.5 0 0 1-.708.708l-2-2a.5.5 0 0 1 0-.708l2-2a.5.5 0 0 1 .708.708L11.707 7.5H15.5a.5.5 0 0 1 0 1z\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.AddMarkupContent(597, "\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(598);
                __builder.AddComponentParameter(599, "Tip", (object)("Eingegebene Remote Parameter setzen"));
                __builder.AddComponentParameter(600, "Position", (object)("top"));
                __builder.AddAttribute(601, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(602, "button");
                    __builder2.AddAttribute(603, "class", "btn btn-secondary");
                    // openRemoteParameter is the third button; the two switches below it bind
                    // straight into kt.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(604, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openRemoteParameter));
                    __builder2.AddMarkupContent(605, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-r-circle\" viewBox=\"0 0 16 16\"><path d=\"M1 8a7 7 0 1 0 14 0A7 7 0 0 0 1 8m15 0A8 8 0 1 1 0 8a8 8 0 0 1 16 0M5.5 4.002h3.11c1.71 0 2.741.973 2.741 2.46 0 1.138-.667 1.94-1.495 2.24L11.5 12H9.98L8.52 8.924H6.836V12H5.5zm1.335 1.09v2.777h1.549c.995 0 1.573-.463 1.573-1.36 0-.913-.596-1.417-1.537-1.417z\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(606, "\r\n                        <hr class=\"bg-light\">\r\n                        ");
                __builder.OpenElement(607, "div");
                __builder.AddAttribute(608, "class", "row");
                // A plain row with a col-10 label and a col-2 right-aligned switch, making twelve
                // columns per line.
                __builder.AddMarkupContent(609, "<div class=\"col-10\">Remote SMC-B PIN eingeschaltet</div>\r\n                            ");
                __builder.OpenElement(610, "div");
                __builder.AddAttribute(611, "class", "form-check form-switch col-2 text-end");
                __builder.OpenElement(612, "input");
                __builder.AddAttribute(613, "class", "form-check-input");
                __builder.AddAttribute(614, "type", "checkbox");
                __builder.AddAttribute(615, "role", "switch");
                // Switch bound to kt.rmi_smcb_pinEnabled.
                __builder.AddAttribute(616, "checked", kt.rmi_smcb_pinEnabled);
                __builder.AddAttribute(617, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.rmi_smcb_pinEnabled = __value, kt.rmi_smcb_pinEnabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(618, "\r\n                            ");
                __builder.AddMarkupContent(619, "<div class=\"col-10 mt-2\">Remote Pairing eingeschaltet</div>\r\n                            ");
                __builder.OpenElement(620, "div");
                __builder.AddAttribute(621, "class", "form-check form-switch col-2 mt-2 text-end");
                __builder.OpenElement(622, "input");
                __builder.AddAttribute(623, "class", "form-check-input");
                __builder.AddAttribute(624, "type", "checkbox");
                __builder.AddAttribute(625, "role", "switch");
                // Switch bound to kt.rmi_pairingEHealthTerminal_enabled.
                __builder.AddAttribute(626, "checked", kt.rmi_pairingEHealthTerminal_enabled);
                __builder.AddAttribute(627, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.rmi_pairingEHealthTerminal_enabled = __value, kt.rmi_pairingEHealthTerminal_enabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(628, "\r\n                        <hr class=\"bg-light\">");
                // The null test short-circuits before Count is read, so a missing cardInfos and an
                // empty list both fall through to the "Keine SMC-Bs gesteckt!" notice. The inner
                // list is still read without a null check once the outer object exists.
                if (this.kt.cardInfos != null && this.kt.cardInfos.cardInfos.Count > 0)
                {
                    __builder.OpenElement(629, "dl");
                    __builder.AddAttribute(630, "class", "row");
                    __builder.AddMarkupContent(631, "<dt class=\"col-12\">Gesteckte SMC-Bs:</dt>");
                    // One block per card in list order: an ICCSN line, then the lines for each of
                    // its PINs.
                    foreach (var item in this.kt.cardInfos.cardInfos)
                    {
                        __builder.AddMarkupContent(632, "<dt class=\"col-4 mt-2\">ICCSN</dt>\r\n                                    ");
                        __builder.OpenElement(633, "dd");
                        __builder.AddAttribute(634, "class", "col-8 mt-2");
                        __builder.AddContent(635, item.iccsn);
                        __builder.AddContent(636, " (Slot ");
                        // The slot number follows the serial in parentheses, so a card in slot 2
                        // shows its ICCSN followed by " (Slot 2)".
                        __builder.AddContent(637, item.slotNo);
                        __builder.AddContent(638, ")");
                        __builder.CloseElement();
                        __builder.AddMarkupContent(639, "\r\n                                    ");
                        __builder.AddMarkupContent(640, "<dt class=\"col-4\">PIN-Info</dt>");
                        // Each PIN adds three grid lines. The first line completes the row that
                        // the col-4 "PIN-Info" label opened with a col-5 name and a col-3 value,
                        // making twelve. The status and attempts lines each start with an empty
                        // col-4 so their columns line up under the first.
                        foreach (var pin in item.pinInfos)
                        {
                            // First is evaluated only inside the loop, so an empty pinInfos never
                            // calls it and leaves just the label. Every later PIN gets an empty
                            // col-4 cell so its PinId line sits under the first instead of beside
                            // the label. An entry that compares equal to the first is treated like
                            // the first.
                            if (pin != item.pinInfos.First())
                            {
                                __builder.AddMarkupContent(641, "<dt class=\"col-4\"></dt>");
                            }
                            __builder.AddMarkupContent(642, "<dt class=\"col-5\">PinId</dt>\r\n                                        ");
                            __builder.OpenElement(643, "dd");
                            __builder.AddAttribute(644, "class", "col-3");
                            __builder.AddContent(645, pin.pinId);
                            __builder.CloseElement();
                            __builder.AddMarkupContent(646, "\r\n                                        <dt class=\"col-4\"></dt>\r\n                                        ");
                            __builder.AddMarkupContent(647, "<dd class=\"col-5\">PIN-Status</dd>\r\n                                        ");
                            __builder.OpenElement(648, "dd");
                            __builder.AddAttribute(649, "class", "col-3");
                            __builder.AddContent(650, pin.pinStatus);
                            __builder.CloseElement();
                            __builder.AddMarkupContent(651, "\r\n                                        <dt class=\"col-4\"></dt>\r\n                                        ");
                            __builder.AddMarkupContent(652, "<dd class=\"col-5\">Verbleibende Versuche</dd>\r\n                                        ");
                            __builder.OpenElement(653, "dd");
                            __builder.AddAttribute(654, "class", "col-3");
                            __builder.AddContent(655, pin.attemptsRemaining);
                            __builder.CloseElement();
                        }
                    }
                    __builder.CloseElement();
                }
                else
                {
                    // Shown both when cardInfos is null and when it is empty.
                    __builder.AddMarkupContent(656, "<div class=\"text-center\"><span class=\"fw-bold text-center\">Keine SMC-Bs gesteckt!</span></div>");
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(657, "\r\n                ");
                __builder.OpenElement(658, "div");
                __builder.AddAttribute(659, "class", "col");
                __builder.OpenElement(660, "div");
                __builder.AddAttribute(661, "class", "package");
                __builder.OpenElement(662, "h5");
                __builder.AddAttribute(663, "class", "text-center");
                __builder.AddMarkupContent(664, "\r\n                            Töne\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(665);
                __builder.AddComponentParameter(666, "Tip", (object)("Eingegebene akustischen Parameter setzen"));
                __builder.AddComponentParameter(667, "Position", (object)("top"));
                __builder.AddAttribute(668, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(669, "button");
                    __builder2.AddAttribute(670, "class", "btn btn-secondary");
                    // openNoise is the heading button of the sound section; the switches and
                    // sliders below bind straight into kt.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(671, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openNoise));
                    __builder2.AddMarkupContent(672, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-music-note-beamed\" viewBox=\"0 0 16 16\"><path d=\"M6 13c0 1.105-1.12 2-2.5 2S1 14.105 1 13s1.12-2 2.5-2 2.5.896 2.5 2m9-2c0 1.105-1.12 2-2.5 2s-2.5-.895-2.5-2 1.12-2 2.5-2 2.5.895 2.5 2\"></path>\r\n                                        <path fill-rule=\"evenodd\" d=\"M14 11V2h1v9zM6 3v10H5V3z\"></path>\r\n                                        <path d=\"M5 2.905a1 1 0 0 1 .9-.995l8-.8a1 1 0 0 1 1.1.995V3L5 4z\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(673, "\r\n                        <hr class=\"bg-light\">\r\n                        ");
                __builder.OpenElement(674, "dl");
                __builder.AddAttribute(675, "class", "row");
                __builder.AddMarkupContent(676, "<dt class=\"col-6\">Tastenklick</dt>\r\n                            ");
                __builder.OpenElement(677, "dd");
                __builder.AddAttribute(678, "class", "col-6");
                __builder.OpenElement(679, "div");
                __builder.AddAttribute(680, "class", "form-check form-switch");
                __builder.OpenElement(681, "input");
                __builder.AddAttribute(682, "class", "form-check-input");
                __builder.AddAttribute(683, "type", "checkbox");
                __builder.AddAttribute(684, "role", "switch");
                // Switch bound to kt.sound_keyClickEnabled.
                __builder.AddAttribute(685, "checked", kt.sound_keyClickEnabled);
                __builder.AddAttribute(686, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sound_keyClickEnabled = __value, kt.sound_keyClickEnabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(687, "\r\n                            ");
                __builder.AddMarkupContent(688, "<dt class=\"col-6 mt-1\">Akustische Signale</dt>\r\n                            ");
                __builder.OpenElement(689, "dd");
                __builder.AddAttribute(690, "class", "col-6 mt-1");
                __builder.OpenElement(691, "div");
                __builder.AddAttribute(692, "class", "form-check form-switch");
                __builder.OpenElement(693, "input");
                __builder.AddAttribute(694, "class", "form-check-input");
                __builder.AddAttribute(695, "type", "checkbox");
                __builder.AddAttribute(696, "role", "switch");
                __builder.AddAttribute(697, "checked", kt.sound_acousticSignalingEnabled);
                __builder.AddAttribute(698, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sound_acousticSignalingEnabled = __value, kt.sound_acousticSignalingEnabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(699, "\r\n                            ");
                __builder.AddMarkupContent(700, "<dt class=\"col-6 mt-1\">Start Jingle</dt>\r\n                            ");
                __builder.OpenElement(701, "dd");
                __builder.AddAttribute(702, "class", "col-6 mt-1");
                __builder.OpenElement(703, "div");
                __builder.AddAttribute(704, "class", "form-check form-switch");
                __builder.OpenElement(705, "input");
                __builder.AddAttribute(706, "class", "form-check-input");
                __builder.AddAttribute(707, "type", "checkbox");
                __builder.AddAttribute(708, "role", "switch");
                __builder.AddAttribute(709, "checked", kt.sound_jingleEnabled);
                __builder.AddAttribute(710, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sound_jingleEnabled = __value, kt.sound_jingleEnabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(711, "\r\n                            ");
                __builder.AddMarkupContent(712, "<dt class=\"col-6 mt-1\"><label>Lautstärke</label></dt>\r\n                            ");
                __builder.OpenElement(713, "dd");
                __builder.AddAttribute(714, "class", "col-6 mt-1");
                __builder.OpenElement(715, "input");
                __builder.AddAttribute(716, "type", "range");
                __builder.AddAttribute(717, "min", "0");
                __builder.AddAttribute(718, "max", "100");
                // The range slider binds kt.sound_volume without an explicit culture. A range
                // input fires change when the handle is released, so the value is written back
                // once per drag, not while dragging.
                __builder.AddAttribute(719, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sound_volume));
                __builder.AddAttribute(720, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sound_volume = __value, kt.sound_volume));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.AddMarkupContent(721, "\r\n                                ");
                __builder.OpenElement(722, "span");
                __builder.AddAttribute(723, "class", "ms-2 text-light");
                // The number beside the slider reads the same field and therefore updates on the
                // render after the handle is released.
                __builder.AddContent(724, kt.sound_volume);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(725, "\r\n                            ");
                __builder.AddMarkupContent(726, "<dt class=\"col-6 mt-1\"><label>Lautstärke PIN Schutz</label></dt>\r\n                            ");
                __builder.OpenElement(727, "dd");
                __builder.AddAttribute(728, "class", "col-6 mt-1");
                __builder.OpenElement(729, "input");
                __builder.AddAttribute(730, "type", "range");
                __builder.AddAttribute(731, "min", "0");
                __builder.AddAttribute(732, "max", "100");
                // Second slider, bound to kt.sound_pinNoiseVolume with the same 0 to 100 bounds
                // and release-time update.
                __builder.AddAttribute(733, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sound_pinNoiseVolume));
                __builder.AddAttribute(734, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sound_pinNoiseVolume = __value, kt.sound_pinNoiseVolume));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.AddMarkupContent(735, "\r\n                                ");
                __builder.OpenElement(736, "span");
                __builder.AddAttribute(737, "class", "ms-2 sound_pinNoiseVolumeText text-light");
                __builder.AddContent(738, kt.sound_pinNoiseVolume);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(739, "\r\n                ");
                __builder.OpenElement(740, "div");
                __builder.AddAttribute(741, "class", "col");
                __builder.OpenElement(742, "div");
                __builder.AddAttribute(743, "class", "package");
                __builder.OpenElement(744, "h5");
                __builder.AddAttribute(745, "class", "text-center");
                __builder.AddMarkupContent(746, "\r\n                            Pairing-Schlüssel\r\n");
                // The delete-all button appears only when pairingblocks exists and has at least
                // one block, so an empty or missing list offers nothing to delete.
                if (this.kt.pairingblocks != null && this.kt.pairingblocks.blocks.Count > 0)
                {
                    __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(747);
                    __builder.AddComponentParameter(748, "Tip", (object)("Alle Schlüssel löschen"));
                    __builder.AddComponentParameter(749, "Position", (object)("top"));
                    __builder.AddAttribute(750, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                    {
                        __builder2.OpenElement(751, "button");
                        __builder2.AddAttribute(752, "class", "btn btn-secondary ms-1");
                        // The lambda calls openDeletePairing with both arguments 0. The per-block
                        // and per-key buttons below pass real ids in the same parameter positions.
                        __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(753, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => openDeletePairing(0, 0)));
                        __builder2.AddMarkupContent(754, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-trash-fill\" viewBox=\"0 0 16 16\"><path d=\"M2.5 1a1 1 0 0 0-1 1v1a1 1 0 0 0 1 1H3v9a2 2 0 0 0 2 2h6a2 2 0 0 0 2-2V4h.5a1 1 0 0 0 1-1V2a1 1 0 0 0-1-1H10a1 1 0 0 0-1-1H7a1 1 0 0 0-1 1zm3 4a.5.5 0 0 1 .5.5v7a.5.5 0 0 1-1 0v-7a.5.5 0 0 1 .5-.5M8 5a.5.5 0 0 1 .5.5v7a.5.5 0 0 1-1 0v-7A.5.5 0 0 1 8 5m3 .5v7a.5.5 0 0 1-1 0v-7a.5.5 0 0 1 1 0\"></path></svg>");
                        __builder2.CloseElement();
                    }
                    ));
                    __builder.CloseComponent();
                }
                // This close ends the section heading, so the delete-all button sits inside the h5
                // next to the title.
                __builder.CloseElement();
                // Three cases for the list area: pairingblocks null renders nothing at all, no
                // blocks renders the notice, and otherwise each block is listed.
                if (this.kt.pairingblocks != null)
                {
                    if (this.kt.pairingblocks.blocks.Count > 0)
                    {
                        // OrderBy returns a sorted sequence without reordering the list in kt.
                        // Blocks with ids 3, 1, 2 are shown as 1, 2, 3, and equal ids keep their
                        // stored order because the sort is stable.
                        foreach (var block in this.kt.pairingblocks.blocks.OrderBy(b => b.id))
                        {
                            __builder.AddMarkupContent(755, "<hr class=\"bg-light\">\r\n                                    ");
                            // Each block gets its own unordered list; the page style removes its
                            // bullets.
                            __builder.OpenElement(756, "ul");
                            __builder.OpenElement(757, "li");
                            __builder.AddMarkupContent(758, "\r\n                                            Pairing Block ");
                            __builder.AddContent(759, block.id);
                            __builder.AddMarkupContent(760, ":\r\n                                            ");
                            __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(761);
                            // The hint text is built per block by interpolation, so the block with
                            // id 2 gets its own id in its hint.
                            __builder.AddComponentParameter(762, "Tip", (object)($"Block {block.id} löschen"));
                            __builder.AddComponentParameter(763, "Position", (object)("right"));
                            __builder.AddAttribute(764, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                            {
                                __builder2.OpenElement(765, "button");
                                __builder2.AddAttribute(766, "class", "btn btn-secondary ms-1");
                                // Since C# 5 a foreach variable is fresh in every iteration, so
                                // each button's lambda keeps its own block and passes that block's
                                // id when clicked, not the id of the last block.
                                __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(767, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => openDeletePairing(block.id, 0)));
                                __builder2.AddMarkupContent(768, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-trash\" viewBox=\"0 0 16 16\"><path d=\"M5.5 5.5A.5.5 0 0 1 6 6v6a.5.5 0 0 1-1 0V6a.5.5 0 0 1 .5-.5m2.5 0a.5.5 0 0 1 .5.5v6a.5.5 0 0 1-1 0V6a.5.5 0 0 1 .5-.5m3 .5a.5.5 0 0 0-1 0v6a.5.5 0 0 0 1 0z\"></path>\r\n                                                        <path d=\"M14.5 3a1 1 0 0 1-1 1H13v9a2 2 0 0 1-2 2H5a2 2 0 0 1-2-2V4h-.5a1 1 0 0 1-1-1V2a1 1 0 0 1 1-1H6a1 1 0 0 1 1-1h2a1 1 0 0 1 1 1h3.5a1 1 0 0 1 1 1zM4.118 4 4 4.059V13a1 1 0 0 0 1 1h6a1 1 0 0 0 1-1V4.059L11.882 4zM2.5 3h11V2h-11z\"></path></svg>");
                                __builder2.CloseElement();
                            }
                            ));
                            __builder.CloseComponent();
                            // An empty key list skips the nested list, while the block line and
                            // its delete button still render. publicKeys itself is read without a
                            // null check.
                            if (block.publicKeys.Count > 0)
                            {
                                __builder.OpenElement(769, "ul");
                                // Keys are sorted by id within their block the same way blocks are
                                // sorted, leaving the stored order in kt unchanged.
                                foreach (var key in block.publicKeys.OrderBy(k => k.id))
                                {
                                    __builder.OpenElement(770, "li");
                                    __builder.AddMarkupContent(771, "\r\n                                                            Key: ");
                                    __builder.AddContent(772, key.id);
                                    __builder.AddMarkupContent(773, "\r\n                                                            ");
                                    __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(774);
                                    __builder.AddComponentParameter(775, "Tip", (object)($"Schlüssel {key.id} in Block {block.id} löschen"));
                                    __builder.AddComponentParameter(776, "Position", (object)("right"));
                                    __builder.AddAttribute(777, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                                    {
                                        __builder2.OpenElement(778, "button");
                                        __builder2.AddAttribute(779, "class", "btn btn-secondary ms-1");
                                        // The per-key button captures both the block and the key
                                        // from their loop iterations and passes both ids.
                                        __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(780, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => openDeletePairing(block.id, key.id)));
                                        __builder2.AddMarkupContent(781, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1em\" height=\"1em\" fill=\"currentColor\" class=\"bi bi-trash\" viewBox=\"0 0 16 16\"><path d=\"M5.5 5.5A.5.5 0 0 1 6 6v6a.5.5 0 0 1-1 0V6a.5.5 0 0 1 .5-.5m2.5 0a.5.5 0 0 1 .5.5v6a.5.5 0 0 1-1 0V6a.5.5 0 0 1 .5-.5m3 .5a.5.5 0 0 0-1 0v6a.5.5 0 0 0 1 0z\"></path>\r\n                                                                        <path d=\"M14.5 3a1 1 0 0 1-1 1H13v9a2 2 0 0 1-2 2H5a2 2 0 0 1-2-2V4h-.5a1 1 0 0 1-1-1V2a1 1 0 0 1 1-1H6a1 1 0 0 1 1-1h2a1 1 0 0 1 1 1h3.5a1 1 0 0 1 1 1zM4.118 4 4 4.059V13a1 1 0 0 0 1 1h6a1 1 0 0 0 1-1V4.059L11.882 4zM2.5 3h11V2h-11z\"></path></svg>");
                                        __builder2.CloseElement();
                                    }
                                    ));
                                    __builder.CloseComponent();
                                    __builder.AddMarkupContent(782, "\r\n                                                            <br>\r\n                                                            Type: ");
                                    // The type follows a line break inside the same list item,
                                    // below the key id and its button.
                                    __builder.AddContent(783, key.type);
                                    __builder.CloseElement();
                                }
                                __builder.CloseElement();
                            }
                            // Closes the block's list item and its list, so each block ends before
                            // the next block's rule.
                            __builder.CloseElement();
                            __builder.CloseElement();
                        }
                    }
                    else
                    {
                        __builder.AddMarkupContent(784, "<hr class=\"bg-light\">\r\n                                ");
                        __builder.AddMarkupContent(785, "<div class=\"text-center\"><span class=\"fw-bold text-center\">Keine Pairingblöcke vorhanden!</span></div>");
                    }
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(786, "\r\n                ");
                __builder.OpenElement(787, "div");
                __builder.AddAttribute(788, "class", "col");
                __builder.OpenElement(789, "div");
                __builder.AddAttribute(790, "class", "package");
                __builder.OpenElement(791, "h5");
                __builder.AddAttribute(792, "class", "text-center");
                __builder.AddMarkupContent(793, "\r\n                            Wireguard\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(794);
                __builder.AddComponentParameter(795, "Tip", (object)("Wireguard-Konfiguration über Konfigurationsdatei einlesen"));
                __builder.AddComponentParameter(796, "Position", (object)("top"));
                __builder.AddAttribute(797, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(798, "button");
                    __builder2.AddAttribute(799, "class", "btn btn-secondary");
                    // openWireguardFile sits behind the first heading button. The action-8 modal
                    // body below holds the file picker and the read button.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(800, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openWireguardFile));
                    __builder2.AddMarkupContent(801, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-box-arrow-in-down\" viewBox=\"0 0 16 16\"><path fill-rule=\"evenodd\" d=\"M3.5 6a.5.5 0 0 0-.5.5v8a.5.5 0 0 0 .5.5h9a.5.5 0 0 0 .5-.5v-8a.5.5 0 0 0-.5-.5h-2a.5.5 0 0 1 0-1h2A1.5 1.5 0 0 1 14 6.5v8a1.5 1.5 0 0 1-1.5 1.5h-9A1.5 1.5 0 0 1 2 14.5v-8A1.5 1.5 0 0 1 3.5 5h2a.5.5 0 0 1 0 1z\"></path>\r\n                                        <path fill-rule=\"evenodd\" d=\"M7.646 11.854a.5.5 0 0 0 .708 0l3-3a.5.5 0 0 0-.708-.708L8.5 10.293V1.5a.5.5 0 0 0-1 0v8.793L5.354 8.146a.5.5 0 1 0-.708.708z\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.AddMarkupContent(802, "\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(803);
                __builder.AddComponentParameter(804, "Tip", (object)("Eingegebene Wireguard-Parameter setzen"));
                __builder.AddComponentParameter(805, "Position", (object)("top"));
                __builder.AddAttribute(806, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(807, "button");
                    __builder2.AddAttribute(808, "class", "btn btn-secondary");
                    // openWireguardParameter is the second heading button; the status switch and
                    // configuration text below bind into kt.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(809, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openWireguardParameter));
                    __builder2.AddMarkupContent(810, "<svg width=\"1.4em\" height=\"1.4em\" fill=\"currentColor\" viewBox=\"0 0 24 24\" role=\"img\" xmlns=\"http://www.w3.org/2000/svg\"><path d=\"M23.98 11.645S24.533 0 11.735 0C.418 0 .064 11.17.064 11.17S-1.6 24 11.997 24C25.04 24 23.98 11.645 23.98 11.645zM8.155 7.576c2.4-1.47 5.469-.571 6.618 1.638.218.419.246 1.063.108 1.503-.477 1.516-1.601 2.366-3.145 2.728.455-.39.817-.832.933-1.442a2.112 2.112 0 0 0-.364-1.677 2.14 2.14 0 0 0-2.465-.75c-.95.36-1.47 1.228-1.377 2.294.087.99.839 1.632 2.245 1.876-.21.111-.372.193-.53.281a5.113 5.113 0 0 0-1.644 1.43c-.143.192-.24.208-.458.075-2.827-1.729-3.009-6.067.078-7.956zM6.04 18.258c-.455.116-.895.286-1.359.438.227-1.532 2.021-2.943 3.539-2.782a3.910 3.910 0 0 0-.74 2.072c-.504.093-.98.155-1.44.272zM15.703 3.3c.448.017.898.01 1.347.02a2.324 2.324 0 0 1 .334.047 3.249 3.249 0 0 1-.34.434c-.16.15-.341.296-.573.069-.055-.055-.187-.042-.283-.044-.447-.005-.894-.02-1.34-.003a8.323 8.323 0 0 0-1.154.118c-.072.013-.178.25-.146.338.078.207.191.435.359.567.619.49 1.277.928 1.9 1.413.604.472 1.167.99 1.51 1.7.446.928.46 1.9.267 2.877-.322 1.63-1.147 2.98-2.483 3.962-.538.395-1.205.62-1.821.903-.543.25-1.1.465-1.644.712-.98.446-1.53 1.51-1.369 2.615.149 1.015 1.04 1.862 2.059 2.037 1.223.21 2.486-.586 2.785-1.83.336-1.397-.423-2.646-1.845-3.024l-.256-.066c.38-.17.708-.291 1.012-.458q.793-.437 1.558-.925c.15-.096.231-.096.36.014.977.846 1.56 1.898 1.724 3.187.27 2.135-.74 4.096-2.646 5.101-2.948 1.555-6.557-.215-7.208-3.484-.558-2.8 1.418-5.34 3.797-5.83 1.023-.211 1.958-.637 2.685-1.425.47-.508.697-.944.775-1.141a3.165 3.165 0 0 0 .217-1.158 2.71 2.71 0 0 0-.237-.992c-.248-.566-1.2-1.466-1.435-1.656l-2.24-1.754c-.079-.065-.168-.06-.36-.047-.23.016-.815.048-1.067-.018.204-.155.76-.38 1-.56-.726-.49-1.554-.314-2.315-.46.176-.328 1.046-.831 1.541-.888a7.323 7.323 0 0 0-.135-.822c-.03-.111-.154-.22-.263-.283-.262-.154-.541-.281-.843-.434a1.755 1.755 0 0 1 .906-.28 3.385 3.385 0 0 1 .908.088c.54.123.97.042 1.399-.324-.338-.136-.676-.26-1.003-.407a9.843 9.843 0 0 1-.942-.493c.85.118 1.671.437 2.54.32l.022-.118-2.018-.47c1.203-.11 2.323-.128 3.384.388.299.146.61.266.897.432.14.08.233.24.348.365.09.098.164.23.276.29.424.225.89.234 1.366.223l.01-.16c.479.15 1.017.702 1.017 1.105-.776 0-1.55-.003-2.325.004-.083 0-.165.061-.247.094.078.046.155.128.235.131z M14.703 2.153a.118.118 0 0 0-.016.19.179.179 0 0 0 .246.065c.075-.038.148-.078.238-.125-.072-.062-.13-.114-.19-.163-.106-.087-.193-.032-.278.033z\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(811, "\r\n                        <hr class=\"bg-light\">\r\n                        ");
                __builder.OpenElement(812, "div");
                __builder.AddAttribute(813, "class", "row");
                __builder.AddMarkupContent(814, "<div class=\"col-1\"></div>\r\n                            ");
                __builder.OpenElement(815, "div");
                __builder.AddAttribute(816, "class", "col-3");
                __builder.OpenElement(817, "div");
                __builder.AddAttribute(818, "class", "form-check form-switch");
                __builder.AddMarkupContent(819, "<label>Status</label>\r\n                                    ");
                __builder.OpenElement(820, "input");
                // The status switch binds kt.net_vpn_client_enabled, a separate member from the
                // net_vpn_connected flag shown as VPN status in the connector section.
                __builder.AddAttribute(821, "class", "form-check-input wgStatus");
                __builder.AddAttribute(822, "type", "checkbox");
                __builder.AddAttribute(823, "role", "switch");
                __builder.AddAttribute(824, "checked", kt.net_vpn_client_enabled);
                __builder.AddAttribute(825, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.net_vpn_client_enabled = __value, kt.net_vpn_client_enabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.AddMarkupContent(826, "<br>");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(827, "\r\n                            ");
                __builder.OpenElement(828, "div");
                __builder.AddAttribute(829, "class", "col-8");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(830);
                __builder.AddComponentParameter(831, "Tip", (object)("Wireguard-Status auslesen und zeigen"));
                __builder.AddComponentParameter(832, "Position", (object)("top"));
                __builder.AddAttribute(833, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(834, "button");
                    __builder2.AddAttribute(835, "class", "btn btn-sm btn-secondary");
                    // askWgForShortInfo is attached to the small button. The showWgShortInfo field
                    // decides below whether the check mark and the info block appear.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(836, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, askWgForShortInfo));
                    __builder2.AddMarkupContent(837, "\r\n                                        Kurzinfo\r\n");
                    // The check mark is part of the button's own content fragment, so it is drawn
                    // inside the button whenever showWgShortInfo is true.
                    if (this.showWgShortInfo)
                    {
                        __builder2.AddMarkupContent(838, "<label class=\"ms-2\">&#10003;</label>");
                    }
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                // With showWgShortInfo true, kt.net_vpn_shortInfo is shown in a pre element, which
                // keeps its line breaks and spacing as they are. The text is escaped like any text
                // frame.
                if (showWgShortInfo)
                {
                    __builder.OpenElement(839, "pre");
                    __builder.AddAttribute(840, "class", "col-12");
                    __builder.AddContent(841, kt.net_vpn_shortInfo);
                    __builder.CloseElement();
                }
                __builder.AddMarkupContent(842, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n                            ");
                __builder.AddMarkupContent(843, "<div class=\"col-12\"><h6>Konfiguration</h6></div>\r\n                            ");
                __builder.OpenElement(844, "div");
                __builder.AddAttribute(845, "class", "col-12");
                __builder.OpenElement(846, "textarea");
                __builder.AddAttribute(847, "rows", "13");
                __builder.AddAttribute(848, "class", "wgConfiguration bg-dark text-light form-control mt-1");
                __builder.AddAttribute(849, "style", "font-family: Lucida Console,Courier New,monospace;font-size: 12px");
                // The configuration textarea binds kt.net_vpn_client_configuration and writes back
                // on change, which happens after the textarea loses focus. The inline monospace
                // font keeps columns in the text aligned.
                __builder.AddAttribute(850, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.net_vpn_client_configuration));
                __builder.AddAttribute(851, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.net_vpn_client_configuration = __value, kt.net_vpn_client_configuration));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(852, "\r\n                ");
                __builder.OpenElement(853, "div");
                __builder.AddAttribute(854, "class", "col");
                __builder.OpenElement(855, "div");
                __builder.AddAttribute(856, "class", "package");
                __builder.OpenElement(857, "h5");
                __builder.AddAttribute(858, "class", "text-center");
                __builder.AddMarkupContent(859, "\r\n                            NTP\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(860);
                __builder.AddComponentParameter(861, "Tip", (object)("Eingegebene NTP-Parameter setzen"));
                __builder.AddComponentParameter(862, "Position", (object)("top"));
                __builder.AddAttribute(863, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(864, "button");
                    __builder2.AddAttribute(865, "class", "btn btn-secondary");
                    // openNTP is the heading button; the switch and fields below bind straight
                    // into kt.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(866, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openNTP));
                    __builder2.AddMarkupContent(867, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.2em\" height=\"1.2em\" fill=\"currentColor\" class=\"bi bi-clock\" viewBox=\"0 0 16 16\"><path d=\"M8 3.5a.5.5 0 0 0-1 0V9a.5.5 0 0 0 .252.434l3.5 2a.5.5 0 0 0 .496-.868L8 8.71z\"></path>\r\n                                        <path d=\"M8 16A8 8 0 1 0 8 0a8 8 0 0 0 0 16m7-8A7 7 0 1 1 1 8a7 7 0 0 1 14 0\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(868, "\r\n                        <hr class=\"bg-light\">\r\n                        ");
                __builder.OpenElement(869, "dl");
                __builder.AddAttribute(870, "class", "row");
                __builder.AddMarkupContent(871, "<dt class=\"col-10\">NTP eingeschaltet</dt>\r\n                            ");
                __builder.OpenElement(872, "dd");
                __builder.AddAttribute(873, "class", "col-2 text-end");
                __builder.OpenElement(874, "div");
                __builder.AddAttribute(875, "class", "form-check form-switch");
                __builder.OpenElement(876, "input");
                __builder.AddAttribute(877, "class", "form-check-input");
                __builder.AddAttribute(878, "type", "checkbox");
                __builder.AddAttribute(879, "role", "switch");
                // The switch binds the nullable kt.sys_ntp_enabled. The same field decides below
                // whether the server and time-zone inputs render, and it is also passed into the
                // idle preview.
                __builder.AddAttribute(880, "checked", kt.sys_ntp_enabled);
                __builder.AddAttribute(881, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sys_ntp_enabled = __value, kt.sys_ntp_enabled));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(882, "\r\n                        ");
                __builder.OpenElement(883, "dl");
                __builder.AddAttribute(884, "class", "row mt-5");
                // GetValueOrDefault treats null as off. Turning the switch off hides the two
                // inputs on the next render without clearing the values already stored in kt.
                if (kt.sys_ntp_enabled.GetValueOrDefault())
                {
                    __builder.AddMarkupContent(885, "<dt class=\"col-5\">NTP Server IP Adresse</dt>\r\n                                ");
                    __builder.OpenElement(886, "dd");
                    __builder.AddAttribute(887, "class", "col-7");
                    __builder.OpenElement(888, "input");
                    __builder.AddAttribute(889, "type", "text");
                    __builder.AddAttribute(890, "class", "form-control bg-dark text-light");
                    __builder.AddAttribute(891, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sys_ntp_serverIpAddr));
                    __builder.AddAttribute(892, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sys_ntp_serverIpAddr = __value, kt.sys_ntp_serverIpAddr));
                    __builder.SetUpdatesAttributeName("value");
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(893, "\r\n                                ");
                    __builder.AddMarkupContent(894, "<dt class=\"col-5 mt-2\">NTP Zeitzone</dt>\r\n                                ");
                    __builder.OpenElement(895, "dd");
                    __builder.AddAttribute(896, "class", "col-7 mt-2");
                    __builder.OpenElement(897, "input");
                    __builder.AddAttribute(898, "type", "text");
                    __builder.AddAttribute(899, "class", "form-control bg-dark text-light");
                    __builder.AddAttribute(900, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(kt.sys_locale_timeZone));
                    __builder.AddAttribute(901, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => kt.sys_locale_timeZone = __value, kt.sys_locale_timeZone));
                    __builder.SetUpdatesAttributeName("value");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(902, "\r\n                ");
                __builder.OpenElement(903, "div");
                __builder.AddAttribute(904, "class", "col");
                __builder.OpenElement(905, "div");
                __builder.AddAttribute(906, "class", "package");
                __builder.OpenElement(907, "h5");
                __builder.AddAttribute(908, "class", "text-center");
                __builder.AddMarkupContent(909, "\r\n                        gSMC-KT Status\r\n                            ");
                __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ToolTip>(910);
                __builder.AddComponentParameter(911, "Tip", (object)("Kartenstatus und Zertifikate abfragen"));
                __builder.AddComponentParameter(912, "Position", (object)("top"));
                __builder.AddAttribute(913, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenElement(914, "button");
                    __builder2.AddAttribute(915, "class", "btn btn-secondary");
                    // openCheckCard sits behind the heading button; the action-7 modal body below
                    // shows the card result it works with.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(916, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, openCheckCard));
                    __builder2.AddAttribute(917, "Position", "top");
                    __builder2.AddMarkupContent(918, "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.4em\" height=\"1.4em\" fill=\"currentColor\" class=\"bi bi-card-checklist\" viewBox=\"0 0 16 16\"><path d=\"M14.5 3a.5.5 0 0 1 .5.5v9a.5.5 0 0 1-.5.5h-13a.5.5 0 0 1-.5-.5v-9a.5.5 0 0 1 .5-.5zm-13-1A1.5 1.5 0 0 0 0 3.5v9A1.5 1.5 0 0 0 1.5 14h13a1.5 1.5 0 0 0 1.5-1.5v-9A1.5 1.5 0 0 0 14.5 2z\"></path>\r\n                                    <path d=\"M7 5.5a.5.5 0 0 1 .5-.5h5a.5.5 0 0 1 0 1h-5a.5.5 0 0 1-.5-.5m-1.496-.854a.5.5 0 0 1 0 .708l-1.5 1.5a.5.5 0 0 1-.708 0l-.5-.5a.5.5 0 1 1 .708-.708l.146.147 1.146-1.147a.5.5 0 0 1 .708 0M7 9.5a.5.5 0 0 1 .5-.5h5a.5.5 0 0 1 0 1h-5a.5.5 0 0 1-.5-.5m-1.496-.854a.5.5 0 0 1 0 .708l-1.5 1.5a.5.5 0 0 1-.708 0l-.5-.5a.5.5 0 0 1 .708-.708l.146.147 1.146-1.147a.5.5 0 0 1 .708 0\"></path></svg>");
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(919, "\r\n                        <hr class=\"bg-light\">\r\n                        ");
                __builder.OpenElement(920, "dl");
                __builder.AddAttribute(921, "class", "row");
                __builder.AddMarkupContent(922, "<dt class=\"col-6\">ICCSN (Seriennummer)</dt>\r\n                            ");
                __builder.OpenElement(923, "dd");
                __builder.AddAttribute(924, "class", "col-6");
                // The card fields are read-only text from kt, each in a col-6 and col-6 pair.
                __builder.AddContent(925, kt.card_smkt_iccsn);
                __builder.CloseElement();
                __builder.AddMarkupContent(926, "\r\n                            ");
                __builder.AddMarkupContent(927, "<dt class=\"col-6\">Slotnummer</dt>\r\n                            ");
                __builder.OpenElement(928, "dd");
                __builder.AddAttribute(929, "class", "col-6");
                __builder.AddContent(930, kt.card_smkt_slotNum);
                __builder.CloseElement();
                __builder.AddMarkupContent(931, "\r\n                            ");
                __builder.AddMarkupContent(932, "<dt class=\"col-6\">Aktivierung</dt>\r\n                            ");
                __builder.OpenElement(933, "dd");
                __builder.AddAttribute(934, "class", "col-6");
                __builder.AddContent(935, kt.card_smkt_aut2Ced);
                __builder.CloseElement();
                __builder.AddMarkupContent(936, "\r\n                            ");
                __builder.AddMarkupContent(937, "<dt class=\"col-6\">Ablaufdatum</dt>\r\n                            ");
                __builder.OpenElement(938, "dd");
                __builder.AddAttribute(939, "class", "col-6");
                __builder.AddContent(940, kt.card_smkt_aut2Cxd);
                __builder.CloseElement();
                __builder.AddMarkupContent(941, "\r\n                            ");
                __builder.AddMarkupContent(942, "<dt class=\"col-6\">Produkttypversion</dt>\r\n                            ");
                __builder.OpenElement(943, "dd");
                __builder.AddAttribute(944, "class", "col-6");
                __builder.AddContent(945, kt.card_smkt_version);
                __builder.CloseElement();
                __builder.AddMarkupContent(946, "\r\n                            ");
                __builder.AddMarkupContent(947, "<dt class=\"col-6\">Personalisierung</dt>");
                // Two optional values share the "Personalisierung" label. The first needs
                // card_smkt_autCed longer than 1 character, and the second needs card_smkt_aut2Ced
                // longer than 0, so a one-character autCed counts as absent. When both show, an
                // empty col-6 pads the left half of the next line so the second value lines up
                // under the first. With only the second, it sits right beside the label.
                if (this.kt.card_smkt_autCed != null && this.kt.card_smkt_autCed.Length > 1)
                {
                    __builder.OpenElement(948, "dd");
                    __builder.AddAttribute(949, "class", "col-6");
                    __builder.AddContent(950, kt.card_smkt_autType);
                    __builder.CloseElement();
                }
                if (this.kt.card_smkt_aut2Ced != null && this.kt.card_smkt_aut2Ced.Length > 0)
                {
                    if (this.kt.card_smkt_autCed != null && this.kt.card_smkt_autCed.Length > 1)
                    {
                        // This spacer is needed only when the first value already filled the line
                        // beside the label. Without it the second value would start at the left
                        // edge under the labels.
                        __builder.AddMarkupContent(951, "<dd class=\"col-6\"></dd>");
                    }
                    __builder.OpenElement(952, "dd");
                    __builder.AddAttribute(953, "class", "col-6");
                    __builder.AddContent(954, kt.card_smkt_aut2Type);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(955, "\r\n                ");
                __builder.OpenElement(956, "div");
                __builder.AddAttribute(957, "class", "col");
                __builder.OpenElement(958, "div");
                __builder.AddAttribute(959, "class", "package");
                __builder.AddMarkupContent(960, "<h5 class=\"text-center\">\r\n                            Betriebszustände\r\n                        </h5>\r\n                        <hr class=\"bg-light\">\r\n                        ");
                __builder.OpenElement(961, "dl");
                __builder.AddAttribute(962, "class", "row");
                __builder.AddMarkupContent(963, "<dt class=\"col-12\"><h5>Kartenslots</h5></dt>\r\n                            ");
                __builder.AddMarkupContent(964, "<dt class=\"col-8\">Status Slot 1 / Steckzyklen</dt>\r\n                            ");
                __builder.OpenElement(965, "dd");
                __builder.AddAttribute(966, "class", "col-4");
                // A status of exactly 1 reads "Karte gesteckt" (card inserted). Every other value,
                // including 0, reads "leer" (empty), followed by the plug-cycle count after the
                // slash.
                __builder.AddContent(967, kt.card_slot1_status == 1 ? "Karte gesteckt" : "leer");
                __builder.AddContent(968, " / ");
                __builder.AddContent(969, kt.card_slot1_plugCycles);
                __builder.CloseElement();
                __builder.AddMarkupContent(970, "\r\n                            ");
                __builder.AddMarkupContent(971, "<dt class=\"col-8\">Status Slot 2 / Steckzyklen</dt>\r\n                            ");
                __builder.OpenElement(972, "dd");
                __builder.AddAttribute(973, "class", "col-4");
                __builder.AddContent(974, kt.card_slot2_status == 1 ? "Karte gesteckt" : "leer");
                __builder.AddContent(975, " / ");
                __builder.AddContent(976, kt.card_slot2_plugCycles);
                __builder.CloseElement();
                __builder.AddMarkupContent(977, "\r\n                            ");
                __builder.AddMarkupContent(978, "<dt class=\"col-8\">Status Slot 3 / Steckzyklen</dt>\r\n                            ");
                __builder.OpenElement(979, "dd");
                __builder.AddAttribute(980, "class", "col-4");
                __builder.AddContent(981, kt.card_slot3_status == 1 ? "Karte gesteckt" : "leer");
                __builder.AddContent(982, " / ");
                __builder.AddContent(983, kt.card_slot3_plugCycles);
                __builder.CloseElement();
                __builder.AddMarkupContent(984, "\r\n                            ");
                __builder.AddMarkupContent(985, "<dt class=\"col-8\">Status Slot 4 / Steckzyklen</dt>\r\n                            ");
                __builder.OpenElement(986, "dd");
                __builder.AddAttribute(987, "class", "col-4");
                __builder.AddContent(988, kt.card_slot4_status == 1 ? "Karte gesteckt" : "leer");
                __builder.AddContent(989, " / ");
                __builder.AddContent(990, kt.card_slot4_plugCycles);
                __builder.CloseElement();
                __builder.AddMarkupContent(991, "\r\n                            ");
                __builder.AddMarkupContent(992, "<dt class=\"col-12\"><hr class=\"bg-light\"></dt>\r\n                            ");
                __builder.AddMarkupContent(993, "<dt class=\"col-12\"><h5>Statistik</h5></dt>\r\n                            ");
                __builder.AddMarkupContent(994, "<dt class=\"col-10\">Betriebsstunden gesamt </dt>\r\n                            ");
                __builder.OpenElement(995, "dd");
                __builder.AddAttribute(996, "class", "col-2");
                // The uptime and counter rows print each value with its default text form in a
                // narrow col-2 cell beside a col-10 label.
                __builder.AddContent(997, kt.sys_uptime_durationTotal);
                __builder.CloseElement();
                __builder.AddMarkupContent(998, "\r\n                            ");
                __builder.AddMarkupContent(999, "<dt class=\"col-10\">Betriebsstunden seit Neustart</dt>\r\n                            ");
                __builder.OpenElement(1000, "dd");
                __builder.AddAttribute(1001, "class", "col-2");
                __builder.AddContent(1002, kt.sys_uptime_durationSinceBoot);
                __builder.CloseElement();
                __builder.AddMarkupContent(1003, "\r\n                            ");
                __builder.AddMarkupContent(1004, "<dt class=\"col-10\">Betriebsstunden seit FW-Update</dt>\r\n                            ");
                __builder.OpenElement(1005, "dd");
                __builder.AddAttribute(1006, "class", "col-2");
                __builder.AddContent(1007, kt.sys_uptime_durationSinceFwUpdate);
                __builder.CloseElement();
                __builder.AddMarkupContent(1008, "\r\n                            ");
                __builder.AddMarkupContent(1009, "<dt class=\"col-10\">Neustarts (Gesamtanzahl)</dt>\r\n                            ");
                __builder.OpenElement(1010, "dd");
                __builder.AddAttribute(1011, "class", "col-2");
                __builder.AddContent(1012, kt.sys_boot_countTotal);
                __builder.CloseElement();
                __builder.AddMarkupContent(1013, "\r\n                            ");
                __builder.AddMarkupContent(1014, "<dt class=\"col-10\">Kaltstart (Spannung aus/ein)</dt>\r\n                            ");
                __builder.OpenElement(1015, "dd");
                __builder.AddAttribute(1016, "class", "col-2");
                __builder.AddContent(1017, kt.sys_boot_countCold);
                __builder.CloseElement();
                __builder.AddMarkupContent(1018, "\r\n                            ");
                __builder.AddMarkupContent(1019, "<dt class=\"col-10\">Verbindungsabbrüche durch Terminal Gesamtanzahl</dt>\r\n                            ");
                __builder.OpenElement(1020, "dd");
                __builder.AddAttribute(1021, "class", "col-2");
                __builder.AddContent(1022, kt.sicct_connDisconn_byTerm_countTotal);
                __builder.CloseElement();
                __builder.AddMarkupContent(1023, "\r\n                            ");
                __builder.AddMarkupContent(1024, "<dt class=\"col-10\">Verbindungsabbrüche durch Terminal seit Neustart</dt>\r\n                            ");
                __builder.OpenElement(1025, "dd");
                __builder.AddAttribute(1026, "class", "col-2");
                __builder.AddContent(1027, kt.sicct_connDisconn_byTerm_countSinceBoot);
                __builder.CloseElement();
                __builder.AddMarkupContent(1028, "\r\n                            ");
                __builder.AddMarkupContent(1029, "<dt class=\"col-10\">Verbindungsabbrüche durch Konnektor Gesamtanzahl </dt>\r\n                            ");
                __builder.OpenElement(1030, "dd");
                __builder.AddAttribute(1031, "class", "col-2");
                __builder.AddContent(1032, kt.sicct_connDisconn_byHost_countTotal);
                __builder.CloseElement();
                __builder.AddMarkupContent(1033, "\r\n                            ");
                __builder.AddMarkupContent(1034, "<dt class=\"col-10\">Verbindungsabbrüche durch Konnektor seit Neustart</dt>\r\n                            ");
                __builder.OpenElement(1035, "dd");
                __builder.AddAttribute(1036, "class", "col-2");
                __builder.AddContent(1037, kt.sicct_connDisconn_byHost_countSinceBoot);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                // The full-view branch ends here. Each branch must close exactly the elements it
                // opened, or the frame tree above it would not balance.
                __builder.CloseElement();
            }
            // The modal is rendered after the state switch in every state, so its instance is
            // captured even while loading or on error.
            __builder.OpenComponent<global::BRIRENEX.GO.Components.Pages.ModalDialog>(1038);
            // modalTitle is read on every render, so changing it before the next render updates
            // the dialog heading.
            __builder.AddComponentParameter(1039, "Title", (object)(modalTitle));
            __builder.AddAttribute(1040, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
            {
                __builder2.OpenElement(1041, "div");
                __builder2.AddAttribute(1042, "class", "row");
                // Selects the dialog body by exact match on action. -1 shows an error, 0 a
                // message, 1 a confirm, 12 an update report, 2 a file choice, 3 a pairing delete,
                // 4 a reboot, 5 a password, 6 and 62 a PIN verify input and its progress view, 7 a
                // card check, 8 a config file, 9 and 92 pairing start and progress. Any other
                // value, and 12 without updateResponse, leaves only the empty row.
                if (action == -1)
                {
                    __builder2.OpenElement(1043, "div");
                    __builder2.AddAttribute(1044, "class", "col-12 fw-bold text-danger");
                    // errormessage is cast to MarkupString, so any HTML it contains is rendered as
                    // markup rather than escaped as text.
                    __builder2.AddContent(1045, (MarkupString)errormessage);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1046, "\r\n            ");
                    __builder2.AddMarkupContent(1047, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            <div class=\"col-9\"></div>\r\n            ");
                    __builder2.OpenElement(1048, "div");
                    __builder2.AddAttribute(1049, "class", "col-3");
                    __builder2.OpenElement(1050, "button");
                    __builder2.AddAttribute(1051, "class", "btn btn-outline-dark w-100");
                    // The close lambda calls through the ModalDialog field that the reference
                    // capture at the end of this method fills once the dialog has rendered.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1052, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddMarkupContent(1053, "Schließen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 0)
                {
                    __builder2.OpenElement(1054, "div");
                    __builder2.AddAttribute(1055, "class", "col-12");
                    // Same raw-markup insertion as the error body, with message and without the
                    // danger styling.
                    __builder2.AddContent(1056, (MarkupString)message);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1057, "\r\n            ");
                    __builder2.AddMarkupContent(1058, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            <div class=\"col-9\"></div>\r\n            ");
                    __builder2.OpenElement(1059, "div");
                    __builder2.AddAttribute(1060, "class", "col-3");
                    __builder2.OpenElement(1061, "button");
                    __builder2.AddAttribute(1062, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1063, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddMarkupContent(1064, "Schließen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 1)
                {
                    __builder2.OpenElement(1065, "div");
                    __builder2.AddAttribute(1066, "class", "col-12");
                    __builder2.AddContent(1067, (MarkupString)message);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1068, "\r\n            ");
                    __builder2.AddMarkupContent(1069, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            ");
                    __builder2.OpenElement(1070, "div");
                    __builder2.AddAttribute(1071, "class", "col-9 text-end");
                    __builder2.OpenElement(1072, "button");
                    __builder2.AddAttribute(1073, "class", "btn btn-outline-danger");
                    // The lambda reads submitaction when the button is clicked, not when this body
                    // is rendered, so a value changed between render and click is the one passed
                    // to setKTAttribute.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1074, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.setKTAttribute(submitaction)));
                    // buttonmessage supplies the confirm button's caption as escaped text, so one
                    // body serves different confirmations.
                    __builder2.AddContent(1075, buttonmessage);
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1076, "\r\n            ");
                    __builder2.OpenElement(1077, "div");
                    __builder2.AddAttribute(1078, "class", "col-3");
                    __builder2.OpenElement(1079, "button");
                    __builder2.AddAttribute(1080, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1081, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddContent(1082, "Abbrechen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 12 && updateResponse != null)
                {
                    __builder2.OpenElement(1083, "div");
                    __builder2.AddAttribute(1084, "class", "col-12");
                    __builder2.OpenElement(1085, "dl");
                    __builder2.AddAttribute(1086, "class", "row");
                    __builder2.AddMarkupContent(1087, "<dt class=\"col-5\">Titel</dt>\r\n                    ");
                    __builder2.OpenElement(1088, "dd");
                    __builder2.AddAttribute(1089, "class", "col-7");
                    __builder2.AddContent(1090, updateResponse.title);
                    __builder2.CloseElement();
                    // Each block of the report is shown only when its part of updateResponse is
                    // non-null, so a partial response renders partial content.
                    if (updateResponse.supportedHardware != null)
                    {
                        __builder2.AddMarkupContent(1091, "<dt class=\"col-5\">Unterstütze Hardware</dt>");
                        foreach (var sh in updateResponse.supportedHardware)
                        {
                            // First runs only inside the loop, so an empty list never calls it.
                            // Every entry after the first gets an empty col-5 cell so it lines up
                            // under the first value instead of under the label. Entries equal to
                            // the first are treated like it.
                            if (sh != updateResponse.supportedHardware.First())
                            {
                                __builder2.AddMarkupContent(1092, "<dd class=\"col-5\"></dd>");
                            }
                            __builder2.OpenElement(1093, "dd");
                            __builder2.AddAttribute(1094, "class", "col-7");
                            __builder2.AddContent(1095, sh);
                            __builder2.CloseElement();
                        }
                    }
                    if (updateResponse.validity != null)
                    {
                        __builder2.AddMarkupContent(1096, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n                        ");
                        __builder2.AddMarkupContent(1097, "<dt class=\"col-5\">Gültigkeit</dt>\r\n                        ");
                        __builder2.AddMarkupContent(1098, "<dd class=\"col-4\">Größe</dd>\r\n                        ");
                        __builder2.OpenElement(1099, "dd");
                        __builder2.AddAttribute(1100, "class", "col-3");
                        // Each validity flag maps null and false to "Nein" and true to "Ja"
                        // through GetValueOrDefault.
                        __builder2.AddContent(1101, updateResponse.validity.size.GetValueOrDefault() ? "Ja" : "Nein");
                        __builder2.CloseElement();
                        // Rows after the first start with an empty col-5 label cell, so all flag
                        // names line up in the col-4 column and all answers in the col-3 column.
                        __builder2.AddMarkupContent(1102, "\r\n                        <dt class=\"col-5\"></dt>\r\n                        ");
                        __builder2.AddMarkupContent(1103, "<dd class=\"col-4\">Format</dd>\r\n                    ");
                        __builder2.OpenElement(1104, "dd");
                        __builder2.AddAttribute(1105, "class", "col-3");
                        __builder2.AddContent(1106, updateResponse.validity.format.GetValueOrDefault() ? "Ja" : "Nein");
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(1107, "\r\n                        <dt class=\"col-5\"></dt>\r\n                        ");
                        __builder2.AddMarkupContent(1108, "<dd class=\"col-4\">Checksum</dd>\r\n                    ");
                        __builder2.OpenElement(1109, "dd");
                        __builder2.AddAttribute(1110, "class", "col-3");
                        __builder2.AddContent(1111, updateResponse.validity.checksum.GetValueOrDefault() ? "Ja" : "Nein");
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(1112, "\r\n                        <dt class=\"col-5\"></dt>\r\n                        ");
                        __builder2.AddMarkupContent(1113, "<dd class=\"col-4\">Signatur</dd>\r\n                    ");
                        __builder2.OpenElement(1114, "dd");
                        __builder2.AddAttribute(1115, "class", "col-3");
                        __builder2.AddContent(1116, updateResponse.validity.signature.GetValueOrDefault() ? "Ja" : "Nein");
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(1117, "\r\n                        <dt class=\"col-5\"></dt>\r\n                        ");
                        __builder2.AddMarkupContent(1118, "<dd class=\"col-4\">Kompatibilität</dd>\r\n                    ");
                        __builder2.OpenElement(1119, "dd");
                        __builder2.AddAttribute(1120, "class", "col-3");
                        __builder2.AddContent(1121, updateResponse.validity.compatibility.GetValueOrDefault() ? "Ja" : "Nein");
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(1122, "\r\n                        <dt class=\"col-5\"></dt>\r\n                        ");
                        __builder2.AddMarkupContent(1123, "<dd class=\"col-4\">Effektivität</dd>\r\n                    ");
                        __builder2.OpenElement(1124, "dd");
                        __builder2.AddAttribute(1125, "class", "col-3");
                        __builder2.AddContent(1126, updateResponse.validity.effectivity.GetValueOrDefault() ? "Ja" : "Nein");
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(1127, "\r\n                        <dt class=\"col-5\"></dt>\r\n                        ");
                        __builder2.AddMarkupContent(1128, "<dd class=\"col-4\">Version</dd>\r\n                    ");
                        __builder2.OpenElement(1129, "dd");
                        __builder2.AddAttribute(1130, "class", "col-3");
                        __builder2.AddContent(1131, updateResponse.validity.version.GetValueOrDefault() ? "Ja" : "Nein");
                        __builder2.CloseElement();
                    }
                    // Once versionPolicy is non-null, both whitelists are looped without further
                    // null checks.
                    if (updateResponse.versionPolicy != null)
                    {
                        __builder2.AddMarkupContent(1132, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n                        ");
                        __builder2.AddMarkupContent(1133, "<dt class=\"col-5\">Version Policy (Whitelist)</dt>\r\n                        ");
                        __builder2.AddMarkupContent(1134, "<dd class=\"col-4\">Aktuelle Version Id</dd>\r\n                        ");
                        __builder2.OpenElement(1135, "dd");
                        __builder2.AddAttribute(1136, "class", "col-3");
                        __builder2.AddContent(1137, updateResponse.versionPolicy.currentVersionWhitelistId);
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(1138, "\r\n                        <dt class=\"col-5\"></dt>\r\n                        ");
                        __builder2.AddMarkupContent(1139, "<dd class=\"col-4\">Aktuelle Version</dd>");
                        // The first version completes the line opened by the col-5 and col-4
                        // cells. Each later version gets a col-9 spacer, since col-9 plus col-3
                        // makes twelve, so all versions stack in the right-hand column.
                        foreach (var cv in updateResponse.versionPolicy.currentVersionWhitelist)
                        {
                            if (cv != updateResponse.versionPolicy.currentVersionWhitelist.First())
                            {
                                __builder2.AddMarkupContent(1140, "<dd class=\"col-9\"></dd>");
                            }
                            __builder2.OpenElement(1141, "dd");
                            __builder2.AddAttribute(1142, "class", "col-3");
                            __builder2.AddContent(1143, cv);
                            __builder2.CloseElement();
                        }
                        __builder2.AddMarkupContent(1144, "<dt class=\"col-5\"></dt>\r\n                        ");
                        __builder2.AddMarkupContent(1145, "<dd class=\"col-4\">Update-Version Id</dd>\r\n                        ");
                        __builder2.OpenElement(1146, "dd");
                        __builder2.AddAttribute(1147, "class", "col-3");
                        __builder2.AddContent(1148, updateResponse.versionPolicy.updateVersionWhitelistId);
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(1149, "\r\n                        <dt class=\"col-5\"></dt>\r\n                        ");
                        __builder2.AddMarkupContent(1150, "<dd class=\"col-4\">Update-Version</dd>");
                        foreach (var uv in updateResponse.versionPolicy.updateVersionWhitelist)
                        {
                            if (uv != updateResponse.versionPolicy.updateVersionWhitelist.First())
                            {
                                __builder2.AddMarkupContent(1151, "<dd class=\"col-9\"></dd>");
                            }
                            __builder2.OpenElement(1152, "dd");
                            __builder2.AddAttribute(1153, "class", "col-3");
                            __builder2.AddContent(1154, uv);
                            __builder2.CloseElement();
                        }
                        __builder2.AddMarkupContent(1155, "<dt class=\"col-5\"></dt>\r\n                        ");
                        __builder2.AddMarkupContent(1156, "<dd class=\"col-4\">Wird installiert</dd>\r\n                        ");
                        __builder2.OpenElement(1157, "dd");
                        __builder2.AddAttribute(1158, "class", "col-3");
                        // The willInstall flag maps null to "Nein", like the validity flags.
                        __builder2.AddContent(1159, updateResponse.versionPolicy.willInstall.GetValueOrDefault() ? "Ja" : "Nein");
                        __builder2.CloseElement();
                    }
                    // Each firmware component adds four lines: name, current version, update
                    // version and the install flag. Components after the first start with an empty
                    // col-5 cell so their blocks align under the first.
                    if (updateResponse.firmwareComponents != null)
                    {
                        __builder2.AddMarkupContent(1160, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n                        ");
                        __builder2.AddMarkupContent(1161, "<dt class=\"col-5\">Firmware Komponenten</dt>");
                        foreach (var fc in updateResponse.firmwareComponents)
                        {
                            if (fc != updateResponse.firmwareComponents.First())
                            {
                                __builder2.AddMarkupContent(1162, "<dd class=\"col-5\"></dd>");
                            }
                            __builder2.AddMarkupContent(1163, "<dt class=\"col-4\">Name</dt>\r\n                            ");
                            __builder2.OpenElement(1164, "dd");
                            __builder2.AddAttribute(1165, "class", "col-3");
                            __builder2.AddContent(1166, fc.name);
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1167, "\r\n                            <dd class=\"col-5\"></dd>\r\n                            ");
                            __builder2.AddMarkupContent(1168, "<dd class=\"col-4\">Aktuelle Version</dd>\r\n                            ");
                            __builder2.OpenElement(1169, "dd");
                            __builder2.AddAttribute(1170, "class", "col-3");
                            __builder2.AddContent(1171, fc.currentVersion);
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1172, "\r\n                            <dd class=\"col-5\"></dd>\r\n                            ");
                            __builder2.AddMarkupContent(1173, "<dd class=\"col-4\">Update-Version</dd>\r\n                            ");
                            __builder2.OpenElement(1174, "dd");
                            __builder2.AddAttribute(1175, "class", "col-3");
                            __builder2.AddContent(1176, fc.updateVersion);
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1177, "\r\n                            <dd class=\"col-5\"></dd>\r\n                            ");
                            __builder2.AddMarkupContent(1178, "<dd class=\"col-4\">Wird Installiert</dd>\r\n                            ");
                            __builder2.OpenElement(1179, "dd");
                            __builder2.AddAttribute(1180, "class", "col-3 mb-1");
                            // The extra bottom margin on the last value of each component
                            // separates consecutive component blocks.
                            __builder2.AddContent(1181, fc.willInstall.GetValueOrDefault() ? "Ja" : "Nein");
                            __builder2.CloseElement();
                        }
                    }
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1182, "\r\n            ");
                    __builder2.AddMarkupContent(1183, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            ");
                    __builder2.OpenElement(1184, "div");
                    __builder2.AddAttribute(1185, "class", "col-5");
                    __builder2.OpenElement(1186, "button");
                    __builder2.AddAttribute(1187, "class", "btn btn-outline-danger w-100");
                    // UpdateSubmit and UpdateBreak are two separate handlers, and the dark close
                    // button only closes the dialog without calling either.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1188, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, UpdateSubmit));
                    __builder2.AddMarkupContent(1189, "Update durchführen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1190, "\r\n            ");
                    __builder2.OpenElement(1191, "div");
                    __builder2.AddAttribute(1192, "class", "col-4");
                    __builder2.OpenElement(1193, "button");
                    __builder2.AddAttribute(1194, "class", "btn btn-outline-danger w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1195, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, UpdateBreak));
                    __builder2.AddContent(1196, "Update abbrechen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1197, "\r\n            ");
                    __builder2.OpenElement(1198, "div");
                    __builder2.AddAttribute(1199, "class", "col-3");
                    __builder2.OpenElement(1200, "button");
                    __builder2.AddAttribute(1201, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1202, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddMarkupContent(1203, "Schließen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 2)
                {
                    // A col-1, col-10, col-1 layout centres the file button in the dialog.
                    __builder2.AddMarkupContent(1204, "<div class=\"col-1\"></div>\r\n            ");
                    __builder2.OpenElement(1205, "div");
                    __builder2.AddAttribute(1206, "class", "col-10");
                    __builder2.AddMarkupContent(1207, "<label>Update-Datei...</label>\r\n                ");
                    __builder2.OpenElement(1208, "button");
                    __builder2.AddAttribute(1209, "class", "btn btn-outline-dark w-100 mt-1");
                    // The file-choice button calls importFile and shows updateFileName as its
                    // caption, so the label follows whatever name that field holds at the next
                    // render.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1210, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, importFile));
                    __builder2.OpenElement(1211, "span");
                    __builder2.AddContent(1212, updateFileName);
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1213, "\r\n            <div class=\"col-1\"></div>\r\n            ");
                    __builder2.AddMarkupContent(1214, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            ");
                    __builder2.OpenElement(1215, "div");
                    __builder2.AddAttribute(1216, "class", "col-9 text-end");
                    // The download button renders only once updateFile is set. Until then the
                    // col-9 cell stays empty and only the cancel button is shown.
                    if (updateFile != null)
                    {
                        __builder2.OpenElement(1217, "button");
                        __builder2.AddAttribute(1218, "class", "btn btn-outline-danger");
                        __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1219, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, setUpdate));
                        __builder2.AddContent(1220, "Update Download");
                        __builder2.CloseElement();
                    }
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1221, "\r\n            ");
                    __builder2.OpenElement(1222, "div");
                    __builder2.AddAttribute(1223, "class", "col-3");
                    __builder2.OpenElement(1224, "button");
                    __builder2.AddAttribute(1225, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1226, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddContent(1227, "Abbrechen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 3)
                {
                    __builder2.OpenElement(1228, "div");
                    __builder2.AddAttribute(1229, "class", "col-12");
                    // deletePairingAbfrage is added as plain text and escaped, unlike the message
                    // bodies that are cast to MarkupString.
                    __builder2.AddContent(1230, deletePairingAbfrage);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1231, "\r\n            ");
                    __builder2.AddMarkupContent(1232, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            ");
                    __builder2.OpenElement(1233, "div");
                    __builder2.AddAttribute(1234, "class", "col-9 text-end");
                    __builder2.OpenElement(1235, "button");
                    __builder2.AddAttribute(1236, "class", "btn btn-outline-danger");
                    // deletePairingBlock takes no arguments here, so the ids to delete are not
                    // carried by this button.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1237, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, deletePairingBlock));
                    __builder2.AddMarkupContent(1238, "Löschen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1239, "\r\n            ");
                    __builder2.OpenElement(1240, "div");
                    __builder2.AddAttribute(1241, "class", "col-3");
                    __builder2.OpenElement(1242, "button");
                    __builder2.AddAttribute(1243, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1244, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddContent(1245, "Abbrechen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 4)
                {
                    __builder2.OpenElement(1246, "div");
                    __builder2.AddAttribute(1247, "class", "col-12");
                    // NeustartAbfrage is shown as escaped text above the setReboot button and the
                    // cancel button.
                    __builder2.AddContent(1248, NeustartAbfrage);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1249, "\r\n            ");
                    __builder2.AddMarkupContent(1250, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            ");
                    __builder2.OpenElement(1251, "div");
                    __builder2.AddAttribute(1252, "class", "col-9 text-end");
                    __builder2.OpenElement(1253, "button");
                    __builder2.AddAttribute(1254, "class", "btn btn-outline-danger");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1255, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, setReboot));
                    __builder2.AddContent(1256, "Neustart erzwingen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1257, "\r\n            ");
                    __builder2.OpenElement(1258, "div");
                    __builder2.AddAttribute(1259, "class", "col-3");
                    __builder2.OpenElement(1260, "button");
                    __builder2.AddAttribute(1261, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1262, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddContent(1263, "Abbrechen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 5)
                {
                    __builder2.OpenElement(1264, "div");
                    __builder2.AddAttribute(1265, "class", "col-12");
                    __builder2.OpenElement(1266, "dl");
                    __builder2.AddAttribute(1267, "class", "row align-items-center");
                    __builder2.AddMarkupContent(1268, "<dd class=\"col-7\">Admininstrationspasswort für die<br>Remote-Schnittstelle</dd>\r\n                    ");
                    __builder2.OpenElement(1269, "dd");
                    __builder2.AddAttribute(1270, "class", "col-5");
                    __builder2.OpenElement(1271, "input");
                    __builder2.AddAttribute(1272, "type", "text");
                    __builder2.AddAttribute(1273, "class", "form-control");
                    // The password input binds remotePassword with the usual text binding, so the
                    // value is stored when the field loses focus, before setPassword can read it.
                    __builder2.AddAttribute(1274, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(remotePassword));
                    __builder2.AddAttribute(1275, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => remotePassword = __value, remotePassword));
                    __builder2.SetUpdatesAttributeName("value");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1276, "\r\n            ");
                    __builder2.AddMarkupContent(1277, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            ");
                    __builder2.OpenElement(1278, "div");
                    __builder2.AddAttribute(1279, "class", "col-9 text-end");
                    __builder2.OpenElement(1280, "button");
                    __builder2.AddAttribute(1281, "class", "btn btn-outline-danger");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1282, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, setPassword));
                    __builder2.AddMarkupContent(1283, "Neues Passwort übernehmen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1284, "\r\n            ");
                    __builder2.OpenElement(1285, "div");
                    __builder2.AddAttribute(1286, "class", "col-3");
                    __builder2.OpenElement(1287, "button");
                    __builder2.AddAttribute(1288, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1289, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddContent(1290, "Abbrechen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 6)
                {
                    __builder2.OpenElement(1291, "div");
                    __builder2.AddAttribute(1292, "class", "col-12");
                    __builder2.OpenElement(1293, "dl");
                    __builder2.AddAttribute(1294, "class", "row align-items-center");
                    __builder2.AddMarkupContent(1295, "<dt class=\"col-6\">Auswahl SMC-B:</dt>\r\n                    ");
                    __builder2.OpenElement(1296, "dd");
                    __builder2.AddAttribute(1297, "class", "col-6");
                    __builder2.OpenElement(1298, "select");
                    __builder2.AddAttribute(1299, "class", "form-select");
                    __builder2.AddAttribute(1300, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(smcbIccsn));
                    __builder2.AddAttribute(1301, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => smcbIccsn = __value, smcbIccsn));
                    __builder2.SetUpdatesAttributeName("value");
                    // The options are built from the serial numbers in kt.cardInfos.cardInfos.
                    // This body needs kt and its cardInfos to be non-null, because nothing here
                    // checks them. The select binds smcbIccsn.
                    foreach (var s in this.kt.cardInfos.cardInfos.Select(c => c.iccsn).ToList())
                    {
                        __builder2.OpenElement(1302, "option");
                        __builder2.AddAttribute(1303, "value", s);
                        __builder2.AddContent(1304, s);
                        __builder2.CloseElement();
                    }
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1305, "\r\n                    ");
                    __builder2.AddMarkupContent(1306, "<dt class=\"col-6 mt-1\">SMC-B-Pin:</dt>\r\n                    ");
                    __builder2.OpenElement(1307, "dd");
                    __builder2.AddAttribute(1308, "class", "col-6 mt-1");
                    __builder2.OpenElement(1309, "input");
                    __builder2.AddAttribute(1310, "type", "text");
                    __builder2.AddAttribute(1311, "class", "form-control");
                    // smcbPin is bound from a text input, so the PIN is written back on change
                    // like any other text field.
                    __builder2.AddAttribute(1312, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(smcbPin));
                    __builder2.AddAttribute(1313, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => smcbPin = __value, smcbPin));
                    __builder2.SetUpdatesAttributeName("value");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1314, "\r\n                ");
                    __builder2.OpenElement(1315, "div");
                    __builder2.AddAttribute(1316, "class", "col-12 mt-3");
                    // message is rendered as raw markup below the inputs, so the same body can
                    // show feedback without changing action.
                    __builder2.AddContent(1317, (MarkupString)message);
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1318, "\r\n            ");
                    __builder2.AddMarkupContent(1319, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            ");
                    __builder2.OpenElement(1320, "div");
                    __builder2.AddAttribute(1321, "class", "col-9 text-end");
                    __builder2.OpenElement(1322, "button");
                    __builder2.AddAttribute(1323, "class", "btn btn-outline-danger");
                    // setRemotePinVerify starts from the values already bound into smcbIccsn and
                    // smcbPin.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1324, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, setRemotePinVerify));
                    __builder2.AddContent(1325, "PIN-Verifikation starten");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1326, "\r\n            ");
                    __builder2.OpenElement(1327, "div");
                    __builder2.AddAttribute(1328, "class", "col-3");
                    __builder2.OpenElement(1329, "button");
                    __builder2.AddAttribute(1330, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1331, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddContent(1332, "Abbrechen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 62)
                {
                    // Shows the same two values as action 6, but both inputs are disabled, so this
                    // view cannot edit them while message reports progress.
                    __builder2.OpenElement(1333, "div");
                    __builder2.AddAttribute(1334, "class", "col-12");
                    __builder2.OpenElement(1335, "dl");
                    __builder2.AddAttribute(1336, "class", "row align-items-center");
                    __builder2.AddMarkupContent(1337, "<dt class=\"col-6\">Auswahl SMC-B:</dt>\r\n                    ");
                    __builder2.OpenElement(1338, "dd");
                    __builder2.AddAttribute(1339, "class", "col-6");
                    __builder2.OpenElement(1340, "input");
                    __builder2.AddAttribute(1341, "type", "text");
                    __builder2.AddAttribute(1342, "class", "form-control");
                    // The single-argument AddAttribute overload adds a boolean attribute set to
                    // true, which is how disabled is marked present.
                    __builder2.AddAttribute(1343, "disabled");
                    __builder2.AddAttribute(1344, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(smcbIccsn));
                    __builder2.AddAttribute(1345, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => smcbIccsn = __value, smcbIccsn));
                    __builder2.SetUpdatesAttributeName("value");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1346, "\r\n                    ");
                    __builder2.AddMarkupContent(1347, "<dt class=\"col-6 mt-1\">SMC-B-Pin:</dt>\r\n                    ");
                    __builder2.OpenElement(1348, "dd");
                    __builder2.AddAttribute(1349, "class", "col-6 mt-1");
                    __builder2.OpenElement(1350, "input");
                    // The password input type masks the PIN in this view, while action 6 shows it
                    // in plain text.
                    __builder2.AddAttribute(1351, "type", "password");
                    __builder2.AddAttribute(1352, "class", "form-control");
                    __builder2.AddAttribute(1353, "disabled");
                    __builder2.AddAttribute(1354, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(smcbPin));
                    __builder2.AddAttribute(1355, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => smcbPin = __value, smcbPin));
                    __builder2.SetUpdatesAttributeName("value");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1356, "\r\n                ");
                    __builder2.OpenElement(1357, "div");
                    __builder2.AddAttribute(1358, "class", "col-12 mt-3");
                    __builder2.AddContent(1359, (MarkupString)message);
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1360, "\r\n            ");
                    __builder2.AddMarkupContent(1361, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            <div class=\"col-9\"></div>\r\n            ");
                    __builder2.OpenElement(1362, "div");
                    __builder2.AddAttribute(1363, "class", "col-3");
                    __builder2.OpenElement(1364, "button");
                    __builder2.AddAttribute(1365, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1366, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, RemoteVerifyCancel));
                    // The one button calls RemoteVerifyCancel in both cases. The cancel field only
                    // switches its caption between "Schließen" (close) and "Abbrechen" (cancel).
                    __builder2.AddContent(1367, cancel ? "Schließen" : "Abbrechen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 7)
                {
                    __builder2.OpenElement(1368, "div");
                    __builder2.AddAttribute(1369, "class", "col-12");
                    __builder2.OpenElement(1370, "dl");
                    __builder2.AddAttribute(1371, "class", "row");
                    __builder2.AddMarkupContent(1372, "<dt class=\"col-5\">ICCSN</dt>\r\n                    ");
                    __builder2.OpenElement(1373, "dd");
                    __builder2.AddAttribute(1374, "class", "col-7");
                    // checkCard is read without a null check, so this body needs it set. ICCSN and
                    // Status always render, and the remaining rows depend on their own null tests.
                    __builder2.AddContent(1375, checkCard.ICCSN);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1376, "\r\n                    ");
                    __builder2.AddMarkupContent(1377, "<dt class=\"col-5\">Kartenstatus</dt>\r\n                    ");
                    __builder2.OpenElement(1378, "dd");
                    __builder2.AddAttribute(1379, "class", "col-7");
                    __builder2.AddContent(1380, checkCard.Status);
                    __builder2.CloseElement();
                    if (checkCard.Generation != null)
                    {
                        __builder2.AddMarkupContent(1381, "<dt class=\"col-5\">Generation</dt>\r\n                        ");
                        __builder2.OpenElement(1382, "dd");
                        __builder2.AddAttribute(1383, "class", "col-7");
                        // Concatenation prefixes the generation with "G", so a Generation of 2
                        // reads "G2".
                        __builder2.AddContent(1384, "G" + checkCard.Generation);
                        __builder2.CloseElement();
                    }
                    if (checkCard.StatusInformation != null)
                    {
                        __builder2.AddMarkupContent(1385, "<dt class=\"col-5\">Statusinformation</dt>\r\n                        ");
                        __builder2.OpenElement(1386, "dd");
                        __builder2.AddAttribute(1387, "class", "col-7");
                        __builder2.AddContent(1388, checkCard.StatusInformation);
                        __builder2.CloseElement();
                    }
                    if (checkCard.Zertifikate != null)
                    {
                        // Each certificate gets a rule followed by its name, expiry and hash rows.
                        foreach (var c in checkCard.Zertifikate)
                        {
                            __builder2.AddMarkupContent(1389, "<dd class=\"col-12\"><hr class=\"bg-light\"></dd>\r\n                            ");
                            __builder2.AddMarkupContent(1390, "<dt class=\"col-5\">Zertifikatsname</dt>\r\n                            ");
                            __builder2.OpenElement(1391, "dd");
                            __builder2.AddAttribute(1392, "class", "col-7");
                            __builder2.AddContent(1393, c.Zertifikatsname);
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1394, "\r\n                            ");
                            __builder2.AddMarkupContent(1395, "<dt class=\"col-5\">Ablaufdatum</dt>\r\n                            ");
                            __builder2.OpenElement(1396, "dd");
                            __builder2.AddAttribute(1397, "class", "col-7");
                            __builder2.AddContent(1398, c.Ablaufdatum);
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1399, "\r\n                            ");
                            __builder2.AddMarkupContent(1400, "<dt class=\"col-5\">Hash</dt>\r\n                            ");
                            __builder2.OpenElement(1401, "dd");
                            __builder2.AddAttribute(1402, "class", "col-6");
                            __builder2.OpenElement(1403, "table");
                            // A fixed 220-pixel width with a monospace font keeps the four hash
                            // groups in each table row in straight columns.
                            __builder2.AddAttribute(1404, "style", "width: 220px;font-family: Monospace;");
                            __builder2.OpenElement(1405, "tbody");
                            __builder2.OpenElement(1406, "tr");
                            __builder2.OpenElement(1407, "td");
                            // The hash is cut into sixteen 4-character pieces laid out as four
                            // rows of four. Substring throws if Hash is null or shorter than 64
                            // characters, and characters past position 64 are not shown.
                            __builder2.AddContent(1408, c.Hash.Substring(0, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1409, "\r\n                                            ");
                            __builder2.OpenElement(1410, "td");
                            __builder2.AddContent(1411, c.Hash.Substring(4, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1412, "\r\n                                            ");
                            __builder2.OpenElement(1413, "td");
                            __builder2.AddContent(1414, c.Hash.Substring(8, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1415, "\r\n                                            ");
                            __builder2.OpenElement(1416, "td");
                            __builder2.AddContent(1417, c.Hash.Substring(12, 4));
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1418, "\r\n                                        ");
                            __builder2.OpenElement(1419, "tr");
                            __builder2.OpenElement(1420, "td");
                            // Second row: characters 16 through 31 in four groups.
                            __builder2.AddContent(1421, c.Hash.Substring(16, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1422, "\r\n                                            ");
                            __builder2.OpenElement(1423, "td");
                            __builder2.AddContent(1424, c.Hash.Substring(20, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1425, "\r\n                                            ");
                            __builder2.OpenElement(1426, "td");
                            __builder2.AddContent(1427, c.Hash.Substring(24, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1428, "\r\n                                            ");
                            __builder2.OpenElement(1429, "td");
                            __builder2.AddContent(1430, c.Hash.Substring(28, 4));
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1431, "\r\n                                        ");
                            __builder2.OpenElement(1432, "tr");
                            __builder2.OpenElement(1433, "td");
                            // Third row: characters 32 through 47.
                            __builder2.AddContent(1434, c.Hash.Substring(32, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1435, "\r\n                                            ");
                            __builder2.OpenElement(1436, "td");
                            __builder2.AddContent(1437, c.Hash.Substring(36, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1438, "\r\n                                            ");
                            __builder2.OpenElement(1439, "td");
                            __builder2.AddContent(1440, c.Hash.Substring(40, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1441, "\r\n                                            ");
                            __builder2.OpenElement(1442, "td");
                            __builder2.AddContent(1443, c.Hash.Substring(44, 4));
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1444, "\r\n                                        ");
                            __builder2.OpenElement(1445, "tr");
                            __builder2.OpenElement(1446, "td");
                            // Fourth row: characters 48 through 63, the last that are displayed.
                            __builder2.AddContent(1447, c.Hash.Substring(48, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1448, "\r\n                                            ");
                            __builder2.OpenElement(1449, "td");
                            __builder2.AddContent(1450, c.Hash.Substring(52, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1451, "\r\n                                            ");
                            __builder2.OpenElement(1452, "td");
                            __builder2.AddContent(1453, c.Hash.Substring(56, 4));
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(1454, "\r\n                                            ");
                            __builder2.OpenElement(1455, "td");
                            __builder2.AddContent(1456, c.Hash.Substring(60, 4));
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                        }
                    }
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1457, "\r\n            ");
                    __builder2.AddMarkupContent(1458, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            <div class=\"col-9\"></div>\r\n            ");
                    __builder2.OpenElement(1459, "div");
                    __builder2.AddAttribute(1460, "class", "col-3");
                    __builder2.OpenElement(1461, "button");
                    __builder2.AddAttribute(1462, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1463, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddMarkupContent(1464, "Schließen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 8)
                {
                    __builder2.AddMarkupContent(1465, "<div class=\"col-1\"></div>\r\n            ");
                    __builder2.OpenElement(1466, "div");
                    __builder2.AddAttribute(1467, "class", "col-10");
                    __builder2.AddMarkupContent(1468, "<label>Wireguard-Konfigurationsdatei</label>\r\n                ");
                    __builder2.OpenElement(1469, "button");
                    __builder2.AddAttribute(1470, "class", "btn btn-outline-dark w-100 mt-1");
                    // importwgFile is attached to the file-choice button. wireguardFileName shown
                    // as its caption follows that field on each render.
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1471, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, importwgFile));
                    __builder2.OpenElement(1472, "span");
                    __builder2.AddContent(1473, wireguardFileName);
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1474, "\r\n            <div class=\"col-1\"></div>\r\n            ");
                    __builder2.AddMarkupContent(1475, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            <div class=\"col-3\"></div>");
                    // The read button needs wireguardFile. Without it an empty col-6 holds the
                    // space, so col-3, col-6 and col-3 always add up to twelve and the cancel
                    // button stays at the right edge.
                    if (wireguardFile != null)
                    {
                        __builder2.OpenElement(1476, "div");
                        __builder2.AddAttribute(1477, "class", "col-6");
                        __builder2.OpenElement(1478, "button");
                        __builder2.AddAttribute(1479, "class", "btn btn-outline-danger w-100");
                        __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1480, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, readWireguardFile));
                        __builder2.AddContent(1481, "Wireguard-Daten lesen");
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                    }
                    else
                    {
                        __builder2.AddMarkupContent(1482, "<div class=\"col-6\"></div>");
                    }
                    __builder2.OpenElement(1483, "div");
                    __builder2.AddAttribute(1484, "class", "col-3");
                    __builder2.OpenElement(1485, "button");
                    __builder2.AddAttribute(1486, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1487, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddContent(1488, "Abbrechen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 9)
                {
                    __builder2.OpenElement(1489, "div");
                    __builder2.AddAttribute(1490, "class", "col-12");
                    // message is rendered as raw markup above the setRemotePairing button.
                    __builder2.AddContent(1491, (MarkupString)message);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1492, "\r\n            ");
                    __builder2.AddMarkupContent(1493, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            ");
                    __builder2.OpenElement(1494, "div");
                    __builder2.AddAttribute(1495, "class", "col-9 text-end");
                    __builder2.OpenElement(1496, "button");
                    __builder2.AddAttribute(1497, "class", "btn btn-outline-danger");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1498, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, setRemotePairing));
                    __builder2.AddContent(1499, "Pairing starten");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1500, "\r\n            ");
                    __builder2.OpenElement(1501, "div");
                    __builder2.AddAttribute(1502, "class", "col-3");
                    __builder2.OpenElement(1503, "button");
                    __builder2.AddAttribute(1504, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1505, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.ModalDialog.Close()));
                    __builder2.AddContent(1506, "Abbrechen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                else if (action == 92)
                {
                    __builder2.OpenElement(1507, "div");
                    __builder2.AddAttribute(1508, "class", "col-12 mt-3");
                    // The progress view shows message with no start button. The only button calls
                    // RemotePairingCancel, and cancel picks its caption.
                    __builder2.AddContent(1509, (MarkupString)message);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(1510, "\r\n            ");
                    __builder2.AddMarkupContent(1511, "<div class=\"col-12\"><hr class=\"bg-light\"></div>\r\n            <div class=\"col-9\"></div>\r\n            ");
                    __builder2.OpenElement(1512, "div");
                    __builder2.AddAttribute(1513, "class", "col-3");
                    __builder2.OpenElement(1514, "button");
                    __builder2.AddAttribute(1515, "class", "btn btn-outline-dark w-100");
                    __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(1516, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => this.RemotePairingCancel()));
                    __builder2.AddContent(1517, cancel ? "Schließen" : "Abbrechen");
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                // Closes the row that wraps every body, so even an unmatched action leaves a
                // balanced, empty row.
                __builder2.CloseElement();
            }
            ));
            // After the dialog renders, the framework passes its instance here. The ModalDialog
            // field holds that reference for the close lambdas and for any handler that opens or
            // closes the dialog, and it is null before the first render completes.
            __builder.AddComponentReferenceCapture(1518, (__value) =>
            {
                ModalDialog = (global::BRIRENEX.GO.Components.Pages.ModalDialog)__value;
            }
            );
            __builder.CloseComponent();
        }
    }
}
