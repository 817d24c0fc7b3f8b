/*
 * Request body naming, by its integer blockId, the pairing block to delete.
 */
using System.Security.Cryptography.X509Certificates;

namespace BRIRENEX.APP.Models
{
    public class BrickDeletePairing
    {
        public int blockId { get; set; }
    }
}
