using System.Reflection;

namespace Velvidor.AspNetCore.Mvc;

/// <summary>A DataTables server-side request: draw counter, paging, columns, order and search box.</summary>
public interface IDTableRequest
{
    int Draw { get; }
    DTColumn[] Columns { get; }
    DTOrder[] Order { get; }
    int Start { get; }
    int Length { get; }
    DTSearch Search { get; }
    /// <summary>"Column" or "Column DESC" from the first order entry; null when there is none.</summary>
    string SortOrder { get; }
    string OrderDefault { get; }
    IEnumerable<TColumn> ColumnsData { get; }
}

/// <summary>A table request for rows of type TView.</summary>
public interface ITableRequest<TView>
{
    TView DataModel { get; set; }
}

/// <summary>The request model of a DataTables table whose rows are TView.</summary>
public class DTableRequest<TView> : ITableRequest<TView>, IDTableRequest
{
    public int Draw { get; set; }
    public DTColumn[] Columns { get; set; }
    public DTOrder[] Order { get; set; }
    public int Start { get; set; }
    public int Length { get; set; }
    public DTSearch Search { get; set; }

    public string SortOrder => Columns is null || Order is null or { Length: 0 } ? null
        : Columns[Order[0].Column].Data + (Order[0].Dir == DTOrderDir.DESC ? $" {Order[0].Dir}" : "");

    public IEnumerable<string> AdditionalValues { get; set; }
    public IEnumerable<TColumn> ColumnsData { get; set; } = ModelHelper.ModelColumns(typeof(TView));
    public string OrderDefault { get; set; }
    public TView DataModel { get; set; }
}

/// <summary>A column as DataTables sends it: the row property it shows.</summary>
public class DTColumn
{
    public string Data { get; set; }
}

/// <summary>The search box of a DataTables request.</summary>
public class DTSearch
{
    public string Value { get; set; }
}

/// <summary>A column of a row model: its property name and the property it sorts on ([TColumn(SortProperty)]).</summary>
public class TColumn
{
    public string Name { get; set; }
    public string SortProperty { get; set; }
}

public static class ModelHelper
{
    /// <summary>The columns of a row model, one per public property.</summary>
    public static IEnumerable<TColumn> ModelColumns(Type type)
        => type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Select(p => new TColumn { Name = p.Name, SortProperty = p.GetCustomAttribute<TColumnAttribute>()?.SortProperty }).ToList();
}

/// <summary>One page of rows as DataTables reads it.</summary>
public class DTableResult
{
    public int Draw { get; set; }
    public int RecordsFiltered { get; set; }
    public int RecordsTotal { get; set; }
}

public class DTableResult<R> : DTableResult
{
    public List<R> Data { get; set; }
}

public static class DTableRequestExtensions
{
    /// <summary>Puts the request's page, order (mapped to the sort properties) and search text into the search model.</summary>
    public static TSearch PrepareSearch<TSearch>(this IDTableRequest request, TSearch search) where TSearch : ISearch
    {
        if (request.Length > 0) search.PageSize = request.Length;
        if (search is SearchBase searchBase)
        {
            searchBase.PageIndex = request.Length > 0 ? request.Start / request.Length + 1 : 1;
            if (!string.IsNullOrEmpty(request.Search?.Value)) searchBase.SearchText = request.Search.Value;
        }
        var order = request.SortOrder;
        if (order != null)
        {
            var name = order.Split(' ')[0];
            var sort = request.ColumnsData?.FirstOrDefault(c => c.Name == name)?.SortProperty;
            if (sort != null) order = sort + order.Substring(name.Length);
        }
        search.OrderBy = order ?? request.OrderDefault ?? search.OrderBy;
        return search;
    }

    /// <summary>The page of a search as the DataTables answer to the request.</summary>
    public static DTableResult<TView> ToTable<TView>(this SearchResult<TView> result, IDTableRequest request) => new()
    {
        Draw = request.Draw,
        Data = result.Items,
        RecordsFiltered = result.FilteredCount,
        RecordsTotal = result.TotalCount
    };
}
