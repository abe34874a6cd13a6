/*
 * A data holder with no behavior: integer keys with matching navigation properties, a required
 * date range, three bool flags, a link string and audit fields. All of them are plain
 * auto-properties that any caller may set.
 */
using System;
using Ubys;

namespace Ubys
{
    public class BasvuruTakvim
    {
        public int Id { get; set; }
        public int BasvuruId { get; set; }
        public int BasvuruIslemTuruId { get; set; }
        /// <summary>
        /// BaslamaTarihi and BitisTarihi are both non-nullable and are not checked against each
        /// other, so a date that is never set reads as default(DateTime).
        /// </summary>
        public DateTime BaslamaTarihi { get; set; }
        public DateTime BitisTarihi { get; set; }
        public bool BasvuruIslemDurumu { get; set; }
        public bool SonucYayinlamaDurumu { get; set; }
        public bool AnaSayfadaGozukmeDurumu { get; set; }
        public string DuyuruUrl { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        /// <summary>
        /// Basvuru and BasvuruId are set independently; nothing here keeps the object and the key
        /// in step.
        /// </summary>
        public virtual Basvuru Basvuru { get; set; }
        public virtual Enum BasvuruIslemTuru { get; set; }
    }
}
