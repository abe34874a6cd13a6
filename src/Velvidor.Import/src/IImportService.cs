/*
 * Contract for reading spreadsheet rows into objects, either as a plain list or as a
 * ValidImportResult that carries per-item validation. Both ImportVM default methods build on
 * Import<T>: they run it and copy its outcome fields onto a caller-chosen subclass, so derived
 * result types get the items, load state and column lists without repeating the read.
 */
using System;
using System.Collections.Generic;

namespace Velvidor
{
    public interface IImportService
    {

        List<T> ExcelImport<T>(string path, int fromRow, int fromColumn, int toColumn = 0);
        ValidImportResult<T> Import<T>(string path, int fromRow, int fromColumn, int toColumn = 0) where T : IValidImport;

        public TR ImportVM<TR,T>(string path, int fromRow, int fromColumn, int toColumn = 0) where TR : ValidImportResult<T> where T : IValidImport
        {
            // TR needs a public parameterless constructor; without one, Activator throws before
            // any import runs.
            TR r = (TR)Activator.CreateInstance(typeof(TR));
            ValidImportResult<T> res = Import<T>(path, fromRow, fromColumn, toColumn);
            r.ExcessColums = res.ExcessColums;
            r.FilePath = res.FilePath;
            r.Items = res.Items;
            r.Loaded = res.Loaded;
            r.LoadError= res.LoadError;
            r.MissingColums = res.MissingColums;
            return r;
        }
        public void ImportVM<TR, T>(TR result,int fromRow, int fromColumn, int toColumn = 0) where TR : ValidImportResult<T> where T : IValidImport
        {

            // The path comes from the passed result's FilePath, and that same object's fields are
            // then overwritten with the fresh outcome.
            ValidImportResult<T> res = Import<T>(result.FilePath, fromRow, fromColumn, toColumn);
            result.ExcessColums = res.ExcessColums;
            result.FilePath = res.FilePath;
            result.Items = res.Items;
            result.Loaded = res.Loaded;
            result.LoadError = res.LoadError;
            result.MissingColums = res.MissingColums;
            }
    }
}
