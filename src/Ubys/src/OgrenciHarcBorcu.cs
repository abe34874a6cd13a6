/*
 * Per-student, per-term record with a required decimal Miktar and a SonOdemeTarihi. It is the
 * parent that four dependent collections hang from, and OgrenciHarcOdemesi and
 * OgrenciIptalHarcBorcu point back to it through their nullable OgrenciHarcBorcuId.
 */
using System;
using System.Collections.Generic;

namespace Ubys;

public class OgrenciHarcBorcu
{
    public int Id { get; set; }

    public int OgrenciId { get; set; }

    public int AkademikYilId { get; set; }

    public int AkademikDonemTuruId { get; set; }

    public int? HarcBorcuTuruId { get; set; }

    public decimal Miktar { get; set; }

    public DateTime SonOdemeTarihi { get; set; }

    public string Aciklama { get; set; }

    /// <summary>
    /// Nullable bool, so callers must handle null apart from false.
    /// </summary>
    public bool? AktarimDurumu { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Enum AkademikDonemTuru { get; set; }

    public virtual AkademikYil AkademikYil { get; set; }

    /// <summary>
    /// Each collection starts as an empty HashSet, so it is not null after construction unless a
    /// caller assigns null; membership follows the element type's equality.
    /// </summary>
    public virtual ICollection<BankaHarcBorcu> BankaHarcBorcus { get; set; } = new HashSet<BankaHarcBorcu>();

    public virtual Enum HarcBorcuTuru { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }

    public virtual ICollection<OgrenciBakiye> OgrenciBakiyes { get; set; } = new HashSet<OgrenciBakiye>();

    public virtual ICollection<OgrenciHarcOdemesi> OgrenciHarcOdemesis { get; set; } = new HashSet<OgrenciHarcOdemesi>();

    public virtual ICollection<OgrenciIptalHarcBorcu> OgrenciIptalHarcBorcus { get; set; } = new HashSet<OgrenciIptalHarcBorcu>();
}
