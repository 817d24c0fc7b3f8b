/*
 * Installation entry deserialized from a licence token's lic claim: name, install date and place,
 * and the packages it licenses.
 */
using System.ComponentModel.DataAnnotations;

namespace LizenzServer.Models;

public class JWTInstallation
{
    public string Installationsname { get; set; }
    [Display(Name = "Installationsdatum")]
    [DataType(DataType.Date)]
    [DisplayFormat(DataFormatString = "{0:dd.MM.yyyy}")]
    public DateTime InstallationsDatum { get; set; }
    [Display(Name = "Installationsort")]
    public string InstallationsOrt { get; set; }
    public List<JWTPaket> Pakete { get; set; }

}
