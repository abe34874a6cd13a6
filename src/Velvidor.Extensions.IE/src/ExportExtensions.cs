/*
 * Loads a collection into a sheet range and writes only the properties marked with TExport, in the
 * order of that attribute's Index.
 */
using System.Reflection;

namespace Velvidor.Extensions.IE
{
    public static class ExportExtensions
    {
        public static OfficeOpenXml.ExcelRangeBase LoadFromCollectionFiltered<T>(this OfficeOpenXml.ExcelRangeBase @this, System.Collections.Generic.IEnumerable<T> collection, bool printHeaders) where T : class
        {
            // Single throws if a property carries more than one TExport. OrderBy is stable, so
            // properties with equal Index values keep their reflection order as columns.
            var members = typeof(T).GetProperties()
                     .Where(property => Attribute.IsDefined(property, typeof(TExport)))
                     .OrderBy(property => ((TExport)property.GetCustomAttributes(typeof(TExport), false).Single()).Index)
                     .ToArray();

            return @this.LoadFromCollection<T>(collection, printHeaders, OfficeOpenXml.Table.TableStyles.None, BindingFlags.Instance | BindingFlags.Public, members);
        }
    }
}
