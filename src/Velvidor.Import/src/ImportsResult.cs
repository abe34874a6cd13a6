/*
 * Result wrappers for imports: one holds a single item, another a list of per-item results, and
 * the file variant adds the source path.
 */
using System.Collections.Generic;

namespace Velvidor
{
    public class FileImportsResult<T> : ImportsResult<T> where T : class
    {
        public string FilePath { get; set; }

    }
    public class ImportResult<T> : TResult
    {

        public T Data { get; set; }
    }
    public class ImportsResult<T> : TResult where T : class
    {
        public List<ImportResult<T>> Data { get; set; }
    }

}
