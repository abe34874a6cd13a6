/*
 * Export results that carry the produced file in memory as bytes, with its content type and
 * download name, in a plain form and a generic form.
 */
namespace Velvidor
{
    public class ExportFileResult : ExportResult
    {
        public ExportFileResult() : base()
        {

        }
        public byte[] FileData { get; set; }
        public string ContentType { get; set; }
        public string FileDownloadName { get; set; }
    }
    /// <summary>
    /// The generic form declares the same three file members again because it derives from
    /// ExportResult&lt;T&gt;, not from the plain ExportFileResult.
    /// </summary>
    public class ExportFileResult<T> : ExportResult<T> where T : class
    {
        public ExportFileResult() : base()
        {

        }
        public byte[] FileData { get; set; }
        public string ContentType { get; set; }
        public string FileDownloadName { get; set; }
    }
}
