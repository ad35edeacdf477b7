/*
 * MartialStatuses for a patient: Single is 0 and Married is 1, each with a Turkish Display name.
 */
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Data.Models.Enums
{
    public enum MartialStatuses
    {
        [Display(Name = "Bekar")]
        Single,
        [Display(Name = "Evli")]
        Married
    }
}
