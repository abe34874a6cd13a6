namespace Velvidor.Campus.Sync
{
    /// <summary>A row of a batch operation: its outcome and the text to show for it.</summary>
    public interface IBatch
    {
        BatchResult Result { get; set; }
        string Message { get; set; }
    }

    /// <summary>Outcome of one batch row.</summary>
    public enum BatchResult { None, Success, Error }
}
