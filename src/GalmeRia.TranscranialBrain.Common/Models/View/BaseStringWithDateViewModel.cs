/*
 * String-keyed view model base that adds creation and update times and the names of who created
 * and who updated the record.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Common.Models.View
{
    public class BaseStringWithDateViewModel : BaseStringViewModel
    {
        /// <summary>
        /// Both times render as year.month.day hour:minute:second, and the same format is used in
        /// edit fields.
        /// </summary>
        [Display(Name = "Oluşturma Zamanı")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy.MM.dd HH:mm:ss}", ApplyFormatInEditMode = true)]
        public DateTime Created { get; set; }
        [Display(Name = "Oluşturan")]
        public string CreatedBy { get; set; }
        [Display(Name = "Güncelleme Zamanı")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy.MM.dd HH:mm:ss}", ApplyFormatInEditMode = true)]
        public DateTime Updated { get; set; }
        [Display(Name = "Güncelleyen")]
        public string UpdatedBy { get; set; }
    }
}
