/*
 * A BirimHareket row records a BirimDegisiklikTuru change for a Birim with a start date, an
 * optional end date, a note and audit fields.
 */
using System;
using Ubys;

namespace Ubys
{
    public class BirimHareket
    {
        public int Id { get; set; }
        public DateTime BaslamaTarihi { get; set; }
        public DateTime? BitisTarihi { get; set; }
        public int BirimId { get; set; }
        public int BirimDegisiklikTuruId { get; set; }
        public string Aciklama { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        /// <summary>
        /// These user ids are Guid? rather than the int used by the sibling classes, so values
        /// cannot be copied between them directly.
        /// </summary>
        public Guid? KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public Guid? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Birim Birim { get; set; }
        public virtual Enum BirimDegisiklikTuru { get; set; }
    }
}
