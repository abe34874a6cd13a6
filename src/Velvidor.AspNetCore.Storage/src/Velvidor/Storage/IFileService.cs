using Velvidor.AspNetCore.Storage;

namespace Velvidor.Storage;

/// <summary>Stores uploaded files under the storage path and gives their download, preview and upload addresses.</summary>
public interface IFileService
{
    string Download { get; }
    string DownladUrl(string id);
    string Preview { get; }
    string PreviewUrl(string id);
    string UploadPath { get; }
    string UploadUrl { get; }
    string Format(string path);
    string Relative(string path);
    UploadResult Prepare(string fileName, string Container, string[] extensions, bool NameGuid = false);
    UploadResult Save(IStorageFile file, string Container, string[] extensions, bool NameGuid = false);
    Task<UploadResult> SaveAsync(IStorageFile file, string Container, string[] extensions, bool NameGuid = false);
}

/// <summary>A file to store, whatever it came from (an HTTP form upload, say).</summary>
public interface IStorageFile
{
    string ContentType { get; }
    string ContentDisposition { get; }
    long Length { get; }
    string Name { get; }
    string FileName { get; }
    void CopyTo(Stream target);
    Task CopyToAsync(Stream target, CancellationToken cancellationToken = default);
    Stream OpenReadStream();
}

public static class FileServiceExtensions
{
    /// <summary>The name under which the file does not overwrite one in the folder: "a.pdf", else "a (1).pdf", "a (2).pdf" …</summary>
    public static string FileName(this IFileService service, string path, string fileName)
    {
        var name = fileName;
        // The same path the service writes to.
        for (var i = 1; File.Exists(System.IO.Path.Combine(path, name)); i++)
            name = $"{System.IO.Path.GetFileNameWithoutExtension(fileName)} ({i}){System.IO.Path.GetExtension(fileName)}";
        return name;
    }
}
