/*
 * Holds one member of a KomiteJuri. The member is given by a nullable PersonelId or
 * UniversiteDisiPersonelId, plus text fields for title and institution, and belongs to its
 * committee through EnstituKomiteJuriId.
 */
using System;

namespace Ubys
{
    public class KomiteJuriUye
    {
        public int Id { get; set; }
        /// <summary>
        /// Both person ids are nullable, and nothing in this class makes sure exactly one of them
        /// is set.
        /// </summary>
        public int? PersonelId { get; set; }
        public int? UniversiteDisiPersonelId { get; set; }
        public int KomiteJuriUyeTuruId { get; set; }
        /// <summary>
        /// These are plain strings stored on the member row; they are not read from Personel or
        /// UniversiteDisiPersonel.
        /// </summary>
        public string Unvan { get; set; }
        public string Universite { get; set; }
        public string UstBirim { get; set; }
        public string Birim { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// The foreign key for the EnstituKomiteJuri navigation below, whose type is KomiteJuri. It
        /// is the reverse side of KomiteJuri.KomiteJuriUyes.
        /// </summary>
        public int EnstituKomiteJuriId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual KomiteJuri EnstituKomiteJuri { get; set; }
        public virtual Enum KomiteJuriUyeTuru { get; set; }
        public virtual Personel Personel { get; set; }
        public virtual UniversiteDisiPersonel UniversiteDisiPersonel { get; set; }
    }
}
