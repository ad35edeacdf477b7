/*
 * Records one treatment that links a treater user, a patient and a device through required string
 * foreign keys. It also holds status, mode and signal settings whose numeric bounds are declared
 * with Range attributes.
 */
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GalmeRia.TranscranialBrain.Data.Models
{
    public class Treat : BaseEntityStringWithDate
    {
        [Required]
        public string TreaterId { get; set; }
        /// <summary>
        /// ForeignKey names the scalar property above, so TreaterId holds a Users key and Treater
        /// is its navigation; Patient and Device follow the same pattern.
        /// </summary>
        [ForeignKey("TreaterId")]
        public Users Treater { get; set; }
        [Required]
        public string PatientId { get; set; }
        [ForeignKey("PatientId")]
        public Patient Patient { get; set; }
        [Required]
        public string DeviceId { get; set; }
        [ForeignKey("DeviceId")]
        public Device Device { get; set; }
        [Required]
        [EnumDataType(typeof(TreatStatuses))]
        public TreatStatuses TreatStatus { get; set; }
        [Required]
        [EnumDataType(typeof(TreatModes))]
        public TreatModes TreatMode { get; set; }
        /// <summary>
        /// Unlike status and mode, these three enums are not marked Required.
        /// </summary>
        [EnumDataType(typeof(TreatTypes))]
        public TreatTypes TreatType { get; set; }
        [EnumDataType(typeof(SignalTypes))]
        public SignalTypes SignalType { get; set; }
        [EnumDataType(typeof(ShapeTypes))]
        public ShapeTypes ShapeType { get; set; }
        [MaxLength(20)]
        public string ElectrodNumber { get; set; }

        /// <summary>
        /// Range bounds are inclusive, so 4.0 passes and 4.01 fails.
        /// </summary>
        [Range(0, 4)]
        public double Voltage { get; set; }
        [Range(0,255)]
        public byte Gain { get; set; }
        [Range(0, 1000)]
        public int Frequency { get; set; }
        [Range(0, 60)]
        public byte SessionDurationMin { get; set; }        
    }
}
