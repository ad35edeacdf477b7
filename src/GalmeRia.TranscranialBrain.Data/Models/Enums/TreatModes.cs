/*
 * A treatment's TreatMode: Active is 0 and Sham is 1, the latter displayed with placebo.
 */
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Data.Models.Enums
{
    public enum TreatModes
    {
        [Display(Name = "Aktif")]
        Active,
        [Display(Name = "Sham (Plasebo)")]
        Sham
    }
}
