namespace Velvidor
{
    /// <summary>A DataTables page request: draw counter, paging, sort text and the columns' sort properties.</summary>
    public class TableRequest
    {
        public int Draw { get; set; }
        public int Start { get; set; }
        public int Length { get; set; } = 10;
        public string SortOrder { get; set; }
        public List<TableColumn> ColumnsData { get; set; } = new();
    }

    /// <summary>A table request for rows of type T.</summary>
    public class TableRequest<T> : TableRequest
    {
        public T DataModel { get; set; }
    }

    /// <summary>A column of the table: its name and the property it sorts on.</summary>
    public class TableColumn
    {
        public string Name { get; set; }
        public string SortProperty { get; set; }
    }

    /// <summary>One DataTables page: rows and the counts before and after filtering.</summary>
    public class TableResult<T>
    {
        public int Draw { get; set; }
        public List<T> Data { get; set; } = new();
        public int RecordsFiltered { get; set; }
        public int RecordsTotal { get; set; }
    }

    /// <summary>A DataTables page whose rows come as JSON text already.</summary>
    public class TableJson : TResult
    {
        public int? RecordsTotal { get; set; }
        public int? RecordsFiltered { get; set; }
        public string RawData { get; set; }
    }

    public enum BatchAction
    {
        None,
        Delete,
        Approved,
        Rejected
    }

    public enum BatchMode
    {
        Selected,
        All
    }
}

namespace Velvidor.ViewModels
{
    /// <summary>A page model holding a list of items.</summary>
    public class IndexModel<T>
    {
        public List<T> Items { get; set; }
    }
}

namespace Velvidor
{
    /// <summary>A checkable item of a list (id, text, checked).</summary>
    public class ListItem
    {
        public string ItemId { get; set; }
        public string ItemText { get; set; }
        public bool IsChecked { get; set; }
    }
}
