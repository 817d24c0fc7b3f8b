/*
 * Two plain data classes with public get/set properties and no behavior: one holds a set of
 * boolean flags, the other holds three password-related strings.
 */
namespace BRIRENEX.APP.Models
{
    /// <summary>
    /// Every flag is a bool, so any flag not assigned stays false after construction.
    /// </summary>
    public class CTAPITriggerSelftestRequest
    {
        public bool seAppletVersion { get; set; }
        public bool seAppletAuthenticate { get; set; }
        public bool seAppletSelftest { get; set; }
        public bool seAppletEntropy { get; set; }
        public bool openSsl { get; set; }
        public bool configStore { get; set; }
        public bool rootFs { get; set; }
        public bool battery { get; set; }
        public bool tslPu { get; set; }
        public bool tslRu { get; set; }
        public bool tslTu { get; set; }
        public bool tslSicctliteclient { get; set; }
        public bool slot1 { get; set; }
        public bool slot2 { get; set; }
        public bool slot3 { get; set; }
        public bool slot4 { get; set; }
    }

    /// <summary>
    /// All three strings stay null until assigned, and nothing here checks their contents.
    /// </summary>
    public class SetPassword
    {
        public string passwordType { get; set; }
        public string oldPassword { get; set; }
        public string newPassword { get; set; }
    }
}
