/*
 * Reads the rows of the first worksheet in an xlsx file into objects of type T by matching the
 * header text in row 1 to property names. Each row from fromRow to the sheet's last used row
 * becomes one new T, filled by converting cell values with Convert.ChangeType. ExcelImport records
 * problems on each model through IImport. Import passes each row to RowToModel, which also accepts
 * header names from attributes through FindHeader and ends by calling Validate. Errors outside
 * this per-row handling propagate out of ExcelImport but go to OnError in Import.
 */
using OfficeOpenXml;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Velvidor.Extensions.IE
{
    public class EPPlusImportService : IImportService
    {
        /// <summary>
        /// Rows are read from fromRow onward, so when row 1 holds headers fromRow is normally 2; a
        /// fromRow of 1 also turns the header row into a record.
        /// </summary>
        public List<T> ExcelImport<T>(string path, int fromRow, int fromColumn, int toColumn = 0)
        {
            List<T> list = new List<T>();
            using (ExcelPackage package = new ExcelPackage())
            {
                using (var stream = File.OpenRead(path))
                {
                    package.Load(stream);
                }
                ExcelWorksheet worksheet = package.Workbook.Worksheets.First<ExcelWorksheet>();

                // A toColumn of 0 means one column per public property of T, so for a type with 5
                // properties the headers are read from A1:E1.
                toColumn = toColumn == 0 ? typeof(T).GetProperties().Count() : toColumn;
                List<string> columnNames = new List<string>();

                int cols = worksheet.Cells.Count();

                // Headers are read from row 1, columns 1..toColumn, regardless of fromColumn; an
                // empty header cell is kept as an empty name.
                foreach (ExcelRangeBase firstRowCell in worksheet.Cells[1, 1, 1, toColumn])
                {
                    columnNames.Add(firstRowCell.Value?.ToString() ?? string.Empty);
                }

                // Every row up to the last used row is read, and a blank row still produces a
                // model whose properties keep their default values.
                int rowCount = worksheet.Dimension.End.Row;

                for (int rowNum = fromRow; rowNum <= rowCount; rowNum++)
                {
                    // The cast to IImport comes before the try, so T must implement IImport or the
                    // exception ends the whole import; each row's Valid starts at 0.
                    T model = Activator.CreateInstance<T>();
                    ((IImport)model).Valid = 0;

                    try
                    {
                        Type modelType = typeof(T);
                        PropertyInfo[] modelPropertyInfos = modelType.GetProperties();
                        var wsRow = worksheet.Cells[rowNum, fromColumn, rowNum, toColumn];

                        foreach (PropertyInfo modelPropertyInfo in modelPropertyInfos)
                        {
                            // A failed conversion sets Valid to 4, with a message naming the
                            // property, and the loop goes on. When several properties fail, the
                            // last one's message and exception are kept.
                            try
                            {
                                if (columnNames.Contains(modelPropertyInfo.Name))
                                {
                                    int col = columnNames.IndexOf(modelPropertyInfo.Name);
                                    // Header index col maps to sheet column col + 1 because the
                                    // headers were collected from column 1; a property whose
                                    // header is third is read from column 3 of rowNum.
                                    var wsCellVal = wsRow[rowNum, col + 1].Value;
                                    if (wsCellVal != null)
                                    {
                                        // Convert.ChangeType cannot target Nullable<T> directly,
                                        // so for int? the underlying int is used, and a cell
                                        // holding the double 42 becomes 42. Null cells are skipped
                                        // and leave the property at its default.
                                        var nullableType = Nullable.GetUnderlyingType(modelPropertyInfo.PropertyType);
                                        if (nullableType != null)
                                        {
                                            if (wsCellVal != null)
                                            {
                                                var convertValNull = Convert.ChangeType(wsCellVal, nullableType);
                                                modelPropertyInfo.SetValue(model, convertValNull);
                                            }
                                        }
                                        else
                                        {
                                            var convertVal = Convert.ChangeType(wsCellVal, modelPropertyInfo.PropertyType);
                                            modelPropertyInfo.SetValue(model, convertVal);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ((IImport)model).Valid = 4;
                                ((IImport)model).ValidMessage = $"{modelPropertyInfo.Name} için geçersiz veri !";
                                ((IImport)model).Error = ex;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ((IImport)model).Valid = 4;
                        ((IImport)model).ValidMessage = $"Kayıt satırı hatalı !";
                        ((IImport)model).Error = ex;
                    }
                    // Rows marked invalid are added too, so callers have to check Valid.
                    list.Add(model);
                }

            }
            return list;
        }

        /// <summary>
        /// Reports a missing file, load errors and read errors through the result instead of
        /// throwing, and requires IValidImport in place of a cast.
        /// </summary>
        public ValidImportResult<T> Import<T>(string path, int fromRow, int fromColumn, int toColumn = 0) where T : IValidImport
        {
            ValidImportResult<T> result = new ValidImportResult<T>();
            if (!File.Exists(path))
            {
                result.OnLoaded(false, "Dosya bulunamadı !");
                return result;
            }
            try
            {
                using (ExcelPackage package = new ExcelPackage())
                {
                    using (var stream = File.OpenRead(path))
                    {
                        package.Load(stream);
                        // A file that fails to load never reaches this line; its exception goes to
                        // OnError.
                        result.Loaded = true;
                    }
                    ExcelWorksheet worksheet = package.Workbook.Worksheets.First<ExcelWorksheet>();
                    toColumn = toColumn == 0 ? typeof(T).GetProperties().Count() : toColumn;
                    List<string> columnNames = new List<string>();
                    int cols = worksheet.Cells.Count();
                    foreach (ExcelRangeBase firstRowCell in worksheet.Cells[1, 1, 1, toColumn])
                    {
                        columnNames.Add(firstRowCell.Value?.ToString() ?? string.Empty);
                    }
                    int rowCount = worksheet.Dimension.End.Row;
                    // An exception in this loop stops the import at that row, and the items
                    // already added stay in Items.
                    for (int rowNum = fromRow; rowNum <= rowCount; rowNum++)
                    {
                        T model = RowToModel<T>(worksheet, columnNames, rowNum, fromColumn, toColumn);
                        result.Items.Add(model);
                    }
                }

            }
            catch (Exception ex)
            {
                result.OnError(ex);
            }
            return result;
        }

        /// <summary>
        /// Builds one T from a sheet row. Each failing property goes to OnError(name, ex) and the
        /// remaining properties are still tried. Validate runs after all properties are set. An
        /// exception from building the row range or from Validate goes to OnError(ex).
        /// </summary>
        public T RowToModel<T>(ExcelWorksheet ws, List<string> columnNames, int rowNum, int fromColumn, int toColumn) where T : IValidImport
        {
            T model = Activator.CreateInstance<T>();
            try
            {
                Type modelType = typeof(T);
                PropertyInfo[] modelPropertyInfos = modelType.GetProperties();
                var wsRow = ws.Cells[rowNum, fromColumn, rowNum, toColumn];

                foreach (PropertyInfo modelPropertyInfo in modelPropertyInfos)
                {
                    try
                    {
                        // When no header matches, FindHeader returns the property name, so the
                        // Contains check below fails and the property keeps its default.
                        var findHeader = FindHeader(columnNames, modelPropertyInfo);

                        if (columnNames.Contains(findHeader))
                        {
                            int col = columnNames.IndexOf(findHeader);
                            var wsCellVal = wsRow[rowNum, col + 1].Value;
                            if (wsCellVal != null)
                            {
                                var nullableType = Nullable.GetUnderlyingType(modelPropertyInfo.PropertyType);
                                if (nullableType != null)
                                {
                                    if (wsCellVal != null)
                                    {
                                        var convertValNull = Convert.ChangeType(wsCellVal, nullableType);
                                        modelPropertyInfo.SetValue(model, convertValNull);
                                    }
                                }
                                else
                                {
                                    var convertVal = Convert.ChangeType(wsCellVal, modelPropertyInfo.PropertyType);
                                    modelPropertyInfo.SetValue(model, convertVal);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        model.OnError(modelPropertyInfo.Name, ex);
                    }
                }
                model.Validate();
            }
            catch (Exception ex)
            {
                model.OnError(ex);
            }
            return model;
        }
        /// <summary>
        /// Tries the property name, then TImport.Name, TExport.Name, DisplayAttribute.Name and
        /// DisplayNameAttribute.DisplayName, and returns the first one found among the headers. For
        /// example, UnitPrice marked [Display(Name = "Unit Price")] matches a header "Unit Price".
        /// Matching is exact and case-sensitive.
        /// </summary>
        public string FindHeader(List<string> columnNames, PropertyInfo propertyInfo)
        {
            if (columnNames.Contains(propertyInfo.Name))
                return propertyInfo.Name;

            var import = propertyInfo.GetCustomAttribute<TImport>();
            if (import != null && !string.IsNullOrEmpty(import.Name))
            {
                if (columnNames.Contains(import.Name)) return import.Name;
            }

            var export = propertyInfo.GetCustomAttribute<TExport>();
            if (export != null && !string.IsNullOrEmpty(export.Name))
            {
                if (columnNames.Contains(export.Name)) return export.Name;
            }

            var display = propertyInfo.GetCustomAttribute<DisplayAttribute>();
            if (display != null && !string.IsNullOrEmpty(display.Name))
            {
                if (columnNames.Contains(display.Name)) return display.Name;
            }

            var displayName = propertyInfo.GetCustomAttribute<DisplayNameAttribute>();
            if (displayName != null && !string.IsNullOrEmpty(displayName.DisplayName))
            {
                if (columnNames.Contains(displayName.DisplayName)) return displayName.DisplayName;
            }
            return propertyInfo.Name;
        }
    }
}
