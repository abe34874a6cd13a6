/*
 * A named entry with an integer IndirimOrani and a description, carrying the same save, update and
 * Silindimi fields as the other records. It also holds the OgrenciHarcMuafiyet rows that point to
 * it.
 */
using System;
using System.Collections.Generic;

namespace Ubys
{
    public class HarcMuafiyet
    {
        public HarcMuafiyet()
        {
            // Set to an empty set so code can add OgrenciHarcMuafiyet rows to a new instance right
            // away.
            OgrenciHarcMuafiyets = new HashSet<OgrenciHarcMuafiyet>();
        }

        public int Id { get; set; }
        public string Ad { get; set; }
        /// <summary>
        /// An int, unlike the decimal Oran in HarcFaiz, so it holds only whole values.
        /// </summary>
        public int IndirimOrani { get; set; }
        public string Aciklama { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ICollection<OgrenciHarcMuafiyet> OgrenciHarcMuafiyets { get; set; }
    }
}
