/*
 * Common result of a driver call: an HTTP status code and a message.
 */
using System.Net;

namespace GalmeRia.TranscranialBrain.Common.Models.Driver.Response
{
    public class BaseResponse
    {
        public HttpStatusCode StatusCode { get; set; }
        public string Message { get; set; }
    }
}
