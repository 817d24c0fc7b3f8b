/*
 * Blazor component that wraps its child content in a hover container and shows the tip text once
 * the pointer has stayed over it for half a second. Mouse-over sets a flag, waits, then reveals
 * the tip only if no mouse-out has cleared the flag in the meantime, while mouse-out hides it at
 * once.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BRIRENEX.GO.Components.Pages
{
    public class ToolTip : ComponentBase
    {
        private bool _isToolTipVisible;
        /// <summary>
        /// Checked after the delay, so a quick pass over the element never shows the tip.
        /// </summary>
        private bool _isMouseOver;
        private const int ToolTipDelay = 500;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // Position is appended as given, so "top" yields the class "tooltip-top".
            builder.AddAttribute(1, "class", "tooltip-container tooltip-" + Position);
            builder.AddAttribute(2, "onmouseover", EventCallback.Factory.Create<MouseEventArgs>(this, ShowToolTip));
            builder.AddAttribute(3, "onmouseout", EventCallback.Factory.Create<MouseEventArgs>(this, HideToolTip));

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "tooltip-content");
            builder.AddContent(6, ChildContent);
            builder.CloseElement();

            builder.AddMarkupContent(7, "\r\n    ");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "tooltip-text");
            // Hiding uses display:none, so the tip element stays rendered in the DOM.
            builder.AddAttribute(10, "style", "display:" + (_isToolTipVisible ? "inline-block" : "none") + ";");
            builder.AddContent(11, Tip);
            builder.CloseElement();

            builder.CloseElement();
        }

        [Parameter] public string Tip { get; set; }

        [Parameter] public string Position { get; set; }

        [Parameter] public RenderFragment ChildContent { get; set; }


        private async Task ShowToolTip(MouseEventArgs e)
        {
            _isMouseOver = true;
            // Waits 500 ms.
            await Task.Delay(ToolTipDelay);


            if (_isMouseOver)
            {
                _isToolTipVisible = true;
                StateHasChanged();
            }
        }


        /// <summary>
        /// No explicit StateHasChanged, because the EventCallback re-renders this component after
        /// the handler returns.
        /// </summary>
        private void HideToolTip(MouseEventArgs e)
        {
            _isMouseOver = false;
            _isToolTipVisible = false;
        }
    }
}
