/*
 * Contract for writing a sequence of reference-type items to an Excel sheet, either at a file path
 * or as a file held in the result.
 */
using System.Collections.Generic;

namespace Velvidor
{
    public interface IExportService
    {
        public ExportFileResult<T> ExcelExportFile<T>(string FileName, string SheetName, IEnumerable<T> list) where T : class;
        public ExportResult<T> ExcelExport<T>(string FilePath, string SheetName, IEnumerable<T> list) where T : class;
    }
}
