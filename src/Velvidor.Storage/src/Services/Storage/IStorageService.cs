/*
 * Declares the tenant-scoped storage contract: async import of a file from a URL, saving uploaded
 * form files one at a time or as a list, and building storage paths and URLs.
 */
namespace Velvidor.Services.Storage;

public interface IStorageService : ITenantService
{
    Task<StorageResult> FileImportAsync(StorageImport import);

    StorageResult FileSave(StorageUpload upload);
    StorageResultList FilesSave(StorageUpload upload);

    string EndPoint { get; }

    string CompanyPath { get; }
    string CompanyUrl { get; }

    string FilesPath(string folder);
    string FilesUrl(string folder);
    string FixPicture(string url, IClientOptions client);


}
