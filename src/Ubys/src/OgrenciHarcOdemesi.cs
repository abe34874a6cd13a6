/*
 * Per-student record carrying a decimal Miktar and a separate decimal Faiz, dated by IslemTarihi.
 * It can point to an OgrenciHarcBorcu and to a BankaHarcOdemesi through nullable keys, and it is
 * the parent of OgrenciIptalHarcOdemesi rows through its collection.
 */
using System;
using System.Collections.Generic;

namespace Ubys;

public class OgrenciHarcOdemesi
{
    public int Id { get; set; }

    public int OgrenciId { get; set; }

    public int AkademikYilId { get; set; }

    public int AkademikDonemTuruId { get; set; }

    /// <summary>
    /// A second year and term pair, separate from AkademikYilId and AkademikDonemTuruId above. Each
    /// has its own reference property (AitOlduguAkademikYil, AitOlduguAkademikDonemTuru), so the
    /// two pairs may hold different values.
    /// </summary>
    public int AitOlduguAkademikYilId { get; set; }

    public int AitOlduguAkademikDonemTuruId { get; set; }

    public decimal Miktar { get; set; }

    /// <summary>
    /// Kept apart from Miktar; nothing in this class adds the two.
    /// </summary>
    public decimal Faiz { get; set; }

    public DateTime IslemTarihi { get; set; }

    public string Aciklama { get; set; }

    public bool? AktarimDurumu { get; set; }

    public int? OgrenciHarcBorcuId { get; set; }

    /// <summary>
    /// The navigation for this key is ZenroniaBankaHarcOdemesi.
    /// </summary>
    public int? ZenroniaBankaHarcOdemesiId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Enum AitOlduguAkademikDonemTuru { get; set; }

    public virtual AkademikYil AitOlduguAkademikYil { get; set; }

    public virtual Enum AkademikDonemTuru { get; set; }

    public virtual AkademikYil AkademikYil { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }

    public virtual OgrenciHarcBorcu OgrenciHarcBorcu { get; set; }

    public virtual BankaHarcOdemesi ZenroniaBankaHarcOdemesi { get; set; }

    public virtual ICollection<OgrenciIptalHarcOdemesi> OgrenciIptalHarcOdemesis { get; set; } = new HashSet<OgrenciIptalHarcOdemesi>();
}
