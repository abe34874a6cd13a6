/*
 * Holds one record as settable auto-properties with no logic: numeric ids, two name strings, audit
 * values and two ServisEnum references. The class is partial, so other declarations may add
 * members, but nothing here validates a value or links one property to another.
 */
using System;

namespace Ubys
{
    public partial class DocProjeEkipListesi
    {
        public int Id { get; set; }
        public int ProjeEkipId { get; set; }
        public int ProjeFormId { get; set; }
        public int YazarId { get; set; }
        public string Yazarad { get; set; }
        public string Yazarsoyad { get; set; }
        public int ProjedekiGorevi { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        /// <summary>
        /// Setting AktifPasifNavigation leaves the int AktifPasif unchanged, and the reverse is
        /// also true, so code that changes one must set the other itself.
        /// </summary>
        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum ProjedekiGoreviNavigation { get; set; }
    }
}
