/*
 * Holds one make-up exam for a required course section, academic year and term. It has an optional
 * Personel, Birim and Derslik, a date and a time, and a required status. Student applications for
 * the exam are MazeretSinavBasvurusu rows that point back through MazeretSinavId.
 */
using System;
using System.Collections.Generic;

namespace Ubys
{
    public class MazeretSinav
    {
        public MazeretSinav()
        {
            // Starts empty, so applications can be attached to a new exam at once.
            MazeretSinavBasvurusus = new HashSet<MazeretSinavBasvurusu>();
        }

        public int Id { get; set; }
        public int OgretimPlaniDersSubeId { get; set; }
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
        /// <summary>
        /// These three ids are nullable, so an exam can be stored before its staff, unit or room is
        /// set, and the matching navigations then stay null.
        /// </summary>
        public int? PersonelId { get; set; }
        public int? BirimId { get; set; }
        public int? DerslikId { get; set; }
        /// <summary>
        /// The date and the time of day are kept in separate nullable fields. Either one may be
        /// missing, so code that combines them must check both.
        /// </summary>
        public DateTime? Tarih { get; set; }
        public TimeSpan? Saat { get; set; }
        /// <summary>
        /// Required, and it pairs with MazeretSinavDurumTuru, which is typed Enum.
        /// </summary>
        public int MazeretSinavDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum AkademikDonemTuru { get; set; }
        public virtual AkademikYil AkademikYil { get; set; }
        public virtual Birim Birim { get; set; }
        public virtual Derslik Derslik { get; set; }
        public virtual Enum MazeretSinavDurumTuru { get; set; }
        public virtual OgretimPlaniDersSube OgretimPlaniDersSube { get; set; }
        public virtual Personel Personel { get; set; }
        public virtual ICollection<MazeretSinavBasvurusu> MazeretSinavBasvurusus { get; set; }
    }
}
