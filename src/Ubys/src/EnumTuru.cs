/*
 * Holds a record with a name, a description and a boolean flag, along with the Enum records linked
 * to it.
 */
using System.Collections.Generic;

namespace Ubys
{
    public class EnumTuru
    {
        public EnumTuru()
        {
            // Starts empty, so a new instance can take Enum entries without a null check.
            Enums = new HashSet<Enum>();
        }

        public int Id { get; set; }
        public string Ad { get; set; }
        public string Aciklama { get; set; }
        public bool DurumTuruId { get; set; }

        public virtual ICollection<Enum> Enums { get; set; }
    }
}
