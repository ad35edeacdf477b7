/*
 * A treatment's TreatType: Tdcs is 0 and Tacs is 1, displayed as tDCS and tACS.
 */
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Data.Models.Enums
{
    public enum TreatTypes
    {
        [Display(Name = "tDCS")]
        Tdcs,
        [Display(Name = "tACS")]
        Tacs
    }
}
