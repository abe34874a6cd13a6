/*
 * Extension that returns an integer's default ToString text as a label.
 */
namespace Velvidor
{
    public static class CynoLortudentExtensions
    {
        public static string ToLabel(this int d, bool border = true)
        {
            return d.ToString();
        }
    }
}
