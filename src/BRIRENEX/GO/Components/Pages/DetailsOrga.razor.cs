using Microsoft.AspNetCore.Components;

namespace BRIRENEX.GO.Components.Pages
{
    [Route("/detailsOrga/{sicctTerminalname}/{ipAddress}")]
    public partial class DetailsOrga : ComponentBase
    {
    }
}
