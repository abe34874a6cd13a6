/*
 * Outcome of reading a file into typed rows: load state and message, any load exception, the
 * parsed items, and lists of missing and excess column names. Validity is computed from the items
 * each time it is read, so it reflects each row's own Valid flag at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvidor
{
    public class ValidImportResult<T> where T : IValidImport
    {
        /// <summary>
        /// When the file loaded but any item is invalid, a fixed warning replaces the message set
        /// through OnLoaded.
        /// </summary>
        public string Message { get {
                if (Loaded && !Valid)
                {
                    return "Hatalı kayıtlar var !";
                }

                return LoadMessage;
            } }
        public string FilePath { get; set; }
        public bool Loaded { get; set; }
        private string LoadMessage { get; set; }
        public Exception LoadError { get; set; }

        public void OnLoaded(bool loaded, string message)
        {
            this.Loaded = loaded;
            this.LoadMessage = message;
        }

        /// <summary>
        /// Leaves LoadMessage unchanged, so Message still returns whatever OnLoaded last set.
        /// </summary>
        public void OnError(Exception ex)
        {
            this.Loaded = false;
            this.LoadError = ex;
        }

        public bool Valid
        {
            get
            {
                // An unloaded result is never valid; a loaded result with no items counts as valid
                // because Any finds nothing.
                if (Loaded)
                {
                    return !Items.Any(i => i.Valid == false);
                }

                return false;
            }
        }
        /// <summary>
        /// The lists start empty, so callers can add to them without null checks.
        /// </summary>
        public ValidImportResult()
        {
            Items = new List<T>();
            MissingColums = new List<string>();
            ExcessColums = new List<string>();
        }

        public List<T> Items { get; set; }
        public List<string> MissingColums { get; set; }
        public List<string> ExcessColums { get; set; }
    }
}
