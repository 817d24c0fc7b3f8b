/*
 * Display row for one package, showing its current count next to the licensed minimum and maximum.
 */
using System.ComponentModel.DataAnnotations;

namespace LizenzServer.Models;

public class JWTPaketView
{
    [Display(Name = "Paketname")]
    public string Paketname { get; set; }
    [Display(Name = "Pakettyp")]
    public string PaketTypname { get; set; }
    [Display(Name = "Aktuelle Anzahl")]
    public int AktuelleAnzahl { get; set; }
    [Display(Name = "Minimale Anzahl")]
    public int MinAnzahl { get; set; }
    [Display(Name = "Maximale Anzahl")]
    public int MaxAnzahl { get; set; }
}
