/*
 * Request body for setting a user's password. passwordType and oldPassword are optional remotely
 * but non-nullable here, so unset they are null.
 */
using System.Security.Cryptography.X509Certificates;

namespace BRIRENEX.APP.Models
{
    public class SetUserPassword
    {
        //“user” "<string>",
        // "passwordType": optional("new"|"old"),
        // "oldPassword": "<string|undefined>",
        // "newPassword": "<string>"
        public string user { get; set; }
        public string passwordType { get; set; }
        public string oldPassword { get; set; }
        public string newPassword { get; set; }
    }
}
