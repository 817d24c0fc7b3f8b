/*
 * Package and card-terminal entries read from licence tokens. JWTPaket gives a category and a
 * min/max count range, which PackageLicenseParameter looks up. JWTKTPaket names a terminal by
 * serial number and MAC address, which KtIsLicensed matches.
 */
using System.ComponentModel.DataAnnotations;

namespace LizenzServer.Models;

public class JWTPaket
{
    [Display(Name = "Paketname")]
    public string Paketname { get; set; }
    [Display(Name = "Pakettyp")]
    public string PaketTypname { get; set; }
    [Display(Name = "Kategorie")]
    public string PaketKategorie { get; set; }
    [Display(Name = "SAP-Nummer")]
    public string PaketSAPNummer { get; set; }
    [Display(Name = "Minimale Anzahl")]
    public int MinAnzahl { get; set; }
    [Display(Name = "Maximale Anzahl")]
    public int MaxAnzahl { get; set; }

}

public class JWTKTPaket
{
    [Display(Name = "Seriennummer")]
    public string Seriennummer {  get; set; }
    [Display(Name = "MAC-Adresse")]
    public string MACAdresse { get; set; }

}
