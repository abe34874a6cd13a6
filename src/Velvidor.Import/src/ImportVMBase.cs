/*
 * Extends ValidImportResult with an id object and several numeric, flag and text fields that
 * describe the import record itself.
 */
namespace Velvidor
{
    public abstract class ImportVMBase<T> : ValidImportResult<T> where T : IValidImport
    {
        public object _id;
        public int? ImportId { get; set; }
        public bool Imported { get; set; }
        public string ImportMessage { get; set; }
        public int CompanyId { get; set; }
        public int Status { get; set; }
        public int ImportType { get; set; }
    }
}
