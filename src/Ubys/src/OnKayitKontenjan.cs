/*
 * Holds one OnKayitKontenjan header for a Birim in a given AkademikYil and AkademikDonemTuru, with
 * an Ad and an Aciklama. The per-condition numbers sit in the OnKayitKontenjanKosuls collection,
 * whose rows point back through OnKayitKontenjanId.
 */
using System;
using System.Collections.Generic;

namespace Ubys;

public class OnKayitKontenjan
{
    public int Id { get; set; }

    public int BirimId { get; set; }

    public int AkademikYilId { get; set; }

    public int AkademikDonemTuruId { get; set; }

    public string Ad { get; set; }

    public string Aciklama { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    /// <summary>
    /// Typed as Enum, like the other ...TuruId lookups in these records.
    /// </summary>
    public virtual Enum AkademikDonemTuru { get; set; }

    public virtual AkademikYil AkademikYil { get; set; }

    public virtual Birim Birim { get; set; }

    public virtual ICollection<OnKayitKontenjanKosul> OnKayitKontenjanKosuls { get; set; } = new HashSet<OnKayitKontenjanKosul>();
}
