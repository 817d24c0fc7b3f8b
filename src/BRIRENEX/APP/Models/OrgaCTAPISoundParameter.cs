/*
 * Holds three switches and two volume values; each Display name is what
 * AttributeGetter.DisplayName<T> returns for that property.
 */
using System.ComponentModel.DataAnnotations;

namespace BRIRENEX.APP.Models;

public class OrgaCTAPISoundParameter
{
    [Display(Name = "Tastenklick")]
    public bool sound_keyClickEnabled { get; set; }

    [Display(Name = "Akustische Signale")]
    public bool sound_acousticSignalingEnabled { get; set; }

    [Display(Name = "Start Jingle")]
    public bool sound_jingleEnabled { get; set; }

    /// <summary>
    /// No range is enforced in this class.
    /// </summary>
    [Display(Name = "Lautstärke")]
    public int sound_volume { get; set; }

    [Display(Name = "Lautstärke PIN Schutz")]
    public int sound_pinNoiseVolume { get; set; }
}
