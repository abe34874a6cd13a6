using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Velvidor
{
    public static class LinqToCsv
    {
        /// <summary>
        /// Writes one CSV line per item using the public properties of T in reflection order, with
        /// no header row. An empty sequence yields an empty string.
        /// </summary>
        public static string ToCsv<T>(this IEnumerable<T> items)
           where T : class
        {
            var csvBuilder = new StringBuilder();
            var properties = typeof(T).GetProperties();
            foreach (T item in items)
            {
                string line = string.Join(",", properties.Select(p => p.GetValue(item, null).ToCsvValue()).ToArray());
                csvBuilder.AppendLine(line);
            }
            return csvBuilder.ToString();
        }

        /// <summary>
        /// Nulls become an empty quoted field, strings are quoted, and anything whose text parses
        /// as a double and holds no comma is written bare.
        /// </summary>
        static string ToCsvValue<T>(this T item)
        {
            if (item is null) return "\"\"";
            // Embedded quotes are doubled, so a value like a"b is written as
            // "a""b".
            if (item is string) return string.Format("\"{0}\"", item.ToString().Replace("\"", "\"\""));
            double dummy;
            // Parsing uses the current culture, so a value such as 1,5 can parse here; text
            // containing a comma is written quoted.
            if (double.TryParse(item.ToString(), out dummy) && !item.ToString().Contains(",")) return string.Format("{0}", item);
            return string.Format("\"{0}\"", item);
        }
    }
}
