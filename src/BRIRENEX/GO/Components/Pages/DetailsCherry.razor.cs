/*
 * Holds the starting state of a Blazor page routed by a terminal name and an IP address, with
 * every field set to a plain default. Strings start empty, flags false, counters zero, and the
 * three model objects are created up front.
 */
using System.Text.Json;
using System.Net.Http;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using BRIRENEX.APP.Models;

namespace BRIRENEX.GO.Components.Pages
{
    [Route("/detailsCherry/{sicctTerminalname}/{ipAddress}")]
    public partial class DetailsCherry : ComponentBase
    {
        /// <summary>
        /// Starts at zero, the same default every other counter here uses.
        /// </summary>
        private int action = 0;
        private string loaderror = "";
        private string message = "";
        private string errormessage = "";
        private string buttonmessage = "";
        private string submitaction = "";
        private string updateUrl = "";
        private string updateFile = "";
        /// <summary>
        /// Four separate strings, one per slot, all starting empty.
        /// </summary>
        private string remotePinSlot1 = "";
        private string remotePinSlot2 = "";
        private string remotePinSlot3 = "";
        private string remotePinSlot4 = "";
        private bool pineingabe = false;
        private int brightness = 0;
        /// <summary>
        /// Minutes and seconds are kept as two integers, both zero at start.
        /// </summary>
        private int screentimeoutMin = 0;
        private int screentimeoutSec = 0;
        private bool touchsound = false;
        private int blockid = 0;
        private int keyid = 0;
        private string deletePairingAbfrage = "";
        private string NeustartAbfrage = "";
        private string WerksresetAbfrage = "";
        private string remotePassword = "";
        private string smcbPin = "";
        private string newIpAddress = "";
        private string newDevicename = "";
        private bool cancel = false;
        private bool wireguardStatus = false;
        private string wireguardPresharedKey = "";
        private string wireguardClientPrivateKey = "";
        private bool wireguardShowKeys = false;
        private bool ntpActive = false;
        private string wireguardFile = "";
        /// <summary>
        /// Starts at -1, below any zero-based list position, unlike the other integers, which start
        /// at zero.
        /// </summary>
        private int wgconfigindex = -1;
        /// <summary>
        /// Created with the page, so these three objects are not null before anything assigns them.
        /// </summary>
        private ApiCheckCard checkCard = new ApiCheckCard();
        private CTAPIPairingInformationResponse pairingInfos = new CTAPIPairingInformationResponse();
        private KartenterminalAttributes kt = new KartenterminalAttributes();
    }
}
