/*
 * Write request for the direct-current mode, adding a voltage limited to 0 to 4 by validation.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace GalmeRia.TranscranialBrain.Common.Models.Driver.Requests
{
    public class TdcsWriteRequest : BaseRequest
    {
        [Range(0, 4)]
        public double Voltage { get; set; }
    }
}
