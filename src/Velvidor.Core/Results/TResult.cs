using System.Text.Json.Serialization;

namespace Velvidor;

/// <summary>Outcome of an operation: success flag, status, message and the exception of a failure.</summary>
public enum ResultStatus
{
    Ok,
    Warning,
    Error,
    Unexpected
}

/// <summary>Result of an operation without data.</summary>
public class TResult
{
    public TResult() { }

    public TResult(string name) => Name = name;

    public string Name { get; set; }
    public bool IsSuccess { get; set; }
    public ResultStatus Status { get; set; }
    public string Message { get; set; }

    [JsonIgnore]
    public Exception Exception { get; set; }

    public void OnSuccess(string message = null)
    {
        IsSuccess = true;
        Status = ResultStatus.Ok;
        Message = message;
    }

    public void OnWarning(string message)
    {
        IsSuccess = false;
        Status = ResultStatus.Warning;
        Message = message;
    }

    public void OnError(Exception exception, string message = null)
    {
        IsSuccess = false;
        Status = ResultStatus.Error;
        Exception = exception;
        Message = message ?? exception?.Message;
    }

    /// <summary>Takes over the outcome (success, status, message, exception) of another result.</summary>
    public void CopyFrom(TResult result)
    {
        IsSuccess = result.IsSuccess;
        Status = result.Status;
        Message = result.Message;
        Exception = result.Exception;
    }

    public static TResult Success(string message)
    {
        var result = new TResult();
        result.OnSuccess(message);
        return result;
    }

    public static TResult Warning(string message)
    {
        var result = new TResult();
        result.OnWarning(message);
        return result;
    }

    public static TResult Error(Exception exception, string message = null)
    {
        var result = new TResult();
        result.OnError(exception, message);
        return result;
    }
}

/// <summary>Results of an operation on several items, one per item.</summary>
public class TResults
{
    public List<TResult> Results { get; set; } = new();
}
