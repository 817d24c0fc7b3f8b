/*
 * Data shapes for a card check result: a card with its serial, status fields and generation, plus
 * a list of certificates, each with a name, expiry and hash.
 */
namespace BRIRENEX.APP.Models;

public class ApiCheckCertificate
{
    public string Zertifikatsname { get; set; }
    public string Ablaufdatum { get; set; }
    public string Hash { get; set; }
}

public class ApiCheckCard
{
    public string ICCSN { get; set; }
    public string Status { get; set; }
    public string StatusInformation { get; set; }
    public string Generation { get; set; }
    public List<ApiCheckCertificate> Zertifikate { get; set; }
}
