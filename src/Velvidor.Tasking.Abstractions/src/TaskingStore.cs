/*
 * Selects the backing store for task data; VelvidorTaskingOptions defaults to Hybrid.
 */
namespace Velvidor;

public enum TaskingStore
{
    Hybrid,
    Ef,
    MongoDB,
    File
}
