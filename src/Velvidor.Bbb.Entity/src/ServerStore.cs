/*
 * Declares four empty public classes with no members or behavior.
 */
namespace Velvidor.Bbb.Entity {
  public class StoreBase { }

  public class MeetingStore {}

  public class RecordingStore {}

  public class ServerStore {}
}
