namespace Velvidor
{
    /// <summary>One validation note of an imported row: the field key, its message and the error behind it.</summary>
    public class ValidMessage
    {
        public string Key { get; set; }
        public string Message { get; set; }
        public Exception Error { get; set; }
    }
}
