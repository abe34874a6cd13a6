namespace Velvidor;

/// <summary>One page of a search with the counts behind it.</summary>
public class SearchResult<T> : TResult
{
    public SearchResult() { }

    public SearchResult(string name) : base(name) { }

    public int TotalCount { get; set; }
    public int FilteredCount { get; set; }
    public List<T> Items { get; set; } = new();
}

/// <summary>Factories of <see cref="SearchResult{T}"/>.</summary>
public static class SearchResult
{
    public static SearchResult<T> SearchError<T>(Exception exception)
    {
        var result = new SearchResult<T>();
        result.OnError(exception);
        return result;
    }
}
