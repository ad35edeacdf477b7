/*
 * Success flag and message of a call, plus, with IResult<T>, its data and a total count.
 */
namespace GalmeRia.TranscranialBrain.Common.Models.Result
{
    public interface IResult
    {
        bool IsSuccess { get; }
        string Message { get; }
    }

    public interface IResult<T> : IResult
    {
        T Data { get; }
        int TotalCount { get; }
    }
}
