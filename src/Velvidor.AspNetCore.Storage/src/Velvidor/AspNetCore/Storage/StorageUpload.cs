/*
 * Carries one upload request: the form files, container template, allowed extensions and whether
 * names become the upload Guid.
 */
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;

namespace Velvidor.AspNetCore.Storage
{
    public class StorageUpload
    {
        public string Container { get; set; }
        public bool NameGuid { get; set; }
        public string[] AllowedExtensions { get; set; }
        public List<IFormFile> Files { get; set; }





    }
}
