/*
 * Holds one committee or jury for a required Ogrenci, with an optional period, a decision number,
 * a type, and the save, update and Silindimi fields. Its members live in KomiteJuriUye rows that
 * point back through EnstituKomiteJuriId, and it also holds related OgrenciTezSinavMekan rows.
 */
using System;
using System.Collections.Generic;

namespace Ubys
{
    public class KomiteJuri
    {
        public KomiteJuri()
        {
            // Both collections start empty, so members and places can be added before the record
            // is saved.
            KomiteJuriUyes = new HashSet<KomiteJuriUye>();
            OgrenciTezSinavMekans = new HashSet<OgrenciTezSinavMekan>();
        }

        public int Id { get; set; }
        public int OgrenciId { get; set; }
        /// <summary>
        /// Both dates are nullable, and nothing here checks that BaslamaTarihi comes before
        /// BitisTarihi.
        /// </summary>
        public DateTime? BaslamaTarihi { get; set; }
        public DateTime? BitisTarihi { get; set; }
        public string YkkararSayisiNumarasi { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// Required, and it pairs with the KomiteJuriTuru navigation of type Enum.
        /// </summary>
        public int KomiteJuriTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum KomiteJuriTuru { get; set; }
        public virtual Ogrenci Ogrenci { get; set; }
        public virtual ICollection<KomiteJuriUye> KomiteJuriUyes { get; set; }
        public virtual ICollection<OgrenciTezSinavMekan> OgrenciTezSinavMekans { get; set; }
    }
}
