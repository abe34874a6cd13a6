/*
 * Extends the general file service with uploads taken from form posts, either the first file or
 * every file.
 */
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velvidor.AspNetCore.Storage
{
    public interface IHttpFileService:Velvidor.Storage.IFileService
    {

        Task<UploadResult> UploadAsync(StorageUpload upload);

        Task<List<UploadResult>> UploadsAsync(StorageUpload upload);



    }

}
