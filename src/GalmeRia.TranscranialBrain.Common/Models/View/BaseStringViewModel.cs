/*
 * View model base whose string Id is overridden only to give it a display name.
 */
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Common.Models.View
{
    public class BaseStringViewModel : BaseViewModel<string>
    {
        [Display(Name = "Kayıt No")]
        public override string Id { get; set; }
    }
}
