/*
 * Outcome of a conversion that starts out successful and records the input and output file paths.
 */
namespace Velvidor
{
    public class ConvertResult : TResult
    {
        public ConvertResult()
        {
            this.IsSuccess = true;
        }
        public string InputFile { get; set; }
        public string OutputFile { get; set; }
    }
}
