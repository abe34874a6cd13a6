/*
 * Holds one login account, tied to an Ogrenci or a Personel by nullable ids. It has a name, a
 * mail, a type and status id, an optional ZenroniaKullaniciId, and the shared save, update and
 * Silindimi fields.
 */
using System;

namespace Ubys
{
    public class Kullanici
    {
        public int Id { get; set; }
        /// <summary>
        /// Both owner ids are nullable; this class does not require either one to be set.
        /// </summary>
        public int? OgrenciId { get; set; }
        public int? PersonelId { get; set; }
        public string KullaniciAdi { get; set; }
        public string KullaniciMail { get; set; }
        /// <summary>
        /// Unlike most type ids in these records, KullaniciTuruId and KullaniciDurumTuruId have no
        /// Enum navigation here.
        /// </summary>
        public int KullaniciTuruId { get; set; }
        public int KullaniciDurumTuruId { get; set; }
        /// <summary>
        /// A plain optional id with no navigation in this class.
        /// </summary>
        public int? ZenroniaKullaniciId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Ogrenci Ogrenci { get; set; }
        public virtual Personel Personel { get; set; }
    }
}
