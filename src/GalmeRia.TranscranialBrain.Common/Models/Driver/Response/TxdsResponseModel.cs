namespace GalmeRia.TranscranialBrain.Common.Models.Driver.Response
{
    public class TxdsResponseModel : BaseResponse
    {
    }
}
