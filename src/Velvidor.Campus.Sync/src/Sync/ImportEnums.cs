namespace Velvidor.Campus.Sync
{
    /// <summary>DataImport.ImportType: 1 is the Excel upload, as the other importers read it.</summary>
    public enum ImportType { Enrollment = 1 }

    /// <summary>DataImport.Status as TeacherImporter writes it: 1 started, 2 done, 3 failed.</summary>
    public enum ImportStatus { Added = 1, Accepted = 2, Cancel = 3 }

    /// <summary>User.Gender as the sync clients write it: 1 man, 2 woman.</summary>
    public enum Gender { Man = 1, Woman = 2 }

    /// <summary>EnrollmentImporter hands these to ImportVM as the first data row and the first column (row 1 holds the headers). (guess)</summary>
    public enum ExportType { Main = 2 }

    /// <inheritdoc cref="ExportType"/>
    public enum ExportTable { Enrollment = 1 }

    static class ImportServiceExtensions
    {
        /// <summary>Reads an Excel upload into the result from row 2 (row 1 holds the headers), column 1.</summary>
        public static void ImportVM<TR, T>(this IImportService service, TR result) where TR : ValidImportResult<T> where T : IValidImport
            => service.ImportVM<TR, T>(result, 2, 1);

        /// <summary>The same, with T taken from the result's type.</summary>
        public static void ImportVM<T>(this IImportService service, ValidImportResult<T> result, int fromRow = 2, int fromColumn = 1) where T : IValidImport
            => service.ImportVM<ValidImportResult<T>, T>(result, fromRow, fromColumn);

        public static void ForEach<T>(this ICollection<T> items, Action<T> action)
        {
            foreach (var item in items) action(item);
        }
    }
}

namespace Velvidor.Campus.Account
{
    /// <summary>User.Status: new users start at 0, as EfSyncStore and TeacherImporter create them.</summary>
    public enum AccountStatus { Init = 0 }
}
