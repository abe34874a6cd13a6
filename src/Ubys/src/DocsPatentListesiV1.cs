/*
 * Holds a short record with a string PatentId, AktifPasif with its ServisEnum reference, and audit
 * fields; it has no logic and no link to DocsPatentListesiDetayV1.
 */
using System;

namespace Ubys
{
    public partial class DocsPatentListesiV1
    {
        public int Id { get; set; }
        public string PatentId { get; set; }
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
