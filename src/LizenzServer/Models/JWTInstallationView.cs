/*
 * Display version of an installation, pairing each package's licensed range with its current
 * count. The constructor starts Pakete empty so views can add to it without a null check.
 */
using System.ComponentModel.DataAnnotations;

namespace LizenzServer.Models;

public class JWTInstallationView
{
    public string Installationsname { get; set; }
    [Display(Name = "Installationsdatum")]
    [DataType(DataType.Date)]
    [DisplayFormat(DataFormatString = "{0:dd.MM.yyyy}")]
    public DateTime InstallationsDatum { get; set; }
    [Display(Name = "Installationsort")]
    public string InstallationsOrt { get; set; }
    public List<JWTPaketView> Pakete { get; set; }
    public JWTInstallationView()
    {
        Pakete = new List<JWTPaketView>();
    }
}
