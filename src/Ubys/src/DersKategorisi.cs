/*
 * Plain data record with no behaviour: integer ids tying a Ders to a category type, a language
 * type and an academic year, each beside a same-named navigation reference, plus creation and
 * update audit fields.
 */
using System;

#nullable disable

namespace Ubys
{
    public partial class DersKategorisi
    {
        public int Id { get; set; }
        public int DersId { get; set; }
        public int DersKategorisiTuruId { get; set; }
        public int DilTuruId { get; set; }
        public int AkademikYilId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        /// <summary>
        /// The update fields are nullable while the creation fields are not, so a row that has
        /// never been updated carries nulls here.
        /// </summary>
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual AkademikYil AkademikYil { get; set; }
        public virtual Der Ders { get; set; }
        public virtual Enum DersKategorisiTuru { get; set; }
        public virtual Enum DilTuru { get; set; }
    }
}
