/*
 * Form and list model for one treatment session. It links a doctor, a patient and a device by Id
 * and name, and sets the session's mode, type, signal and its output settings. It also works out
 * how many seconds of the session remain.
 */
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Common.Models.View
{
    public class TreatViewModel : BaseStringWithDateViewModel
    {

        [Display(Name = "Doktor No")]
        public string TreaterId { get; set; }
        [Display(Name = "Doktor Adı")]
        public string TreaterName { get; set; }
        /// <summary>
        /// Required fails on null, empty or whitespace-only strings by default.
        /// </summary>
        [Required]
        [Display(Name = "Hasta No")]
        public string PatientId { get; set; }
        [Display(Name = "Hasta Adı")]
        public string PatientName { get; set; }
        [Required]
        [Display(Name = "Tedavi Cihazı No.")]
        public string DeviceId { get; set; }
        [Display(Name = "Tedavi Cihazı")]
        public string DeviceName { get; set; }
        [Display(Name = "Tedavi Durumu")]
        public TreatStatuses TreatStatus { get; set; }
        [Required]
        [Display(Name = "Tedavi Modu")]
        public TreatModes TreatMode { get; set; }
        [Required]
        [Display(Name = "Tedavi Tipi")]
        public TreatTypes TreatType { get; set; }
        [Required]
        [Display(Name = "Sinyal Türü")]
        public SignalTypes SignalType { get; set; }
        [Required]
        [Display(Name = "Sinyal Şekli")]
        public ShapeTypes ShapeType { get; set; }
        [Required]
        [Display(Name = "Elektrod No.")]
        public string ElectrodNumber { get; set; }
        /// <summary>
        /// Voltage, Gain and Frequency carry no Range checks here.
        /// </summary>
        [Display(Name = "Voltaj")]
        public double Voltage { get; set; }
        [Display(Name = "Akım Şiddeti")]
        public double Gain { get; set; }
        [Display(Name = "Frekans")]
        public int Frequency { get; set; }
        /// <summary>
        /// Stored as a byte, so the session length is limited to 0 to 255 minutes.
        /// </summary>
        [Required]
        [Display(Name = "Seans Süresi")]
        public byte SessionDurationMin { get; set; }
        [Display(Name = "Kalan Süre")]
        public int RemainSecond
        {
            get
            {
                var passed = Created.AddMinutes(SessionDurationMin).Subtract(DateTime.Now);
                if (passed.TotalSeconds < 1) return 0;
                return (int)passed.TotalSeconds;
            }
        }
    }
}
