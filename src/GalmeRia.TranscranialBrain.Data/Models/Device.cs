/*
 * Describes a device record with a string key and audit fields: capped name, client address and
 * hardware text, start and stop transmission types, an active flag, a license date and a
 * description.
 */
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Data.Models
{
    public class Device : BaseEntityStringWithDate
    {
        [MaxLength(20)]
        public string DeviceName { get; set; }

        [MaxLength(50)]
        public string ClientAddress { get; set; }

        [MaxLength(50)]
        public string HardwareInfo { get; set; }

        [Required]
        [EnumDataType(typeof(TransmissionType))]
        public TransmissionType StartType { get; set; }

        [Required]
        [EnumDataType(typeof(TransmissionType))]
        public TransmissionType StopType { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// Non-nullable, unlike the audit dates, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime LicenseDate { get; set; }

        [MaxLength(500)]
        public string Description { get; set; }
    }
}
