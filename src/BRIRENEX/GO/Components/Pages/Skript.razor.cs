using System.Text.Json;

using BRIRENEX.APP.Data;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Services;
using BRIRENEX.GO.Components.Pages;

namespace BRIRENEX.GO.Components.Pages {
    public partial class Skript { }
}
