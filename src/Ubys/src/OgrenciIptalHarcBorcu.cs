/*
 * Mirrors the year, term, HarcBorcuTuruId, Miktar and Aciklama fields of OgrenciHarcBorcu. It is
 * dated by IslemTarihi instead of a due date and can be linked to an OgrenciHarcBorcu.
 */
using System;

namespace Ubys;

public class OgrenciIptalHarcBorcu
{
    public int Id { get; set; }

    public int OgrenciId { get; set; }

    public int AkademikYilId { get; set; }

    public int AkademikDonemTuruId { get; set; }

    public int? HarcBorcuTuruId { get; set; }

    public decimal Miktar { get; set; }

    public DateTime IslemTarihi { get; set; }

    public string Aciklama { get; set; }

    /// <summary>
    /// Nullable, so a row can carry no OgrenciHarcBorcu at all; Miktar here is a separate value,
    /// not read from the linked record.
    /// </summary>
    public int? OgrenciHarcBorcuId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Enum AkademikDonemTuru { get; set; }

    public virtual AkademikYil AkademikYil { get; set; }

    public virtual Enum HarcBorcuTuru { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }

    public virtual OgrenciHarcBorcu OgrenciHarcBorcu { get; set; }
}
