/*
 * Display model for a whole licence: its name, an optional validity date shown as dd.MM.yyyy, its
 * installations and its card terminals. The constructor starts both lists empty.
 */
using System.ComponentModel.DataAnnotations;

namespace LizenzServer.Models;

public class JWTLizenzView
{
    [Display(Name = "Lizenzname")]
    public string Lizenzname { get; set; }
    [Display(Name = "Lizenzgültikeit")]
    [DataType(DataType.Date)]
    [DisplayFormat(DataFormatString = "{0:dd.MM.yyyy}")]
    public DateTime? Gueltigkeit { get; set; }               
    public List<JWTInstallationView> JWTInstallationen { get; set; }
    public List<JWTKTPaket> JWTKTPakete { get; set; }
    public JWTLizenzView()
    {
        JWTInstallationen = new List<JWTInstallationView>();
        JWTKTPakete = new List<JWTKTPaket>();
    }
}
