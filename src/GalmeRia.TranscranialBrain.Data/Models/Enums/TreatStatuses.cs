/*
 * Waiting 0, Started 1, Stopped 2, Completed 3; the tests expect a treatment changed to Stopped no
 * longer to count as active.
 */
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Data.Models.Enums
{
    public enum TreatStatuses
    {
        [Display(Name = "Bekliyor")]
        Waiting,
        [Display(Name = "Başladı")]
        Started,
        [Display(Name = "Durduruldu")]
        Stopped,
        [Display(Name = "Tamamlandı")]
        Completed
    }
}
