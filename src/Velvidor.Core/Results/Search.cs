namespace Velvidor;

/// <summary>Paging and order of a search.</summary>
public interface ISearch
{
    string OrderBy { get; set; }
    int PageSize { get; set; }
    int Skip { get; }

    /// <summary>Completes the search before it runs: the default order when none is given.</summary>
    void Prepare(string defaultOrder);
}

/// <summary>Base of the search models: free text, a 1-based page index and the page size.</summary>
public class SearchBase : ISearch
{
    public string SearchText { get; set; }
    public string OrderBy { get; set; }
    public int PageIndex { get; set; } = 1;
    public int PageSize { get; set; } = 10;
    public int Skip => PageIndex > 1 ? (PageIndex - 1) * PageSize : 0;

    public virtual void Prepare(string defaultOrder)
    {
        if (string.IsNullOrEmpty(OrderBy))
            OrderBy = defaultOrder;
    }
}

/// <summary>Edit model that carries the key of the record it changes.</summary>
public interface IEdit<TKey>
{
    TKey Key { get; }
}

/// <summary>A record brought in from an outside source, found again by source and key.</summary>
public interface IImportable2
{
    string ImportSource { get; set; }
    string ImportKey { get; set; }
}
