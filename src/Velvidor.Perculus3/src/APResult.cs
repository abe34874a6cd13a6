using System.Text.Json.Serialization;

namespace Velvidor.Perculus3
{
    /// <summary>Outcome of one Perculus3 API call: success, message and the exception of a failure.</summary>
    public class APResult
    {
        public APResult() { }

        public APResult(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        public bool Success { get; set; }
        public string Message { get; set; }
        [JsonIgnore]
        public Exception Error { get; set; }

        public void OnError(Exception ex)
        {
            Success = false;
            Error = ex;
            Message = ex.Message;
        }

        public void OnWarn(string message)
        {
            Success = false;
            Message = message;
        }

        /// <summary>The sign-in to the service failed, so the call was not sent.</summary>
        public void Denied() => OnWarn("Denied");
    }

    /// <summary>An APResult that carries the data of the reply.</summary>
    public class APResult<T> : APResult
    {
        public APResult() { }

        public APResult(bool success, string message) : base(success, message) { }

        public T Data { get; set; }

        public void OnSuccess(T data)
        {
            Success = true;
            Data = data;
        }
    }
}
