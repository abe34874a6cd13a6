/*
 * Per-student record shaped like OgrenciDisiplinCezaBilgisi, with an optional OgrenciId, Yk
 * decision fields, year and term, TalepKayitUid and IslemSonucu. IslemTuruId is the only required
 * key.
 */
using System;

namespace Ubys;

public class OgrenciKayitDondurmaBilgisi
{
    public int Id { get; set; }

    public int? OgrenciId { get; set; }

    public string YkkararSayisiNumarasi { get; set; }

    public DateTime? YkkararTarihi { get; set; }

    public string Ykkarari { get; set; }

    public int? AkademikYilId { get; set; }

    public int? AkademikDonemTuruId { get; set; }

    /// <summary>
    /// An optional integer with no unit or range checked here; it neither derives from nor updates
    /// any date in this class.
    /// </summary>
    public int? IzinSuresi { get; set; }

    public string TalepKayitUid { get; set; }

    public string IslemSonucu { get; set; }

    public int IslemTuruId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Enum AkademikDonemTuru { get; set; }

    public virtual AkademikYil AkademikYil { get; set; }

    public virtual Enum IslemTuru { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }
}
