/*
 * Lists the sync source systems; None is 0 and is therefore the default.
 */
namespace Velvidor.Campus.Sync;

public enum SyncProvider
{
    None,
    Brivovia,
    Galdarel,
    Zenronia,
    Telvivia,
    Pritavik,
    LantaTix,
}
