/*
 * Holds a lesson's Code and Key strings as a plain settable pair.
 */
using Velvidor.Campus.Models;

namespace Velvidor.Campus.Galdarel
{
    public class CLesson
    {
        public string Code { get; set; }
        public string Key { get; set; }
    }
}
