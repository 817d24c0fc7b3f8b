/*
 * Response carrying a licence's name, validity, token file and an error, if any.
 */
namespace LizenzServer.Models;

public class GetLicenceFileResponse
{
    public string LicenceName { get; set; }
    public DateTime? Validity   { get; set; }
    public LizenzDatei LicenceFile { get; set; }
    public Error Error { get; set; }
}
