using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.NetworkInformation;
using BRIRENEX.APP.Models;
using BRIRENEX.GO.Components.Layout;
using static System.Net.Mime.MediaTypeNames;

namespace BRIRENEX.GO.Components.Pages
{
    [Route("/detailsOrga/{sicctTerminalname}/{ipAddress}")]
    public partial class DetailsOrga : ComponentBase
    {
    }
}
