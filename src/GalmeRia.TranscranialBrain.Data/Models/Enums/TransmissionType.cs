/*
 * Values for a device's StartType and StopType (Direct 0, Linear 1, Exponential 2), copied into
 * each write request.
 */
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Data.Models.Enums
{
    public enum TransmissionType
    {
        [Display(Name = "Direkt")]
        Direct,
        [Display(Name = "Doğrusal")]
        Linear,
        [Display(Name = "Üstel")]
        Exponential
    }
}
