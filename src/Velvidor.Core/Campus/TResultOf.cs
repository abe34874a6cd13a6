namespace Velvidor;

/// <summary>Result of an operation that hands back one value (campus services).</summary>
public class TResult<T> : TResult
{
    public T Data { get; set; }
}

/// <summary>The Set and SetError forms the campus services use on any result.</summary>
public static class TResultSetExtensions
{
    public static void Set(this TResult result, bool success, string message)
    {
        result.IsSuccess = success;
        result.Status = success ? ResultStatus.Ok : ResultStatus.Warning;
        result.Message = message;
    }

    public static void SetError(this TResult result, Exception exception) => result.OnError(exception);
}
