/*
 * Immutable outcome of an operation: a success flag, a message, an optional data object and a
 * total count, all set once through the constructors.
 */
namespace GalmeRia.TranscranialBrain.Common.Models.Result.Imp
{
    public class Result<T> : IResult, IResult<T> where T : class,new()
    {
        /// <summary>
        /// The shorter constructors chain to the full one, defaulting the message to "", data to
        /// null and the count to 0.
        /// </summary>
        public Result(bool isSuccess) : this(isSuccess, "") { }
        public Result(bool isSuccess, string message) : this(isSuccess, message, null) { }
        public Result(bool isSuccess, string message, T data) : this(isSuccess, message, data, 0) { }
        public Result(bool isSuccess, string message, T data, int totalCount)
        {
            this.IsSuccess = isSuccess;
            this.Message = message;
            Data = data;
            this.TotalCount = totalCount;
        }

        public bool IsSuccess { get; }
        public string Message { get; }
        public T Data { get; }
        public int TotalCount { get; }
    }
}
