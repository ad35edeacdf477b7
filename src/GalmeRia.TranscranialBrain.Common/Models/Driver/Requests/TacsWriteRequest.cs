/*
 * Write request for the alternating-current mode, adding gain (0 to 4), a wave shape and a
 * frequency (0 to 1000) to the base request settings.
 */
using GalmeRia.TranscranialBrain.Data.Models.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Common.Models.Driver.Requests
{
    public class TacsWriteRequest : BaseRequest
    {
        [Range(0, 4)]
        public double Gain { get; set; }

        /// <summary>
        /// Newtonsoft serializes Shape as its member name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ShapeTypes Shape { get; set; }
        [Range(0, 1000)]
        public int Frequency { get; set; }
    }
}
