/*
 * Small shapes: RemoteParameter carries two remote flags, and ResponseFormat pairs a field name
 * with its value.
 */
using System.ComponentModel.DataAnnotations;

namespace BRIRENEX.APP.Models
{
    public class RemoteParameter
    { //{ "remotePin": boolean|undefined, "remotePairing": boolean|undefined }
        /// <summary>
        /// The remote shape allows undefined, but these plain bools read false when unset.
        /// </summary>
        public bool remotePin { get; set; }
        public bool remotePairing {get; set; }
    }
    public class ResponseFormat
    {
        public string? Field { get; set; }
        public string? Value { get; set; }
    }
}
