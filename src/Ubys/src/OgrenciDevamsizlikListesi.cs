/*
 * Per-student record tied to a course section through one of two nullable keys. It has a required
 * term key and an optional year key, each backed by a virtual reference property.
 */
using System;

namespace Ubys;

public class OgrenciDevamsizlikListesi
{
    public int Id { get; set; }

    public int? OgretimPlaniDisiDersSubeId { get; set; }

    public int? OgretimPlaniDersSubeId { get; set; }

    public int OgrenciId { get; set; }

    public int? AkademikYilId { get; set; }

    public int AkademikDonemTuruId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Enum AkademikDonemTuru { get; set; }

    public virtual AkademikYil AkademikYil { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }

    public virtual OgretimPlaniDersSube OgretimPlaniDersSube { get; set; }

    /// <summary>
    /// Both section references are typed OgretimPlaniDersSube; this one is bound to
    /// OgretimPlaniDisiDersSubeId and the one above to OgretimPlaniDersSubeId.
    /// </summary>
    public virtual OgretimPlaniDersSube OgretimPlaniDisiDersSube { get; set; }
}
