/*
 * Renders a fixed information page at the /information route, built only from constant markup: a
 * heading with an inline icon, support contact details and release details. The component has no
 * parameters, state or event handlers. BuildRenderTree emits the five markup blocks in a set order
 * on every render, so the output is the same each time.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using BRIRENEX.GO;
using BRIRENEX.GO.Components;
using BRIRENEX.GO.Components.Layout;
using BRIRENEX.GO.Components.Pages;

#pragma warning disable 1591

namespace BRIRENEX.GO.Components.Pages
{
    [Route("/information")]
    public class Information : ComponentBase
    {
        private const string HeaderMarkup =
            "<h1><svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1em\" height=\"1em\" fill=\"currentColor\" class=\"bi bi-info-lg\" viewBox=\"0 0 16 16\">"
            + "<path d=\"m9.708 6.075-3.024.379-.108.502.595.108c.387.093.464.232.38.619l-.975 4.577c-.255 1.183.14 1.74 1.067 1.74.72 0 1.554-.332 1.933-.789l.116-.549c-.263.232-.65.325-.905.325-.363 0-.494-.255-.402-.704zm.091-2.755a1.32 1.32 0 1 1-2.64 0 1.32 1.32 0 0 1 2.64 0\"></path></svg>\r\n"
            + "    Information\r\n</h1>\r\n<hr>\r\n";

        /// <summary>
        /// This ends with an envelope emoji entity whose link is the first thing in the next
        /// constant, so the two blocks must stay adjacent and in this order.
        /// </summary>
        private const string SupportIntroMarkup =
            "<h5>Kontaktieren Sie bei Anregungen und Fragen den Fabrikam-Support:</h5>\r\n"
            + "Digital Health Support:\r\n<br>\r\n&#128231;\r\n";

        private const string SupportContactMarkup =
            "<a href=\"https://support.fabrikam.example/de-de/kontakt/digital-health-support\">Kontaktformular | Fabrikam Service</a>\r\n"
            + "<br>\r\n&#128241;\r\n+49 (0)000 0000-000\r\n<br>\r\n<br>\r\n"
            + "Unsere Service-Zeiten:\r\n<br>\r\n"
            + "Montag-Donnerstag: 09:00 - 16:00<br>\r\n"
            + "Freitag: 09:00 - 12:00<br>\r\n<hr>\r\n";

        private const string ReleaseHeaderMarkup = "<h5>BRIRENEX.GO Release:</h5>\r\n";

        /// <summary>
        /// Release details are hard-coded text, so they only change when this string is edited.
        /// </summary>
        private const string ReleaseInfoMarkup =
            "<div class=\"row\"><div class=\"col-8\"><a>\r\n"
            + "            Version: V2.0.0\r\n"
            + "            <br>\r\n"
            + "            Datum: 16.04.2026\r\n"
            + "        </a></div></div>\r\n<hr>";

        /// <summary>
        /// Sequence numbers 0 to 4 are fixed literals so Blazor's diffing matches each block across
        /// renders, and a new block needs its own unused number.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, HeaderMarkup);
            builder.AddMarkupContent(1, SupportIntroMarkup);
            builder.AddMarkupContent(2, SupportContactMarkup);
            builder.AddMarkupContent(3, ReleaseHeaderMarkup);
            builder.AddMarkupContent(4, ReleaseInfoMarkup);
        }
    }
}
#pragma warning restore 1591
