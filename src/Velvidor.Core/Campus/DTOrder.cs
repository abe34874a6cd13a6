namespace Velvidor;

/// <summary>A sort order of a DataTables request: the column index and its direction.</summary>
public class DTOrder
{
    public int Column { get; set; }
    public DTOrderDir Dir { get; set; }
}

public enum DTOrderDir
{
    ASC,
    DESC
}
