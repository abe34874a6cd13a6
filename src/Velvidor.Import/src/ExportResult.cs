/*
 * Export outcome that starts out successful and records the written file path; the generic form
 * adds only a type parameter restricted to reference types.
 */
namespace Velvidor
{
    public class ExportResult : TResult
    {
        public ExportResult()
        {
            this.IsSuccess= true;
        }


        public string FilePath { get; set; }
    }

    public class ExportResult<T> : ExportResult where T : class
    {
        public ExportResult() : base()
        {
        }
    }
}
