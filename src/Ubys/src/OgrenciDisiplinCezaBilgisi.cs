/*
 * Per-student record whose OgrenciId is nullable, so a row need not reference any student.
 * CezaTuruId and IslemTuruId are required and are backed by ServisEnum and Enum references
 * respectively.
 */
using System;

namespace Ubys;

public class OgrenciDisiplinCezaBilgisi
{
    public int Id { get; set; }

    public int? OgrenciId { get; set; }

    /// <summary>
    /// The Yk fields are all optional strings or dates, with no format checked here.
    /// </summary>
    public string YkkararSayisiNumarasi { get; set; }

    public DateTime? YkkararTarihi { get; set; }

    public string Ykkarari { get; set; }

    public string YkkarariYonetmelik { get; set; }

    public int? AkademikYilId { get; set; }

    public int? AkademikDonemTuruId { get; set; }

    /// <summary>
    /// The three penalty dates are independent nullable values; this class does not check that
    /// CezaBaslamaTarihi precedes CezaBitisTarihi or that any of them is set.
    /// </summary>
    public DateTime? CezaBaslamaTarihi { get; set; }

    public DateTime? CezaBitisTarihi { get; set; }

    public DateTime? CezaTarihi { get; set; }

    public int CezaTuruId { get; set; }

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

    public virtual ServisEnum CezaTuru { get; set; }

    public virtual Enum IslemTuru { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }
}
