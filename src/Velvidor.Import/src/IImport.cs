/*
 * Defines the import outcome states, and a contract for an integer validity value, its message and
 * a captured exception.
 */
using System;

namespace Velvidor
{
	/// <summary>
	/// Add, Update and Warn share the values of Added, Updated and Warning, so switches handle each
	/// pair the same way.
	/// </summary>
	public enum ImportMode { None, Exist, Added, Updated, Deleted, Error, Invalid, Same, Say, Warning, SKIP, Validate, Add = Added, Update = Updated, Warn = Warning }
	public interface IImport
    {
        public int Valid { get; set; }
        public string ValidMessage { get; set; }
        public Exception Error { get; set; }
    }
}
