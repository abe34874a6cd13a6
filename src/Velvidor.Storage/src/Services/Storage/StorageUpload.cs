/*
 * Carries uploaded form files together with the FilesPath, FilesTypes, PrintAuto and source fields
 * that FileSave and FilesSave receive.
 */
using Microsoft.AspNetCore.Http;

namespace Velvidor.Services.Storage;

public class StorageUpload
{
    public string FilesPath { get; set; }
    public string FilesTypes { get; set; }
    public bool PrintAuto { get; set; }

    public string SourceType { get; set; }
    public int? SourceId { get; set; }
    public string SourceKey { get; set; }
    public string SourceTitle { get; set; }

    public List<IFormFile> Files { get; set; }
}
