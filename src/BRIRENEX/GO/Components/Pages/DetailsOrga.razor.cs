using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.NetworkInformation;
using BRIRENEX.APP.Helper;
using BRIRENEX.APP.Http;
using BRIRENEX.APP.Models;
using BRIRENEX.GO.Components.Layout;
using static System.Net.Mime.MediaTypeNames;

namespace BRIRENEX.GO.Components.Pages
{
    [Route("/detailsOrga/{sicctTerminalname}/{ipAddress}")]
    public partial class DetailsOrga : ComponentBase
    {
        private int action;
        private string loaderror = "";
        private string message = "";
        private string errormessage = "";
        private string buttonmessage = "";
        private string submitaction = "";
        private string deletePairingAbfrage = "";
        private string dhcp = "0"; //0 = Default Wert DHCP wird nicht geändert
        private string NeustartAbfrage = "";
        private string remotePassword = "";
        // PIN fuer SMC-B (sofern SMC-B Provisioning unterstützt wird)
        private string smcbPin = "";
        // ICCSN der SMC-B (sofern SMC-B Provisioning unterstützt wird)
        private string smcbIccsn = "";
        private string updateFile = "";
        /// <summary>
        /// Created up front so the update result is never null before an update has run.
        /// </summary>
        private OrgaCTAPIUpdateResult updateResponse = new();

        private string deviceName;
        private string newIpAddress;
        /// <summary>
        /// Starts with an empty blocks array rather than null, so code that reads the pairing
        /// blocks can iterate before any data has been assigned.
        /// </summary>
        private OrgaCTAPIPairingBlocks ctapideviceinfos = new OrgaCTAPIPairingBlocks
        {
            blocks = Array.Empty<OrgaCTAPIPairingBlock>()
        };
        private int blockid = 0;
        private int keyid = 0;
        private bool cancel = false;
        /// <summary>
        /// The cards array likewise starts empty rather than null.
        /// </summary>
        private ApiCheckCard checkCard = new ApiCheckCard { cards = Array.Empty<OrgaCTAPIPairingCard>() };
        private bool showWgShortInfo = false;
        private string wireguardFile;
        private OrgaCTAPIDevicePropertyList kt = OrgaCTAPIDevicePropertyList.DefaultList;
    }
}
