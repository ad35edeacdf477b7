/*
 * Driver response that carries only the base status code and message.
 */
namespace GalmeRia.TranscranialBrain.Common.Models.Driver.Response
{
    public class TxcsResponseModel : BaseResponse
    {
    }
}
