/*
 * Holds an advisor's requested student quota for one academic year and term, with a quota type, a
 * processing status, a note and the staff member who processed it.
 */
using System;

namespace Ubys
{
    public partial class OgretimElemaniDanismanKontenjan
    {
        public int Id { get; set; }
        public int BirimDanismanId { get; set; }
        public int AkademikYilId { get; set; }
        public int AkademikDonemTuruId { get; set; }
        /// <summary>
        /// Plain int with no range check, so zero or negative values pass this type.
        /// </summary>
        public int TalepEdilenKontenjan { get; set; }
        public int EnstituOgretimElemaniDanismanKontenjanTuruId { get; set; }
        public int IslemDurumTuruId { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// Nullable, so a request can be stored before any staff member is linked to it.
        /// </summary>
        public int? IslemYapanPersonelId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum AkademikDonemTuru { get; set; }
        public virtual AkademikYil AkademikYil { get; set; }
        public virtual BirimDanisman BirimDanisman { get; set; }
        public virtual Enum EnstituOgretimElemaniDanismanKontenjanTuru { get; set; }
        public virtual Enum IslemDurumTuru { get; set; }
        public virtual Personel IslemYapanPersonel { get; set; }
    }
}
