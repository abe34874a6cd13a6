using System;
using System.Collections.Generic;

namespace Ubys
{
    /// <summary>
    /// BasvuruOlcut: Bologlular ve lisansüstü basvurular için baslovrun kosullarının belirlendigi ve ilk çekime yaplıp ilk basvuru olceginin belirlendigi yer
    /// </summary>
    public class BasvuruOlcut
    {
        /// <summary>
        /// A criterion is shared by many education records and quotas, so both sides start as empty
        /// sets and no null check is needed when counting how many rows use a criterion.
        /// </summary>
        public BasvuruOlcut()
        {
            // Education records whose BasvuruOlcutId points to this criterion; deleting the
            // criterion while rows remain here would leave those records pointing at a missing
            // criterion.
            BasvuruKimlikEgitims = new HashSet<BasvuruKimlikEgitim>();
            // Quotas are grouped by criterion through BasvuruKontenjan.BasvuruOlcutId, which is
            // nullable, so a quota without a criterion will not appear in this set.
            BasvuruKontenjans = new HashSet<BasvuruKontenjan>();
        }

        /// <summary>
        /// BasvuruOlcut
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int BasvuruTuruId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int BasvuruOlcutTuruId { get; set; }
        /// <summary>
        /// Birim.
        /// </summary>
        public int? BirimId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int? BasvuruPuanTuruId { get; set; }
        /// <summary>
        /// AkademikYil.
        /// </summary>
        public int AkademikYilId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int AkademikDonemTuruId { get; set; }
        /// <summary>
        /// Ad
        /// </summary>
        public string Ad { get; set; }
        /// <summary>
        /// Minimum
        /// </summary>
        public int? Minimum { get; set; }
        /// <summary>
        /// MinimumLisans
        /// </summary>
        public int? MinimumLisans { get; set; }
        /// <summary>
        /// MinPuan
        /// </summary>
        public int? MinPuan { get; set; }
        /// <summary>
        /// MakPuan
        /// </summary>
        public int? MakPuan { get; set; }
        /// <summary>
        /// EtkiOrani
        /// </summary>
        public int? EtkiOrani { get; set; }
        /// <summary>
        /// TersOlcek
        /// </summary>
        public int? TersOlcek { get; set; }
        /// <summary>
        /// DuzeltmeCarpan
        /// </summary>
        public int? DuzeltmeCarpan { get; set; }
        /// <summary>
        /// SabitDeger
        /// </summary>
        public int? SabitDeger { get; set; }
        /// <summary>
        /// Kontenjan
        /// </summary>
        public int? Kontenjan { get; set; }
        /// <summary>
        /// ZorunluOlmaDurumu
        /// </summary>
        public bool ZorunluOlmaDurumu { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int BasvuruOlcutDurumTuruId { get; set; }

        /// <summary>
        /// Kaydın eklendiği tarihtir
        /// </summary>
        public DateTime KaydetmeTarihi { get; set; }
        /// <summary>
        /// Serviceuser.
        /// </summary>
        public int KaydedenKullaniciId { get; set; }
        /// <summary>
        /// Kaydın eklenildiği ip adresidir
        /// </summary>
        public string KaydedenKullaniciIp { get; set; }
        /// <summary>
        /// Kaydın güncellendiği tarihtir
        /// </summary>
        public DateTime? GuncellemeTarihi { get; set; }
        /// <summary>
        /// Serviceuser.
        /// </summary>
        public int? GuncelleyenKullaniciId { get; set; }
        /// <summary>
        /// Kaydın güncellendiği ip adresidir
        /// </summary>
        public string GuncelleyenKullaniciIp { get; set; }
        /// <summary>
        /// Kaydın silinip silinmediğini belirten ibire bilgisi tutar.
        /// </summary>
        public bool Silindimi { get; set; }

        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum AkademikDonemTuru { get; set; }
        /// <summary>
        /// AkademikYil.
        /// </summary>
        public virtual AkademikYil AkademikYil { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum BasvuruOlcutDurumTuru { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum BasvuruOlcutTuru { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum BasvuruPuanTuru { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum BasvuruTuru { get; set; }
        /// <summary>
        /// Birim.
        /// </summary>
        public virtual Birim Birim { get; set; }
        /// <summary>
        /// BasvuruKimlikEgitim
        /// </summary>
        public virtual ICollection<BasvuruKimlikEgitim> BasvuruKimlikEgitims { get; set; }
        /// <summary>
        /// BasvuruKontenjan.
        /// </summary>
        public virtual ICollection<BasvuruKontenjan> BasvuruKontenjans { get; set; }
    }
}
