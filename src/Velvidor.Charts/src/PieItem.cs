/*
 * Holds one pie slice, with its label, integer value and color.
 */
namespace Velvidor.Charts
{
    public class PieItem
    {
        public string Label { get; set; }

        public int Data { get; set; }

        public string Color { get; set; }
    }
}
