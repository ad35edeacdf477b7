/*
 * Holds a patient's identity, demographic, contact and medical-note fields on top of a string key
 * and audit columns, with most text fields capped by MaxLength.
 */
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Data.Models
{
    public class Patient : BaseEntityStringWithDate
    {
        /// <summary>
        /// Required and at most 11 characters; the required check carries its own error message.
        /// </summary>
        [MaxLength(11)]
        [Required(ErrorMessage ="Kimlik Numarası zaruridir.")]
        public string IdentityNumber { get; set; }

        [MaxLength(100)]
        public string FirstName { get; set; }

        [MaxLength(100)]
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }

        [MaxLength(10)]
        public string BloodType { get; set; }
        public int? Height { get; set; }
        public int? Weight { get; set; }
        /// <summary>
        /// Gender and MartialStatus are non-nullable enums, so an unset value is the enum's zero
        /// value.
        /// </summary>
        public Genders Gender { get; set; }
        public MartialStatuses MartialStatus { get; set; }
        /// <summary>
        /// Country has no MaxLength, unlike the other address fields.
        /// </summary>
        public string Country { get; set; }

        [MaxLength(30)]
        public string Province { get; set; }

        [MaxLength(30)]
        public string District { get; set; }

        [MaxLength(100)]
        public string Address { get; set; }

        [MaxLength(15)]
        public string Gsm { get; set; }

        [MaxLength(30)]
        public string Email { get; set; }

        [MaxLength(500)]
        public string Problems { get; set; }

        [MaxLength(500)]
        public string Medications { get; set; }

        [MaxLength(500)]
        public string Comments { get; set; }
    }
}
