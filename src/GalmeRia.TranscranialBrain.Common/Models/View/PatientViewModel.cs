/*
 * Form and list model for a patient record: identity number, names, birth date, body measures,
 * gender, marital status, address, contact details and free-text medical notes.
 */
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Common.Models.View
{
    public class PatientViewModel : BaseStringWithDateViewModel
    {
        /// <summary>
        /// Validation accepts 5 to 11 characters, and {1} in each message is replaced by that
        /// bound. A null value passes both length checks.
        /// </summary>
        [Display(Name = "Kimlik / Identity No")]
        [MaxLength(11, ErrorMessage = "En fazla {1} hane girebilirsiniz.")]
        [MinLength(5, ErrorMessage = "En az {1} hane girebilirsiniz.")]
        public string IdentityNumber { get; set; }
        [Display(Name = "Adı")]
        public string FirstName { get; set; }
        [Display(Name = "Soyadı")]
        public string LastName { get; set; }
        /// <summary>
        /// Read-only and built by concatenation, so a null part becomes empty; a missing last name
        /// leaves a trailing space.
        /// </summary>
        [Display(Name = "Tam Adı")]
        public string FullName { get { return FirstName + " " + LastName; } }
        [Display(Name = "Doğum Tarihi")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy.MM.dd}", ApplyFormatInEditMode = true)]
        public DateTime? BirthDate { get; set; }
        [Display(Name = "Kan Grubu")]
        public string BloodType { get; set; }
        [Display(Name = "Boy")]
        public int? Height { get; set; }
        [Display(Name = "Ağırlık")]
        public int? Weight { get; set; }
        /// <summary>
        /// Gender and MartialStatus are non-nullable enums, so an unset value reads as the member
        /// with value 0.
        /// </summary>
        [Display(Name = "Cinsiyet")]
        public Genders Gender { get; set; }
        [Display(Name = "Medeni Durum")]
        public MartialStatuses MartialStatus { get; set; }
        [Display(Name = "Ülke")]
        public string Country { get; set; }
        [Display(Name = "İl")]
        public string Province { get; set; }
        [Display(Name = "İlçe")]
        public string District { get; set; }
        [Display(Name = "Adres")]
        public string Address { get; set; }
        [Display(Name = "Telefon No")]
        public string Gsm { get; set; }
        [Display(Name = "Mail Adresi")]
        public string Email { get; set; }
        [Display(Name = "Hastalıklar")]
        public string Problems { get; set; }
        [Display(Name = "İlaçlar")]
        public string Medications { get; set; }
        [Display(Name = "Yorumlar")]
        public string Comments { get; set; }
    }
}
