/*
 * Plain record that pairs an item key with a string value under an InfoId.
 */
namespace Velvidor.Data
{
    public class InfoCore
    {
        public int InfoId { get; set; }
        public string ItemKey { get; set; }
        public string Value { get; set; }
    }
}
