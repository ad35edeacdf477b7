/*
 * Form and list model for a treatment device: name, address, hardware details, start and stop
 * transmission types, an active flag and a license end date.
 */
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Common.Models.View
{
    public class DeviceViewModel : BaseStringWithDateViewModel
    {
        [Display(Name = "Cihaz Adı")]
        public string DeviceName { get; set; }
        [Display(Name = "Cihaz Adresi")]
        public string ClientAddress { get; set; }
        [Display(Name = "Cihaz Donanım Bilgileri")]
        public string HardwareInfo { get; set; }
        /// <summary>
        /// A non-nullable enum always has a value, so Required alone cannot fail here. EnumDataType
        /// rejects numbers that are not defined members, for example a cast of 99.
        /// </summary>
        [Required]
        [EnumDataType(typeof(TransmissionType))]
        [Display(Name = "Başlangıç Şekli")]
        public TransmissionType StartType { get; set; }
        [Required]
        [EnumDataType(typeof(TransmissionType))]
        [Display(Name = "Bitiş Şekli")]
        public TransmissionType StopType { get; set; }
        [Display(Name = "Aktif")]
        public bool IsActive { get; set; }
        /// <summary>
        /// Shown and edited as date only, in year.month.day form.
        /// </summary>
        [Display(Name = "Lisans Bitiş Tarihi")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy.MM.dd}", ApplyFormatInEditMode = true)]
        public DateTime LicenseDate { get; set; }
    }
}
