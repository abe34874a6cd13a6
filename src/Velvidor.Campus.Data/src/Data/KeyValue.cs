namespace Velvidor.Collections
{
    /// <summary>A key and its display value, for option lists.</summary>
    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
