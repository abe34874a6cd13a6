/*
 * Per-student record with a required EngelTuruId and IslemTuruId, an optional ratio and report end
 * date, and a document link plus a note as strings.
 */
using System;

namespace Ubys;

public class OgrenciEngelBilgisi
{
    public int Id { get; set; }

    public int OgrenciId { get; set; }

    public int EngelTuruId { get; set; }

    /// <summary>
    /// Decimal here, whereas OgrenciDetay.EngelOrani is short, so fractional values fit only in
    /// this class.
    /// </summary>
    public decimal? EngelOrani { get; set; }

    public DateTime? RaporBitisTarihi { get; set; }

    public string BelgeUrl { get; set; }

    public string Aciklama { get; set; }

    public int IslemTuruId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual ServisEnum EngelTuru { get; set; }

    public virtual Enum IslemTuru { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }
}
