/*
 * Waveform shape: Sine 0, Square 1, Triangle 2; the example sends a treatment's ShapeType as the
 * tACS Shape.
 */
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Data.Models.Enums
{
    public enum ShapeTypes
    {
        [Display(Name = "Sinüs")]
        Sine,
        [Display(Name = "Kare")]
        Square,
        [Display(Name = "Üçgen")]
        Triangle
    }
}
