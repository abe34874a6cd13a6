/*
 * Per-student record in which every key except IslemTuruId is nullable, including OgrenciId
 * itself. Four of the type keys have ServisEnum references, and the term and IslemTuru have Enum
 * references.
 */
using System;

namespace Ubys;

public class OgrenciHazirlikBilgisi
{
    public int Id { get; set; }

    public int? OgrenciId { get; set; }

    public int? YoksisHazirlikTuruId { get; set; }

    /// <summary>
    /// Lacks the Id suffix the other keys use; its reference property is OgrenimDiliTuruNavigation,
    /// not OgrenimDiliTuru.
    /// </summary>
    public int? OgrenimDiliTuru { get; set; }

    public int? AkademikYilId { get; set; }

    public int? AkademikDonemTuruId { get; set; }

    public int? BasarmaDurumuTuruId { get; set; }

    public DateTime? BitirmeTarihi { get; set; }

    public int? MuafiyetDurumuTuruId { get; set; }

    public string MuafiyetNedeni { get; set; }

    public DateTime? MuafiyetTarihi { get; set; }

    /// <summary>
    /// BirimId has no reference property in this class, unlike OgrenciDiploma.BirimId.
    /// </summary>
    public int? BirimId { get; set; }

    /// <summary>
    /// TalepKayitUid and IslemSonucu are plain strings, declared the same way in
    /// OgrenciDisiplinCezaBilgisi and OgrenciKayitDondurmaBilgisi.
    /// </summary>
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

    public virtual ServisEnum BasarmaDurumuTuru { get; set; }

    public virtual Enum IslemTuru { get; set; }

    public virtual ServisEnum MuafiyetDurumuTuru { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }

    public virtual ServisEnum OgrenimDiliTuruNavigation { get; set; }

    public virtual ServisEnum YoksisHazirlikTuru { get; set; }
}
