/*
 * Holds one Ilce under a required Il, with an optional IlceKodu and the shared save, update and
 * Silindimi fields. Its collections gather the records in other classes that point to this Ilce,
 * such as Kampu, Kisi and KisiAdre.
 */
using System;
using System.Collections.Generic;

namespace Ubys
{
    public class Ilce
    {
        public Ilce()
        {
            // BasvuruKimlik and BasvuruKullanici each refer to Ilce twice, so each gets two
            // collections here, and one applicant row can show up in both.
            BasvuruKimlikAdresIlces = new HashSet<BasvuruKimlik>();
            BasvuruKimlikIsAdresiIlces = new HashSet<BasvuruKimlik>();
            BasvuruKullaniciAdresIlces = new HashSet<BasvuruKullanici>();
            BasvuruKullaniciIsAdresiIlces = new HashSet<BasvuruKullanici>();
            Birims = new HashSet<Birim>();
            Kampus = new HashSet<Kampu>();
            KisiAdres = new HashSet<KisiAdre>();
            Kisis = new HashSet<Kisi>();
        }

        public int Id { get; set; }
        public string Ad { get; set; }
        /// <summary>
        /// Nullable, so an Ilce can be stored before its code is known.
        /// </summary>
        public int? IlceKodu { get; set; }
        /// <summary>
        /// Not nullable, so every Ilce must name an Il. Il.Ilces holds the reverse side of this
        /// link.
        /// </summary>
        public int IlId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Il Il { get; set; }
        public virtual ICollection<BasvuruKimlik> BasvuruKimlikAdresIlces { get; set; }
        public virtual ICollection<BasvuruKimlik> BasvuruKimlikIsAdresiIlces { get; set; }
        public virtual ICollection<BasvuruKullanici> BasvuruKullaniciAdresIlces { get; set; }
        public virtual ICollection<BasvuruKullanici> BasvuruKullaniciIsAdresiIlces { get; set; }
        public virtual ICollection<Birim> Birims { get; set; }
        public virtual ICollection<Kampu> Kampus { get; set; }
        public virtual ICollection<KisiAdre> KisiAdres { get; set; }
        public virtual ICollection<Kisi> Kisis { get; set; }
    }
}
