/*
 * Models imports of files into storage by URL, either as one file or as a batch of name and URL
 * pairs that share one set of settings.
 */
namespace Velvidor.Services.Storage;

public class StorageImport
{
    public string SourceType { get; set; }
    public int? SourceId { get; set; }
    public string SourceKey { get; set; }
    public string SourceTitle { get; set; }

    public string Name { get; set; }
    public string Url { get; set; }
}

/// <summary>
/// Has the same fields as StorageUpload, but Files holds FileCore name and URL pairs instead of
/// uploaded form files.
/// </summary>
public class StorageImports
{
    public string FilesPath { get; set; }
    public string FilesTypes { get; set; }
    public bool PrintAuto { get; set; }

    public string SourceType { get; set; }
    public int? SourceId { get; set; }
    public string SourceKey { get; set; }
    public string SourceTitle { get; set; }

    public List<FileCore> Files { get; set; }
}

public class FileCore
{
    public string Name { get; set; }
    public string Url { get; set; }
}
