namespace Velvidor;

/// <summary>Result of an operation that returns data.</summary>
public class DataResult<T> : TResult
{
    public DataResult() { }

    public DataResult(string name) : base(name) { }

    public T Data { get; set; }
}

/// <summary>Results of an operation on several items, each with its data.</summary>
public class DataResults<T> : TResult
{
    public List<DataResult<T>> Results { get; set; } = new();

    public static DataResults<T> ListError(Exception exception, string message)
    {
        var result = new DataResults<T>();
        result.OnError(exception, message);
        return result;
    }
}

/// <summary>Factories of <see cref="DataResult{T}"/>.</summary>
public static class DataResult
{
    public static DataResult<T> Success<T>(T data, string message)
    {
        var result = new DataResult<T> { Data = data };
        result.OnSuccess(message);
        return result;
    }

    public static DataResult<T> Warning<T>(string message)
    {
        var result = new DataResult<T>();
        result.OnWarning(message);
        return result;
    }

    public static DataResult<T> Error<T>(Exception exception, string message)
    {
        var result = new DataResult<T>();
        result.OnError(exception, message);
        return result;
    }

    /// <summary>A result of another data type with the outcome of <paramref name="source"/>.</summary>
    public static DataResult<T> Copy<T>(TResult source)
    {
        var result = new DataResult<T>(source.Name);
        result.CopyFrom(source);
        return result;
    }
}
