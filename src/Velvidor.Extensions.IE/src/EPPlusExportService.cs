/*
 * Writes a collection of objects into a new one-sheet Excel workbook and either returns the bytes
 * for download or saves them to a path. Both methods fill the sheet the same way, through
 * LoadFromCollectionFiltered, which writes a header row and then one row per item starting at A1.
 * Neither method throws: a failure fills the result's exception, IsSuccess and message.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace Velvidor.Extensions.IE
{
    public class EPPlusExportService : IExportService
    {
        public ExportFileResult<T> ExcelExportFile<T>(string FileName, string SheetName, IEnumerable<T> list) where T : class
        {
            var result = new ExportFileResult<T>();
            try
            {
                using (ExcelPackage package = new ExcelPackage())
                {
                    var workSheet = package.Workbook.Worksheets.Add(SheetName);
                    workSheet.Cells["A1"].LoadFromCollectionFiltered(list, true);

                    // GetAsByteArray must run inside the using block, before the package is
                    // disposed. The bytes, file name and xlsx MIME type are set only when nothing
                    // before them threw.
                    result.FileData = package.GetAsByteArray();
                    result.FileDownloadName = FileName;
                    result.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                }
            }
            catch (Exception ex)
            {
                result.Exception = ex;
                result.IsSuccess = false;
                result.Message = "Dosya dışa aktarılamadı";
            }
            return result;
        }
        public ExportResult<T> ExcelExport<T>(string FilePath, string SheetName, IEnumerable<T> list) where T : class
        {
            var result = new ExportResult<T>();
            try
            {
                using (ExcelPackage package = new ExcelPackage())
                {
                    var workSheet = package.Workbook.Worksheets.Add(SheetName);
                    workSheet.Cells["A1"].LoadFromCollectionFiltered(list, true);

                    package.SaveAs(new FileInfo(FilePath));
                }
            }
            catch (Exception ex)
            {
                result.Exception = ex;
                result.IsSuccess = false;
                result.Message = "Dosya dışa aktarılamadı";
            }
            return result;
        }
    }
}
