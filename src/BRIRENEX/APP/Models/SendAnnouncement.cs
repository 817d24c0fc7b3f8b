/*
 * Request body giving the ipAddress and udpPort for sending an announcement; unset, udpPort reads
 * 0.
 */
using System.Security.Cryptography.X509Certificates;

namespace BRIRENEX.APP.Models
{
    public class SendAnnouncement
    {
        //"ipAddress": "<string|null>",
        //"udpPort": <option(u16)>
        public string ipAddress { get; set; }
        /// <summary>
        /// The noted remote type is an optional 16-bit unsigned port, 0 to 65535. This int carries
        /// no such range and cannot be null.
        /// </summary>
        public int udpPort { get; set; }

    }
}
