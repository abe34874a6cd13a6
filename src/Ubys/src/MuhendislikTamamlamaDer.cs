/*
 * Holds a link from a required Birim and academic year to either a course or a group course
 * detail, with an optional IslemGuid and the shared save, update and Silindimi fields.
 */
using System;

namespace Ubys
{
    public class MuhendislikTamamlamaDer
    {
        public int Id { get; set; }
        public int BirimId { get; set; }
        /// <summary>
        /// Both course ids are nullable, and nothing in this class makes sure exactly one is set.
        /// </summary>
        public int? OgretimPlaniDersId { get; set; }
        public int? OgretimPlaniGrupDersDetayId { get; set; }
        public int AkademikYilId { get; set; }
        /// <summary>
        /// A nullable Guid, so rows may share a value or have none; this class gives it no meaning
        /// of its own.
        /// </summary>
        public Guid? IslemGuid { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual AkademikTakvimOlay AkademikYil { get; set; }
        public virtual Birim Birim { get; set; }
        public virtual OgretimPlaniDer OgretimPlaniDers { get; set; }
        public virtual OgretimPlaniGrupDersDetay OgretimPlaniGrupDersDetay { get; set; }
    }
}
