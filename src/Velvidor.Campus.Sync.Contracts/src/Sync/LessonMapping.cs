/*
 * Enumerates lesson mapping modes; Code and Name are aliases carrying the same values as CodeOnly
 * and NameOnly.
 */
namespace Velvidor.Campus.Sync;

public enum LessonMapping
{
    CodeOnly = 1,
    NameOnly = 2,
    CodeAndName = 3,
    Code = CodeOnly,
    Name = NameOnly,
}
