/*
 * A treatment's SignalType: Anodal is 0 and Cathodal is 1, with Turkish display names.
 */
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Data.Models.Enums
{
    public enum SignalTypes
    {
        [Display(Name = "Anodal")]
        Anodal,
        [Display(Name = "Katodal")]
        Cathodal
    }
}
