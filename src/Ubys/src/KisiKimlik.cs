/*
 * Holds the identity card and register data for a Kisi, linked only by the required KisiId. This
 * class has no navigation properties, so related rows are reached through their ids alone.
 */
using System;

namespace Ubys
{
    public class KisiKimlik
    {
        public int Id { get; set; }
        public int KisiId { get; set; }
        /// <summary>
        /// NufusSeri, NufusNo and NufusSeriNo are three separate strings; nothing here builds one
        /// from the others.
        /// </summary>
        public string NufusSeri { get; set; }
        public string NufusNo { get; set; }
        public string NufusSeriNo { get; set; }
        /// <summary>
        /// These place ids are nullable and have no navigation here, so a query must join on them
        /// itself.
        /// </summary>
        public int? KayitliOlduguUlkeId { get; set; }
        public int? KayitliOlduguIlId { get; set; }
        public int? KayitliOlduguIlceId { get; set; }
        public string MahalleKoy { get; set; }
        public string CiltNumarasi { get; set; }
        public string AileSiraNumarasi { get; set; }
        public string SiraNumarasi { get; set; }
        public string VerildigiYer { get; set; }
        /// <summary>
        /// Nullable, and it has no Enum navigation, unlike the Enum-backed ids in Kisi.
        /// </summary>
        public int? VerilisNedeniId { get; set; }
        public DateTime? VerilisTarihi { get; set; }
        public string VerenMakam { get; set; }
        public string KayitNumarasi { get; set; }
        public DateTime? OlumTarihi { get; set; }
        /// <summary>
        /// A nullable bool, so "not known" is kept apart from false.
        /// </summary>
        public bool? MaviKartVarmi { get; set; }
        public DateTime? VatandasligaGecisTarihi { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }
    }
}
