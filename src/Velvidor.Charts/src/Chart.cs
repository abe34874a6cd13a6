/*
 * Gathers a chart's labels and series and renders them as JSON, which is rebuilt each time Data is
 * read.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text.Json;

namespace Velvidor.Charts
{
    public class Chart
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public List<Serie> Series { get; set; }

        public List<string> Labels { get; set; }

        public string Data { get { return ToJson(); } }

        public string ToJson() {
            // Series titles and colors are dropped, so labels A,B with values 1,2 give
            // {"labels":["A","B"],"series":[[1,2]]}.
            return JsonSerializer.Serialize(new { labels = Labels, series = Series.Select(s => s.Items).ToArray() });
        }
    }
}
