/*
 * View model base whose integer Id is overridden only to give it a display name.
 */
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Common.Models.View
{
    public class BaseIntegerViewModel : BaseViewModel<int>
    {
        [Display(Name = "Kayıt No")]
        public override int Id { get; set; }
    }
}
