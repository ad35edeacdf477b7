/*
 * Shared settings for a device write request: start and stop transmission types, electrode number
 * as a string defaulting to "1", duration in minutes and an exponential power.
 */
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Common.Models.Driver.Requests
{
    public class BaseRequest
    {
        public TransmissionType StartType { get; set; }
        public TransmissionType StopType { get; set; }

        public string StopUrl { get; }
        public string ElectrodNumber { get; set; } = "1";
        /// <summary>
        /// These Range bounds are checked only when data-annotation validation runs; direct
        /// assignment accepts any value.
        /// </summary>
        [Range(1, 60)]
        public int TimeMinute { get; set; } = 1;
        [Range(0.1, 100)]
        public double ExponantialPower { get; set; } = 4;


    }
}
