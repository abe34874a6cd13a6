/*
 * Holds one detailed record with four int codes (KategoriId, DosyaTipiId, KapsamId, AktifPasif),
 * each paired with a ServisEnum reference. Other values, including counts and the score, are
 * strings. Like DocsPatentListesiV1, it carries a string PatentId, but neither class refers to the
 * other.
 */
using System;

namespace Ubys
{
    public partial class DocsPatentListesiDetayV1
    {
        public int Id { get; set; }
        /// <summary>
        /// PatentId is the only value shared with DocsPatentListesiV1; any join between the two
        /// must match these strings exactly, case included.
        /// </summary>
        public string PatentId { get; set; }
        public string PatentNo { get; set; }
        /// <summary>
        /// PatentTarihi is a string, so its format is not validated.
        /// </summary>
        public string PatentTarihi { get; set; }
        public string BasvuruSahipleri { get; set; }
        public string BulusSahipleri { get; set; }
        public int KategoriId { get; set; }
        public int DosyaTipiId { get; set; }
        public int KapsamId { get; set; }
        public string PatentSinif { get; set; }
        public string PatentAdi { get; set; }
        public string YoksisGuncellemeTarihi { get; set; }
        public int AktifPasif { get; set; }
        /// <summary>
        /// UnvanId is a string here, while the DocProjeListesiDetay record stores UnvanId as an int
        /// with a reference, so comparing them needs a conversion.
        /// </summary>
        public string UnvanId { get; set; }
        public string UnvanAd { get; set; }
        public string KurumId { get; set; }
        public string KurumAd { get; set; }
        public string KisiSayisi { get; set; }
        public string TesvPuan { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual ServisEnum AktifPasifNavigation { get; set; }
        public virtual ServisEnum DosyaTipi { get; set; }
        public virtual ServisEnum Kapsam { get; set; }
        public virtual ServisEnum Kategori { get; set; }
    }
}
