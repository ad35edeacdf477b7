/*
 * Driver read result: measured strength and resistance plus status flags and last read and error
 * times.
 */
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using System;

namespace GalmeRia.TranscranialBrain.Common.Models.Driver.Response
{
    public class ReadResponseModel : BaseResponse
    {
        public double Strength { get; set; }
        public double Resistance { get; set; }
        /// <summary>
        /// The internal setters let only code in this assembly change these values. The two times
        /// stay at DateTime.MinValue until such code sets them.
        /// </summary>
        public bool LastStatus { get; internal set; }
        /// <summary>
        /// ProcessStatus starts as true, unlike LastStatus, which starts false.
        /// </summary>
        public bool ProcessStatus { get; set; } = true;
        public DateTime LastReadTime { get; internal set; } = DateTime.MinValue;
        public DateTime LastErrorTime { get; internal set; } = DateTime.MinValue;


    }
}
