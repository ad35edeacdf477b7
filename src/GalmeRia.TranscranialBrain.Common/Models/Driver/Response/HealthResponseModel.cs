/*
 * Driver response that adds the health-check status to the base status and message.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace GalmeRia.TranscranialBrain.Common.Models.Driver.Response
{
    public class HealthResponseModel : BaseResponse
    {
        public HealthStatus HealthStatus { get; set; }
    }
}
