/*
 * Result of an organisation card check: a validity flag, status text and expiry string.
 */
namespace BRIRENEX.APP.Models;

public class ApiCheckCardOrga
{
    public bool valid { get; set; }
    public string status { get; set; }
    public string validTo { get; set; }
}
