/*
 * A BirimCap record linking two Birim rows, AnaDalBirim and CapBirim, for one academic year and
 * term type, with a Kontenjan count, a state key and BirimCapDer children.
 */
using System;
using System.Collections.Generic;
using Ubys;

namespace Ubys
{
    public class BirimCap
    {
        public BirimCap()
        {
            // BirimCapDer does not override Equals, so this HashSet compares items by reference,
            // and two separate objects with the same Id are both kept.
            BirimCapDers = new HashSet<BirimCapDer>();
        }

        public int Id { get; set; }
        public int AnaDalBirimId { get; set; }
        public int CapBirimId { get; set; }
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
        /// <summary>
        /// Kontenjan is a plain int with no lower bound here, so 0 and negative values are stored
        /// as given.
        /// </summary>
        public int Kontenjan { get; set; }
        public int IslemDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum AkademikDonemTuru { get; set; }
        public virtual AkademikYil AkademikYil { get; set; }
        public virtual Birim AnaDalBirim { get; set; }
        public virtual Birim CapBirim { get; set; }
        public virtual Enum IslemDurumTuru { get; set; }
        public virtual ICollection<BirimCapDer> BirimCapDers { get; set; }
    }
}
