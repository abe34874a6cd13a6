/*
 * Turns a 1-based number into a letter: 3 gives "C" or "c".
 */
namespace Velvidor.Extensions.IE
{
    public static class NumberExtentions
    {
        public static string ToLabel(this int number, bool isCaps)
        {
            return ((char)((isCaps ? 65 : 97) + (number - 1))).ToString();
        }
    }
}
