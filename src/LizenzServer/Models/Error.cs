/*
 * Error payload pairing a message text with a numeric code.
 */
namespace LizenzServer.Models;

public class Error
{ 
    public string Errormessage { get; set; }
    public int Errorcode { get; set; }
}
