/*
 * Mirrors BirimCap: a BirimYanDal links AnaDalBirim and YanDalBirim for one academic year and term
 * type, with a Kontenjan count, a state key and a set of BirimYanDalDer children.
 */
using System;
using System.Collections.Generic;
using Ubys;

namespace Ubys
{
    public class BirimYanDal
    {
        public BirimYanDal()
        {
            // BirimYanDalDer does not override Equals, so duplicates are detected by reference and
            // not by Id; the empty set also lets callers add children without a null check.
            BirimYanDalDers = new HashSet<BirimYanDalDer>();
        }

        public int Id { get; set; }
        public int AnaDalBirimId { get; set; }
        public int YanDalBirimId { get; set; }
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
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
        public virtual Enum IslemDurumTuru { get; set; }
        public virtual Birim YanDalBirim { get; set; }
        public virtual ICollection<BirimYanDalDer> BirimYanDalDers { get; set; }
    }
}
