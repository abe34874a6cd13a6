/*
 * Extends the controller contract with a storage service for file work.
 */
using Velvidor.Services.Storage;

namespace Velvidor;

public interface IFileController : IController
{
    IStorageService Storage { get; }
}
