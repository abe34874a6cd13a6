/*
 * A Bina record with a code, a name, keys to Kampu and a state type, audit fields, and a Dersliks
 * collection.
 */
using System;
using System.Collections.Generic;
using Ubys;

namespace Ubys
{
    public class Bina
    {
        public Bina()
        {
            // Starting Dersliks as an empty HashSet lets callers add items at once without a null
            // check; the public setter can still replace it, including with null.
            Dersliks = new HashSet<Derslik>();
        }

        public int Id { get; set; }
        public string Kod { get; set; }
        public string Ad { get; set; }
        public int KampusId { get; set; }
        public int BinaDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum BinaDurumTuru { get; set; }
        public virtual Kampu Kampus { get; set; }
        public virtual ICollection<Derslik> Dersliks { get; set; }
    }
}
