/*
 * Attribute that carries an integer index and a name, both set by its constructor.
 */
using System;
using System.Text.Json.Serialization;

namespace Velvidor
{
    public class TExport : Attribute
    {
        public string Name { get; set; }
        public int Index { get; set; }
        public TExport(int index, string name)
        {
            this.Index = index;
            this.Name = name;
        }
    }
}
