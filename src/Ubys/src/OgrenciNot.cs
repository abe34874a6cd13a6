/*
 * Per-student record with two nullable decimal scores (BasariNotu, BagilBasariNotu), several type
 * and status keys, and optional Yk fields. Only some keys have reference properties, and neither
 * OgrenciId nor AkademikYilId has one.
 */
using System;

namespace Ubys;

public class OgrenciNot
{
    public int Id { get; set; }

    public int OgrenciId { get; set; }

    /// <summary>
    /// Of the two section keys, only OgretimPlaniDersSubeId has a reference property here.
    /// </summary>
    public int? OgretimPlaniDisiDersSubeId { get; set; }

    public int? OgretimPlaniDersSubeId { get; set; }

    public int? OgrenciOgretimPlanId { get; set; }

    public decimal? BasariNotu { get; set; }

    public decimal? BagilBasariNotu { get; set; }

    /// <summary>
    /// BasariHarfNotuTuruId, KesinlesenBasariHarfNotuTuruId and MazeretBasariHarfNotuTuruId are
    /// three independent nullable keys with no reference properties, and nothing here picks one
    /// over another.
    /// </summary>
    public int? BasariHarfNotuTuruId { get; set; }

    public int? KesinlesenBasariHarfNotuTuruId { get; set; }

    public int? MazeretBasariHarfNotuTuruId { get; set; }

    public int? NotBasariDurumTuruId { get; set; }

    public int? SinavTuruId { get; set; }

    public string EbysBarkodNumarasi { get; set; }

    public string YkkararSayisiNumarasi { get; set; }

    public DateTime? YkkararTarihi { get; set; }

    public int? AkademikYilId { get; set; }

    public int? AkademikDonemTuruId { get; set; }

    /// <summary>
    /// The three status keys from here on are required. OgrenciNotDurumTuruId and
    /// NotDokumuGosterimDurumTuruId have Enum references, while OgrenciNotGirisDurumTuruId has
    /// none.
    /// </summary>
    public int OgrenciNotGirisDurumTuruId { get; set; }

    public int OgrenciNotDurumTuruId { get; set; }

    public int NotDokumuGosterimDurumTuruId { get; set; }

    public int? ZenroniaOgrenciNotId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Enum NotBasariDurumTuru { get; set; }

    public virtual Enum NotDokumuGosterimDurumTuru { get; set; }

    public virtual Enum OgrenciNotDurumTuru { get; set; }

    public virtual OgrenciOgretimPlani OgrenciOgretimPlan { get; set; }

    public virtual OgretimPlaniDersSube OgretimPlaniDersSube { get; set; }

    public virtual Enum SinavTuru { get; set; }
}
