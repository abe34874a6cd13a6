/*
 * Links one student to one OgretimPlaniDersProgrami for an academic year and term. Every key is
 * non-nullable and is paired with a virtual reference property, and the class carries only data.
 */
using System;

namespace Ubys;

public class OgrenciDevamListesi
{
    public int Id { get; set; }

    public int OgretimPlaniDersProgramiId { get; set; }

    public int OgrenciId { get; set; }

    public int AkademikYilId { get; set; }

    public int AkademikDonemTuruId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    /// <summary>
    /// Typed Enum rather than ServisEnum, and its key AkademikDonemTuruId is required, so a row
    /// always names a term.
    /// </summary>
    public virtual Enum AkademikDonemTuru { get; set; }

    public virtual AkademikYil AkademikYil { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }

    public virtual OgretimPlaniDersProgrami OgretimPlaniDersProgrami { get; set; }
}
