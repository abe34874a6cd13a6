/*
 * Describes one chart series, with a title, a color and its numeric values.
 */
using System.Collections.Generic;

namespace Velvidor.Charts
{
    public class Serie
    {
        public string Title { get; set; }

        public string Color { get; set; }

        public IEnumerable<double> Items { get; set; }
    }
}
