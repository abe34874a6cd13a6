/*
 * Holds one address with optional Il and Ilce links, many optional text parts, a required address
 * type and a Varsayilanmi flag. It belongs to an Ogrenci or a Personel by nullable ids.
 */
using System;

namespace Ubys
{
    public class KisiAdre
    {
        public int Id { get; set; }
        /// <summary>
        /// Both owner ids are nullable, and nothing in this class makes sure exactly one of them is
        /// set.
        /// </summary>
        public int? OgrenciId { get; set; }
        public int? PersonelId { get; set; }
        public int? IlId { get; set; }
        public int? IlceId { get; set; }
        /// <summary>
        /// Adres holds a whole address as one string, and the fields below hold the same kind of
        /// data split into parts. This class does not derive one from the other.
        /// </summary>
        public string Adres { get; set; }
        public string BucakKoyBelde { get; set; }
        public string MevkiMezra { get; set; }
        public string Mahalle { get; set; }
        public string MeydanBulvar { get; set; }
        public string CaddeSokak { get; set; }
        public string KumeEvler { get; set; }
        public string Site { get; set; }
        public string Blok { get; set; }
        /// <summary>
        /// Door numbers are strings, so values with letters or slashes fit.
        /// </summary>
        public string DisKapiNumarasi { get; set; }
        public string IcKapiNumarasi { get; set; }
        /// <summary>
        /// Required, and its navigation AdresTuru is typed Enum.
        /// </summary>
        public int AdresTuruId { get; set; }
        /// <summary>
        /// A nullable bool, so it has three states: true, false, or not given. This class alone
        /// does not stop two addresses of one owner from both being true.
        /// </summary>
        public bool? Varsayilanmi { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum AdresTuru { get; set; }
        public virtual Il Il { get; set; }
        public virtual Ilce Ilce { get; set; }
        public virtual Ogrenci Ogrenci { get; set; }
        public virtual Personel Personel { get; set; }
    }
}
