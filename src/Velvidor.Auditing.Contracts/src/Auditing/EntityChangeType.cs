/*
 * Three change kinds, stored in a byte and numbered zero through two.
 */
namespace Velvidor.Auditing;

public enum EntityChangeType : byte
{
  Created = 0,
  Updated = 1,
  Deleted = 2
}
