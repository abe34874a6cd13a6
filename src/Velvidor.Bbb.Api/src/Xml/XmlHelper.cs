/*
 * Load takes a Section and returns without reading or changing anything.
 */
using System.Xml;
using Velvidor.Bbb;

namespace Velvidor.Xml
{
    public class XmlHelper
    {
        public static void Load(Section section)
        {
        }
    }
}
