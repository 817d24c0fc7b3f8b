/*
 * Renders a navigation sidebar by writing Blazor render-tree frames by hand rather than from a
 * template. BuildRenderTree emits a fixed header block, then a scrollable div with a nav element,
 * and calls AddNavItem once per entry; each call adds a wrapper div holding a NavLink. Prebuilt
 * markup constants supply the icons and labels. The one piece of shared state is ClassMouseover:
 * the mouse handlers on the details entry change it, and the next render reads it into that
 * entry's class.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace BRIRENEX.GO.Components.Layout
{
    public class NavMenu : ComponentBase
    {
        /// <summary>
        /// Attribute name that marks elements for scoped CSS. It is added with no value to every
        /// element built here, and the same name appears inside each markup constant, so the scoped
        /// styles reach both the hand-built elements and the raw markup.
        /// </summary>
        private const string ScopeAttribute = "b-nyqar25vll";

        /// <summary>
        /// Raw HTML inserted in one piece by AddMarkupContent. The renderer treats it as a single
        /// opaque frame and never diffs inside it, so any change here means editing the string
        /// itself.
        /// </summary>
        private const string HeaderMarkup = "<div class=\"top-row ps-3 mb-5  mt-4 navbar navbar-dark\" b-nyqar25vll><div class=\"logo cherrytext\" b-nyqar25vll><svg xmlns=\"http://www.w3.org/2000/svg\" height=\"1.7em\" viewBox=\"0 0 110 21.45\" b-nyqar25vll><g fill=\"#e30040\" b-nyqar25vll><polygon points=\"27.71 4.14 27.71 17.34 23.43 17.34 23.43 12.65 18.21 12.65 18.21 17.34 13.92 17.34 13.92 4.14 18.21 4.14 18.21 8.98 23.43 8.98 23.43 4.14 27.71 4.14\" b-nyqar25vll></polygon>\r\n                <path d=\"M83.96,17.34h-4.65v-2.83c0-.36-.08-.66-.26-.97-1.81-3.13-3.62-6.27-5.43-9.4h4.9c.98,1.7,1.97,3.4,2.95,5.11,.1,.17,.24,.17,.34,0,.98-1.7,1.97-3.4,2.95-5.11h4.9c-1.81,3.13-3.62,6.27-5.43,9.4-.18,.31-.26,.61-.26,.97v2.83Z\" b-nyqar25vll></path>\r\n                <polygon points=\"42.06 7.22 42.06 4.14 29.63 4.14 29.63 17.34 42.37 17.34 42.37 14.23 33.92 14.23 33.92 12.24 39.3 12.24 39.3 9.35 33.92 9.35 33.92 7.22 42.06 7.22\" b-nyqar25vll></polygon>\r\n                <path d=\"M7.51,13.95h4.7v3.38H6.6c-3.64,0-6.6-2.95-6.6-6.6S2.96,4.14,6.6,4.14c2.27,0,3.4,0,5.61,0v3.39H7.51c-1.77,0-3.21,1.44-3.21,3.21s1.44,3.21,3.21,3.21m48.49-1.15c3.75-2.73,1.82-8.66-2.81-8.66h-9.13v13.2h4.04v-3.43h3.09c.82,0,1.3,.28,1.71,.99,.35,.61,.7,1.22,1.05,1.83,.26,.45,.55,.62,1.07,.62h3.39c-.8-1.51-1.61-3.02-2.41-4.54m-3.8-2.11h-4.1v-3.52h4.1c.97,0,1.76,.79,1.76,1.76s-.79,1.76-1.76,1.76m19.6,2.11c3.75-2.73,1.82-8.66-2.82-8.66h-9.12v13.2h4.04v-3.43h3.09c.82,0,1.3,.28,1.71,.99,.35,.61,.7,1.22,1.05,1.83,.26,.45,.55,.62,1.07,.62h3.39c-.8-1.51-1.61-3.02-2.41-4.54m-3.8-2.11h-4.1v-3.52h4.1c.97,0,1.76,.79,1.76,1.76s-.79,1.76-1.76,1.76\" b-nyqar25vll></path>\r\n                <path d=\"M96.52,16.02s0,.08-.01,.12c-.11,1.46,.42,2.9,1.47,3.920,1.05,1.03,2.5,1.51,3.96,1.37,1.46-.15,2.77-.91,3.59-2.12,.82-1.21,1.070-2.73,.66-4.14-.02,0-.04-.02-.06-.03-.38-.2-.75-.41-1.11-.64-.35-.22-.7-.46-1.03-.71-.24-.19-.48-.38-.71-.58-.3-.27-.59-.56-.87-.86-.73,1.93-2.44,3.32-4.47,3.64-.48,.07-.95,.09-1.44,.04\" b-nyqar25vll></path>\r\n                <path d=\"M103.72,3.49c.86,2.26,1.68,4.3,2.63,6.53-.14,.04-.28-.02-.35-.15-1.13-2.1-2.11-4.12-3.03-6.32-.1-.23-.19-.47-.29-.7-.05-.12-.1-.24-.14-.36-.01-.03-.02-.06-.04-.09-.02-.04-.02-.08,0-.12,0-.02,.02-.03,.03-.04,0-.01,.02-.02,.03-.03,.07-.1,.13-.21,.18-.32,.09-.23,.12-.49,.08-.74-.08-.5-.43-.91-.91-1.08-.48-.17-1.01-.07-1.38,.27-.38,.33-.55,.85-.44,1.34,0,.03,.02,.06,.03,.1v.02l.02,.03s0,.09-.03,.13l-.04,.04c-.05,.05-.09,.11-.14,.16-.09,.11-.18,.22-.27,.33-.18,.22-.35,.45-.51,.68-.33,.47-.63,.95-.91,1.45-.07,.13-.14,.25-.2,.38-.03,.06-.07,.13-.1,.19-.02,.03-.03,.06-.05,.1v.02s-.03,.03-.04,.04c-.03,.04-.08,.05-.13,.05-.02,0-.04,0-.05,0-.26-.03-.53-.04-.79-.03-.55,.02-1.09,.13-1.6,.33-1.12,.44-2.04,1.27-2.6,2.34-.53,1.03-.69,2.21-.44,3.34,.26,1.2,.96,2.26,1.96,2.97,.93,.66,2.05,.98,3.18,.91,1.23-.08,2.39-.61,3.25-1.49,.79-.81,1.27-1.86,1.38-2.98,.11-1.17-.19-2.33-.86-3.29-.32-.47-.73-.87-1.19-1.2-.22-.16-.44-.29-.68-.41-.06-.03-.12-.06-.17-.08-.02,0-.04-.02-.06-.03-.04-.03-.06-.08-.05-.13,0-.02,0-.04,.02-.06,0-.02,.02-.03,.02-.05,.02-.03,.03-.06,.05-.09,.06-.12,.13-.25,.2-.37,.27-.49,.57-.96,.91-1.42,.16-.23,.34-.44,.51-.66,.04-.05,.09-.11,.13-.16,.01-.01,.02-.03,.03-.04l.02-.02v-.02s.1-.05,.15-.04c.01,0,.03,0,.04,.01h.03s.04,.02,.05,.02c.04,0,.07,.01,.11,.02,.02,0,.04,0,.05,0h.02c.05,0,.09,.04,.12,.09,0,.02,.02,.04,.03,.06l.02,.05c.06,.14,.13,.28,.19,.42,.02,.04,.03,.07,.05,.1,0,.02,.02,.04,.02,.05,.01,.03,.03,.05,.03,.08,0,.03,0,.05,0,.07,0,.02-.02,.04-.02,.05-.01,.03-.03,.06-.04,.09-.03,.06-.05,.12-.08,.19-.1,.24-.19,.49-.26,.74-.15,.48-.25,.97-.31,1.47,1.38,1.36,1.98,3.32,1.6,5.22,1.71,2.12,4.4,3.45,6.85,4.28,.55-2.37,.74-5.18-.15-7.57-.46-1.22-1.18-2.27-2.2-3.08-1.02-.81-2.22-1.3-3.46-1.59\" b-nyqar25vll></path></g></svg></div>\r\n    <div class=\"mt-2\" b-nyqar25vll><span style=\"font-weight: bold; color: var(--colorRed70);\" b-nyqar25vll>T</span>erminal <span style=\"font-weight: bold; color: var(--colorRed70);\" b-nyqar25vll>M</span>anagement <span style=\"font-weight: bold; color: var(--colorRed70);\" b-nyqar25vll>S</span>ystem<br b-nyqar25vll>\r\n        <span style=\"font-size: 10px;\" b-nyqar25vll>Desktop-Version für eHealth-Kartenterminals</span></div></div>\r\n\r\n";

        private const string TerminalsLinkMarkup = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1em\" height=\"1em\" fill=\"currentColor\" class=\"bi bi-tablet\" viewBox=\"0 0 16 16\" b-nyqar25vll><path d=\"M12 1a1 1 0 0 1 1 1v12a1 1 0 0 1-1 1H4a1 1 0 0 1-1-1V2a1 1 0 0 1 1-1h8zM4 0a2 2 0 0 0-2 2v12a2 2 0 0 0 2 2h8a2 2 0 0 0 2-2V2a2 2 0 0 0-2-2H4z\" b-nyqar25vll></path>\r\n                    <path d=\"M8 14a1 1 0 1 0 0-2 1 1 0 0 0 0 2z\" b-nyqar25vll></path></svg>\r\n                KARTENTERMINALS\r\n            ";

        private const string DetailsLinkMarkup = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1em\" height=\"1em\" fill=\"currentColor\" class=\"bi bi-zoom-in\" viewBox=\"0 0 16 16\" data-toggle=\"tooltip\" title=\"Detailansicht...\" b-nyqar25vll><path fill-rule=\"evenodd\" d=\"M6.5 12a5.5 5.5 0 1 0 0-11 5.5 5.5 0 0 0 0 11zM13 6.5a6.5 6.5 0 1 1-13 0 6.5 6.5 0 0 1 13 0z\" b-nyqar25vll></path>\r\n                    <path d=\"M10.344 11.742c.03.04.062.078.098.115l3.85 3.85a1 1 0 0 0 1.415-1.414l-3.85-3.85a1.007 1.007 0 0 0-.115-.1 6.538 6.538 0 0 1-1.398 1.4z\" b-nyqar25vll></path>\r\n                    <path fill-rule=\"evenodd\" d=\"M6.5 3a.5.5 0 0 1 .5.5V6h2.5a.5.5 0 0 1 0 1H7v2.5a.5.5 0 0 1-1 0V7H3.5a.5.5 0 0 1 0-1H6V3.5a.5.5 0 0 1 .5-.5z\" b-nyqar25vll></path></svg>\r\n                DETAILS\r\n            ";

        private const string ScriptLinkMarkup = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1.5em\" height=\"1.5em\" fill=\"currentColor\" class=\"bi bi-bricks\" viewBox=\"0 0 16 16\" b-nyqar25vll><path d=\"M0 .5A.5.5 0 0 1 .5 0h15a.5.5 0 0 1 .5.5v3a.5.5 0 0 1-.5.5H14v2h1.5a.5.5 0 0 1 .5.5v3a.5.5 0 0 1-.5.5H14v2h1.5a.5.5 0 0 1 .5.5v3a.5.5 0 0 1-.5.5H.5a.5.5 0 0 1-.5-.5v-3a.5.5 0 0 1 .5-.5H2v-2H.5a.5.5 0 0 1-.5-.5v-3A.5.5 0 0 1 .5 6H2V4H.5a.5.5 0 0 1-.5-.5zM3 4v2h4.5V4zm5.5 0v2H13V4zM3 10v2h4.5v-2zm5.5 0v2H13v-2zM1 1v2h3.5V1zm4.5 0v2h5V1zm6 0v2H15V1zM1 7v2h3.5V7zm4.5 0v2h5V7zm6 0v2H15V7zM1 13v2h3.5v-2zm4.5 0v2h5v-2zm6 0v2H15v-2z\" b-nyqar25vll></path></svg>\r\n                SKRIPT\r\n            ";

        private const string ReportsLinkMarkup = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1em\" height=\"1em\" fill=\"currentColor\" class=\"bi bi-building-down\" viewBox=\"0 0 16 16\" b-nyqar25vll><path d=\"M12.5 9a3.5 3.5 0 1 1 0 7 3.5 3.5 0 0 1 0-7m.354 5.854 1.5-1.5a.5.5 0 0 0-.708-.708l-.646.647V10.5a.5.5 0 0 0-1 0v2.793l-.646-.647a.5.5 0 0 0-.708.708l1.5 1.5a.5.5 0 0 0 .708 0\" b-nyqar25vll></path>\r\n                    <path d=\"M2 1a1 1 0 0 1 1-1h10a1 1 0 0 1 1 1v6.5a.5.5 0 0 1-1 0V1H3v14h3v-2.5a.5.5 0 0 1 .5-.5H8v4H3a1 1 0 0 1-1-1z\" b-nyqar25vll></path>\r\n                    <path d=\"M4.5 2a.5.5 0 0 0-.5.5v1a.5.5 0 0 0 .5.5h1a.5.5 0 0 0 .5-.5v-1a.5.5 0 0 0-.5-.5zm3 0a.5.5 0 0 0-.5.5v1a.5.5 0 0 0 .5.5h1a.5.5 0 0 0 .5-.5v-1a.5.5 0 0 0-.5-.5zm3 0a.5.5 0 0 0-.5.5v1a.5.5 0 0 0 .5.5h1a.5.5 0 0 0 .5-.5v-1a.5.5 0 0 0-.5-.5zm-6 3a.5.5 0 0 0-.5.5v1a.5.5 0 0 0 .5.5h1a.5.5 0 0 0 .5-.5v-1a.5.5 0 0 0-.5-.5zm3 0a.5.5 0 0 0-.5.5v1a.5.5 0 0 0 .5.5h1a.5.5 0 0 0 .5-.5v-1a.5.5 0 0 0-.5-.5zm3 0a.5.5 0 0 0-.5.5v1a.5.5 0 0 0 .5.5h1a.5.5 0 0 0 .5-.5v-1a.5.5 0 0 0-.5-.5zm-6 3a.5.5 0 0 0-.5.5v1a.5.5 0 0 0 .5.5h1a.5.5 0 0 0 .5-.5v-1a.5.5 0 0 0-.5-.5zm3 0a.5.5 0 0 0-.5.5v1a.5.5 0 0 0 .5.5h1a.5.5 0 0 0 .5-.5v-1a.5.5 0 0 0-.5-.5z\" b-nyqar25vll></path></svg>\r\n                REPORTS\r\n            ";

        private const string ParameterLinkMarkup = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1em\" height=\"1em\" fill=\"currentColor\" class=\"bi bi-database-fill-gear\" viewBox=\"0 0 16 16\" b-nyqar25vll><path d=\"M8 1c-1.573 0-3.022.289-4.096.777C2.875 2.245 2 2.993 2 4s.875 1.755 1.904 2.223C4.978 6.711 6.427 7 8 7s3.022-.289 4.096-.777C13.125 5.755 14 5.007 14 4s-.875-1.755-1.904-2.223C11.022 1.289 9.573 1 8 1Z\" b-nyqar25vll></path>\r\n                    <path d=\"M2 7v-.839c.457.432 1.004.751 1.49.972C4.722 7.693 6.318 8 8 8s3.278-.307 4.51-.867c.486-.22 1.033-.54 1.49-.972V7c0 .424-.155.802-.411 1.133a4.51 4.51 0 0 0-4.815 1.843A12.31 12.31 0 0 1 8 10c-1.573 0-3.022-.289-4.096-.777C2.875 8.755 2 8.007 2 7Zm6.257 3.998L8 11c-1.682 0-3.278-.307-4.51-.867-.486-.22-1.033-.54-1.49-.972V10c0 1.007.875 1.755 1.904 2.223C4.978 12.711 6.427 13 8 13h.027a4.552 4.552 0 0 1 .23-2.002Zm-.002 3L8 14c-1.682 0-3.278-.307-4.51-.867-.486-.22-1.033-.54-1.49-.972V13c0 1.007.875 1.755 1.904 2.223C4.978 15.711 6.427 16 8 16c.536 0 1.058-.034 1.555-.097a4.507 4.507 0 0 1-1.3-1.905Zm3.631-4.538c.18-.613 1.048-.613 1.229 0l.043.148a.64.64 0 0 0 .921.382l.136-.074c.561-.306 1.175.308.87.869l-.075.136a.64.64 0 0 0 .382.92l.149.045c.612.18.612 1.048 0 1.229l-.15.043a.64.64 0 0 0-.38.921l.074.136c.305.561-.309 1.175-.87.87l-.136-.075a.64.64 0 0 0-.92.382l-.045.149c-.18.612-1.048.612-1.229 0l-.043-.15a.64.64 0 0 0-.921-.38l-.136.074c-.561.305-1.175-.309-.87-.87l.075-.136a.64.64 0 0 0-.382-.92l-.148-.045c-.613-.18-.613-1.048 0-1.229l.148-.043a.64.64 0 0 0 .382-.921l-.074-.136c-.306-.561.308-1.175.869-.87l.136.075a.64.64 0 0 0 .92-.382l.045-.148ZM14 12.5a1.5 1.5 0 1 0-3 0 1.5 1.5 0 0 0 3 0Z\" b-nyqar25vll></path></svg>\r\n                PARAMETER\r\n            ";

        private const string LicenseLinkMarkup = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"1em\" height=\"1em\" fill=\"currentColor\" class=\"bi bi-tag\" viewBox=\"0 0 16 16\" b-nyqar25vll><path d=\"M6 4.5a1.5 1.5 0 1 1-3 0 1.5 1.5 0 0 1 3 0m-1 0a.5.5 0 1 0-1 0 .5.5 0 0 0 1 0\" b-nyqar25vll></path>\r\n                    <path d=\"M2 1h4.586a1 1 0 0 1 .707.293l7 7a1 1 0 0 1 0 1.414l-4.586 4.586a1 1 0 0 1-1.414 0l-7-7A1 1 0 0 1 1 6.586V2a1 1 0 0 1 1-1m0 5.586 7 7L13.586 9l-7-7H2z\" b-nyqar25vll></path></svg>\r\n                LIZENZ\r\n            ";

        /// <summary>
        /// Label for the footer entry. Unlike the other link constants it has no icon markup, only
        /// text.
        /// </summary>
        private const string InformationLinkMarkup = "\r\n                &copy;2025 BRIRENEX.GO-Information\r\n            ";

        /// <summary>
        /// Whitespace emitted before every entry after the first, so the rendered HTML keeps the
        /// same line breaks between sibling divs.
        /// </summary>
        private const string ItemSeparator = "\r\n\r\n        ";

        /// <summary>
        /// Extra CSS class for the details entry only. It starts as null; concatenating null or ""
        /// onto the base class both give "nav-item px-3 " with a trailing space, and "mouseover"
        /// gives "nav-item px-3 mouseover".
        /// </summary>
        private string ClassMouseover { get; set; }

        /// <summary>
        /// Filled in by the component framework through dependency injection before any handler can
        /// run; only navigateToInformation uses it.
        /// </summary>
        [Inject]
        private NavigationManager navigationManager { get; set; }

        /// <summary>
        /// Sequence numbers must stay constant for each source position and rise through the method
        /// so the diff can match frames between renders. The container uses 1 to 7, and entries
        /// start at 10 and step by 20.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, HeaderMarkup);

            // This div's client-side onclick is a plain string, so the browser runs it as inline
            // JavaScript and Blazor does not handle it. Clicking anywhere in the list triggers a
            // click on the first element with class navbar-toggler.
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "nav-scrollable");
            builder.AddAttribute(3, "onclick", "document.querySelector('.navbar-toggler').click()");
            // With no value given, the attribute renders as a bare flag attribute, matching the
            // form used inside the markup constants.
            builder.AddAttribute(4, ScopeAttribute);

            // Stays open while all entries are added, so every entry's div becomes its child.
            builder.OpenElement(5, "nav");
            builder.AddAttribute(6, "class", "flex-column");
            builder.AddAttribute(7, ScopeAttribute);

            // The first entry passes null whitespace, so nothing precedes it. Its href is the
            // empty relative path, and matchAll is set because default prefix matching would make
            // this link active on every page.
            AddNavItem(builder, 10, null, "nav-item px-3", "", TerminalsLinkMarkup, matchAll: true);
            // The only entry with trackMouse, so hovering it changes ClassMouseover and re-renders
            // the menu with the new class on this div.
            AddNavItem(builder, 30, ItemSeparator, "nav-item px-3 " + ClassMouseover, "kartenterminalsdetails", DetailsLinkMarkup, trackMouse: true);
            AddNavItem(builder, 50, ItemSeparator, "nav-item px-3", "skript", ScriptLinkMarkup);
            AddNavItem(builder, 70, ItemSeparator, "nav-item px-3", "reports", ReportsLinkMarkup);
            AddNavItem(builder, 90, ItemSeparator, "nav-item px-3", "parameter", ParameterLinkMarkup);
            AddNavItem(builder, 110, ItemSeparator, "nav-item px-3", "lizenz", LicenseLinkMarkup);
            // The footer entry uses a shorter whitespace run and the class "nav-item foot" without
            // the padding class.
            AddNavItem(builder, 130, "\r\n        ", "nav-item foot", "Information", InformationLinkMarkup);

            // Closes the nav, then the outer div. Swapping or dropping either call leaves the tree
            // unbalanced.
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Each call uses the range sequence to sequence+11, and callers leave 20 between starts.
        /// For example, the entry at 30 uses 30 to 41 and the next starts at 50, so the ranges
        /// never overlap. Numbers skipped when a flag is off are allowed because the order stays
        /// rising.
        /// </summary>
        private void AddNavItem(RenderTreeBuilder builder, int sequence, string leadingWhitespace, string itemClass, string href, string linkMarkup, bool matchAll = false, bool trackMouse = false)
        {
            // Null skips the whitespace frame. An empty string would still add an empty markup
            // frame.
            if (leadingWhitespace != null)
            {
                builder.AddMarkupContent(sequence, leadingWhitespace);
            }

            // The wrapper div is opened here and closed at the end of the method, so every
            // attribute and the NavLink below belong to it.
            builder.OpenElement(sequence + 1, "div");
            builder.AddAttribute(sequence + 2, "class", itemClass);
            // Attributes must come before any child frame of the element, so the handlers are
            // added here, ahead of the NavLink.
            if (trackMouse)
            {
                // Creating the callback with this as receiver makes the framework re-render this
                // component after the handler returns. That re-render is what moves the new
                // ClassMouseover value into the class attribute; a plain delegate would leave the
                // class stale.
                builder.AddAttribute(sequence + 3, "onmouseover", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new Action<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(MouseOver)));
                builder.AddAttribute(sequence + 4, "onmouseout", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new Action<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(MouseOut)));
            }
            // Added last among the div's attributes, after the optional handlers, so it keeps a
            // fixed sequence whichever flags are set.
            builder.AddAttribute(sequence + 5, ScopeAttribute);

            // NavLink adds its active class on top of "nav-link" when the current address matches
            // href under its match rule.
            builder.OpenComponent<NavLink>(sequence + 6);
            builder.AddComponentParameter(sequence + 7, "class", "nav-link");
            builder.AddComponentParameter(sequence + 8, "href", href);
            // Without this, NavLink keeps its default prefix matching.
            if (matchAll)
            {
                builder.AddComponentParameter(sequence + 9, "Match", NavLinkMatch.All);
            }
            // The child fragment runs on its own builder when NavLink renders, so sequence+11 only
            // has to be stable within that fragment. The lambda captures sequence and linkMarkup
            // from this call, so each entry keeps its own markup.
            builder.AddAttribute(sequence + 10, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(sequence + 11, linkMarkup)));
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Only sets the field; the re-render that applies it comes from the EventCallback set up
        /// in AddNavItem.
        /// </summary>
        private void MouseOver(Microsoft.AspNetCore.Components.Web.MouseEventArgs e)
        {
            ClassMouseover = "mouseover";
        }

        /// <summary>
        /// Sets the class back to empty rather than null; both render the same class string.
        /// </summary>
        private void MouseOut(Microsoft.AspNetCore.Components.Web.MouseEventArgs e)
        {
            ClassMouseover = "";
        }

        /// <summary>
        /// Moves to the relative path "Information" as a client-side navigation without a full page
        /// load. It pushes a new history entry instead of replacing the current one.
        /// </summary>
        private void navigateToInformation()
        {
            // The address is resolved against the app's base URI, so the result depends on where
            // the app is hosted rather than on the current page.
            navigationManager.NavigateTo("Information", false, false);
        }
    }
}
