/*
 * Adapts an ASP.NET Core form file to the storage file interface, so the file service can save
 * uploads without depending on IFormFile. Every member forwards to the wrapped form file.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Velvidor.AspNetCore.Storage;
public class WebStorageFile : Velvidor.Storage.IStorageFile
{
    private IFormFile File;
    public WebStorageFile(IFormFile file)
    {
        File = file;
    }

    public string ContentType => File.ContentType;

    public string ContentDisposition => File.ContentDisposition;

    public long Length => File.Length;

    public string Name => File.Name;

    public string FileName => File.FileName;


    public void CopyTo(Stream target) => File.CopyTo(target);


    public Task CopyToAsync(Stream target, CancellationToken cancellationToken = default) => File.CopyToAsync(target, cancellationToken);


    public Stream OpenReadStream() => File.OpenReadStream();

    /// <summary>
    /// Returns a wrapper for the first file. It returns null when the collection is null or empty,
    /// so callers must check the result.
    /// </summary>
    public static WebStorageFile FindFirst(IFormFileCollection files)
    {
        if (files != null && files.Count>0)
        {
            return new WebStorageFile(files[0]);
        }
        return null;
    }




}
