/*
 * Plain data record for a per-language item of a Ders within an academic year, with an int Sira
 * and text Icerik. It owns three collections of linked rows, and the constructor fills each one so
 * a new instance can take additions at once.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace Ubys
{
    public partial class DersOgrenmeCiktisi
    {
        /// <summary>
        /// Each collection starts as an empty HashSet, so a fresh instance never returns null from
        /// them; that holds only until a setter is given null.
        /// </summary>
        public DersOgrenmeCiktisi()
        {
            DegerlendirmeSinavOgrenmeCiktisis = new HashSet<DegerlendirmeSinavOgrenmeCiktisi>();
            DersOgrenmeCiktisiOgretimYontemis = new HashSet<DersOgrenmeCiktisiOgretimYontemi>();
            DersOgrenmeCiktisiOlcmeYontemis = new HashSet<DersOgrenmeCiktisiOlcmeYontemi>();
        }

        public int Id { get; set; }
        public int DersId { get; set; }
        /// <summary>
        /// Sira is a plain int with no uniqueness or range check in this class, so nothing here
        /// stops two entries for the same Ders sharing a value.
        /// </summary>
        public int Sira { get; set; }
        public string Icerik { get; set; }
        public int DilTuruId { get; set; }
        public int AkademikYilId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual AkademikYil AkademikYil { get; set; }
        public virtual Der Ders { get; set; }
        public virtual Enum DilTuru { get; set; }
        public virtual ICollection<DegerlendirmeSinavOgrenmeCiktisi> DegerlendirmeSinavOgrenmeCiktisis { get; set; }
        public virtual ICollection<DersOgrenmeCiktisiOgretimYontemi> DersOgrenmeCiktisiOgretimYontemis { get; set; }
        public virtual ICollection<DersOgrenmeCiktisiOlcmeYontemi> DersOgrenmeCiktisiOlcmeYontemis { get; set; }
    }
}
