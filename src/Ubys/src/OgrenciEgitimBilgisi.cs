/*
 * Per-student record laid out as three parallel column groups (Lise, Lisans, YuksekLisans), each
 * with a graduation year and an average. All of these fields are optional.
 */
using System;

namespace Ubys;

public class OgrenciEgitimBilgisi
{
    public int Id { get; set; }

    public int OgrenciId { get; set; }

    /// <summary>
    /// LiseIlId is the only key here with a reference property (LiseIl). LisansUniversiteId,
    /// YuksekLisansUniversiteId and even OgrenciId are bare integers with no navigation in this
    /// class.
    /// </summary>
    public int? LiseIlId { get; set; }

    public string LiseAd { get; set; }

    public int? LiseMezuniyetYil { get; set; }

    /// <summary>
    /// The averages are decimal? with no scale or range checked here.
    /// </summary>
    public decimal? LiseMezuniyetOrtalamasi { get; set; }

    public int? LisansUniversiteId { get; set; }

    public string LisansFakulte { get; set; }

    public string LisansBolum { get; set; }

    public string LisansProgram { get; set; }

    public int? LisansMezuniyetYil { get; set; }

    public decimal? LisansMezuniyetOrtalamasi { get; set; }

    public int? YuksekLisansUniversiteId { get; set; }

    public string YuksekLisansEnstitu { get; set; }

    public string YuksekLisansAnaBilimDali { get; set; }

    public string YuksekLisansBilimDali { get; set; }

    public int? YuksekLisansMezuniyetYil { get; set; }

    public decimal? YuksekLisansMezuniyetOrtalamasi { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Il LiseIl { get; set; }
}
