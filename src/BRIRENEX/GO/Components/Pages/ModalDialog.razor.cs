/*
 * Renders a dialog as hand-built render-tree markup that uses Bootstrap modal class names, with a
 * title, a fixed inline logo, caller-supplied body content and an optional backdrop. Open and
 * Close only change private fields for the display style, the CSS classes and backdrop visibility,
 * and BuildRenderTree reads those fields. Neither method asks for a re-render itself, so its
 * change appears on the component's next render. Callers hold a reference to the component and
 * call Open, optionally passing extra classes for the dialog element, then Close to hide it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BRIRENEX.GO.Components.Pages;

public class ModalDialog : ComponentBase
{
    /// <summary>
    /// Set by Open and cleared by Close; decides whether the backdrop element is emitted after the
    /// modal.
    /// </summary>
    private bool showBackdrop;

    /// <summary>
    /// Inline SVG kept as a constant and inserted as raw markup into the header, so it is not
    /// HTML-encoded the way Title is.
    /// </summary>
    private const string LogoMarkup =
        "<div class=\"logo cherrytext\"><svg xmlns=\"http://www.w3.org/2000/svg\" height=\"1.5em\" viewBox=\"0 0 110 21.45\"><g fill=\"#e30040\"><polygon points=\"27.71 4.14 27.71 17.34 23.43 17.34 23.43 12.65 18.21 12.65 18.21 17.34 13.92 17.34 13.92 4.14 18.21 4.14 18.21 8.98 23.43 8.98 23.43 4.14 27.71 4.14\"></polygon>\r\n                            <path d=\"M83.96,17.34h-4.65v-2.83c0-.36-.08-.66-.26-.97-1.81-3.13-3.62-6.27-5.43-9.4h4.9c.98,1.7,1.97,3.4,2.95,5.11,.1,.17,.24,.17,.34,0,.98-1.7,1.97-3.4,2.95-5.11h4.9c-1.81,3.13-3.62,6.270-5.43,9.4-.18,.31-.26,.61-.26,.97v2.83Z\"></path>\r\n                            <polygon points=\"42.06 7.22 42.06 4.14 29.63 4.14 29.63 17.34 42.37 17.34 42.37 14.23 33.92 14.23 33.92 12.24 39.3 12.24 39.3 9.35 33.92 9.35 33.92 7.22 42.06 7.22\"></polygon>\r\n                            <path d=\"M7.51,13.95h4.7v3.38H6.6c-3.64,0-6.6-2.95-6.6-6.6S2.96,4.14,6.6,4.14c2.27,0,3.4,0,5.61,0v3.39H7.51c-1.77,0-3.21,1.44-3.21,3.21s1.44,3.21,3.21,3.21m48.49-1.15c3.75-2.73,1.82-8.66-2.81-8.66h-9.13v13.2h4.04v-3.43h3.09c.82,0,1.3,.28,1.71,.99,.35,.61,.7,1.22,1.05,1.830,.26,.45,.55,.62,1.07,.62h3.39c-.8-1.51-1.61-3.02-2.41-4.54m-3.8-2.11h-4.1v-3.52h4.1c.97,0,1.76,.79,1.76,1.76s-.79,1.76-1.76,1.76m19.6,2.11c3.75-2.73,1.82-8.66-2.82-8.66h-9.12v13.2h4.04v-3.43h3.09c.82,0,1.3,.28,1.71,.99,.35,.61,.7,1.22,1.05,1.83,.26,.45,.55,.62,1.07,.62h3.39c-.8-1.51-1.61-3.02-2.41-4.54m-3.8-2.11h-4.1v-3.52h4.1c.97,0,1.76,.79,1.76,1.76s-.79,1.76-1.76,1.76\"></path>\r\n                            <path d=\"M96.52,16.02s0,.08-.01,.12c-.11,1.46,.42,2.9,1.47,3.92,1.05,1.03,2.5,1.51,3.96,1.37,1.46-.15,2.77-.91,3.59-2.12,.82-1.21,1.07-2.73,.66-4.14-.02,0-.04-.02-.06-.03-.38-.2-.75-.41-1.11-.64-.35-.22-.7-.46-1.03-.71-.24-.19-.48-.38-.71-.58-.3-.27-.59-.56-.87-.86-.73,1.93-2.44,3.32-4.47,3.64-.48,.07-.95,.09-1.44,.04\"></path>\r\n                            <path d=\"M103.72,3.49c.86,2.26,1.68,4.3,2.63,6.53-.14,.04-.28-.02-.35-.15-1.13-2.1-2.11-4.12-3.03-6.32-.1-.23-.19-.47-.29-.7-.05-.12-.1-.24-.14-.36-.01-.03-.02-.06-.04-.09-.02-.04-.02-.08,0-.12,0-.02,.02-.03,.03-.04,0-.01,.02-.02,.03-.03,.07-.1,.13-.21,.18-.32,.09-.23,.12-.49,.08-.74-.08-.5-.43-.91-.91-1.08-.48-.17-1.01-.07-1.38,.27-.38,.33-.55,.85-.44,1.34,0,.03,.02,.06,.03,.1v.02l.02,.03s0,.09-.03,.13l-.04,.04c-.05,.05-.09,.11-.14,.16-.09,.11-.18,.22-.27,.33-.18,.22-.35,.45-.51,.68-.33,.47-.63,.95-.91,1.45-.07,.13-.14,.25-.2,.38-.03,.06-.07,.13-.1,.19-.02,.03-.03,.06-.05,.1v.02s-.03,.03-.04,.04c-.03,.04-.08,.05-.13,.05-.02,0-.04,0-.05,0-.26-.03-.53-.04-.79-.03-.55,.02-1.09,.13-1.6,.33-1.12,.44-2.04,1.27-2.6,2.34-.53,1.03-.69,2.21-.44,3.34,.26,1.2,.96,2.26,1.96,2.97,.93,.66,2.05,.98,3.18,.91,1.23-.08,2.39-.61,3.25-1.49,.79-.81,1.27-1.86,1.38-2.98,.11-1.17-.19-2.33-.86-3.29-.32-.47-.73-.87-1.19-1.2-.22-.16-.44-.29-.68-.41-.06-.03-.12-.06-.17-.08-.02,0-.04-.02-.06-.03-.04-.03-.06-.08-.05-.13,0-.02,0-.04,.02-.06,0-.02,.02-.03,.02-.05,.02-.03,.03-.06,.05-.09,.06-.12,.13-.25,.2-.37,.27-.49,.57-.96,.91-1.42,.16-.23,.34-.44,.51-.66,.04-.05,.09-.11,.13-.16,.01-.01,.02-.03,.03-.04l.02-.02v-.02s.1-.05,.15-.04c.01,0,.03,0,.04,.01h.03s.04,.02,.05,.02c.04,0,.07,.01,.11,.02,.02,0,.04,0,.05,0h.02c.05,0,.09,.04,.12,.09,0,.02,.02,.04,.03,.06l.02,.05c.06,.14,.13,.28,.19,.42,.02,.04,.03,.07,.05,.1,0,.02,.02,.04,.02,.05,.01,.03,.03,.05,.03,.08,0,.03,0,.05,0,.07,0,.02-.02,.04-.02,.05-.01,.03-.03,.06-.04,.09-.03,.06-.05,.12-.08,.19-.1,.24-.19,.49-.26,.74-.15,.48-.25,.97-.31,1.47,1.38,1.36,1.98,3.32,1.6,5.22,1.71,2.12,4.4,3.45,6.85,4.28,.55-2.37,.74-5.18-.15-7.57-.46-1.22-1.18-2.27-2.2-3.08-1.02-.81-2.22-1.3-3.46-1.59\"></path></g></svg></div>";

    [Parameter]
    public string Title { get; set; }
    [Parameter]
    public bool Weit { get; set; }
    [Parameter]
    public RenderFragment ChildContent { get; set; }

    /// <summary>
    /// Each integer is a fixed sequence number for its call site, which the renderer uses to match
    /// frames between renders; they must stay literal constants in source order, and gaps such as
    /// 16 and 18 are allowed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(1, "div");
        // modalClass is empty while closed, giving the class "modal ", and is "show" after Open,
        // giving "modal show".
        builder.AddAttribute(2, "class", "modal " + modalClass);
        builder.AddAttribute(3, "tabindex", "-1");
        builder.AddAttribute(4, "role", "dialog");
        // Yields display:block after Open and display:none after Close.
        builder.AddAttribute(5, "style", "display:" + modalDisplay + ";");

        builder.OpenElement(6, "div");
        // Appends the classes passed to Open; for example, Open("modal-lg") gives "modal-dialog
        // modal-lg", and the default empty argument leaves only "modal-dialog ".
        builder.AddAttribute(7, "class", "modal-dialog " + showModalProperties);
        builder.AddAttribute(8, "role", "document");

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "modal-content");

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "modal-header");
        builder.OpenElement(13, "h5");
        builder.AddAttribute(14, "class", "modal-title");
        // AddContent writes Title as encoded text, unlike the logo markup added after the title
        // element.
        builder.AddContent(15, Title);
        builder.CloseElement();
        builder.AddMarkupContent(17, LogoMarkup);
        builder.CloseElement();

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "modal-body");
        // The caller's child content is rendered inside the body element.
        builder.AddContent(21, ChildContent);
        builder.CloseElement();

        // These three calls close modal-content, modal-dialog and the outer modal div in that
        // order, so the backdrop below is a sibling of the modal, not inside it.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        if (showBackdrop)
        {
            builder.AddMarkupContent(22, "<div class=\"modal-backdrop fade show\"></div>");
        }
    }

    /// <summary>
    /// Sets every field that BuildRenderTree reads for the visible state; an earlier argument is
    /// replaced on each call.
    /// </summary>
    public void Open(string modalProperties="")
    {
        showModalProperties = modalProperties;
        modalDisplay = "block";
        modalClass = "show";
        showBackdrop = true;

    }

    /// <summary>
    /// Leaves showModalProperties as it was, which has no visible effect because Open always
    /// overwrites it before the dialog is shown again.
    /// </summary>
    public void Close()
    {
        modalDisplay = "none";
        modalClass = string.Empty;
        showBackdrop = false;

    }

    /// <summary>
    /// Initial hidden state before any Open call; Close later sets this to "none" without the
    /// semicolon.
    /// </summary>
    private string modalDisplay = "none;";
    private string modalClass = string.Empty;
    private string showModalProperties = "";
}
