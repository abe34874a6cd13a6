/*
 * Settable import identity: an id of caller-chosen type T plus a string key.
 */
namespace Velvidor
{
    public interface IImportable<T>
    {
        T ImportId { get; set; }
        string ImportKey { get; set; }
    }
}
