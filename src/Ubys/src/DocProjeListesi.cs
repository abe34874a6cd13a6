/*
 * Holds a short record with no behaviour: a string ProjeId, an int AktifPasif with a matching
 * ServisEnum reference, and audit fields in which only the second group (GuncellemeTarihi onward)
 * is nullable.
 */
using System;

namespace Ubys
{
    public partial class DocProjeListesi
    {
        public int Id { get; set; }
        public string ProjeId { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
    }
}
