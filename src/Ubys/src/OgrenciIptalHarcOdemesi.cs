/*
 * Per-student, per-term record with a decimal Miktar, an IslemTarihi and a required
 * HarcIptalTuruId. It is optionally linked through OgrenciHarcOdemesiId to an OgrenciHarcOdemesi,
 * whose OgrenciIptalHarcOdemesis collection holds this type.
 */
using System;

namespace Ubys;

public class OgrenciIptalHarcOdemesi
{
    public int Id { get; set; }

    public int OgrenciId { get; set; }

    public int AkademikYilId { get; set; }

    public int AkademikDonemTuruId { get; set; }

    public decimal Miktar { get; set; }

    public DateTime IslemTarihi { get; set; }

    public string Aciklama { get; set; }

    public int HarcIptalTuruId { get; set; }

    /// <summary>
    /// Nullable, so a row need not point to any OgrenciHarcOdemesi; its Miktar is stored here and
    /// not derived from that record.
    /// </summary>
    public int? OgrenciHarcOdemesiId { get; set; }

    public string GunlukGroupId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Enum AkademikDonemTuru { get; set; }

    public virtual AkademikYil AkademikYil { get; set; }

    public virtual Enum HarcIptalTuru { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }

    public virtual OgrenciHarcOdemesi OgrenciHarcOdemesi { get; set; }
}
