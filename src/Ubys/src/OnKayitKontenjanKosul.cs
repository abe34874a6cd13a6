/*
 * Holds one OnKayitKontenjanKosul row under an OnKayitKontenjan: a Nitelik text, several quota
 * counts and pairs of threshold and weight fields. All of these numbers are nullable int, so each
 * one can be left unset independently of the others.
 */
using System;

namespace Ubys;

public class OnKayitKontenjanKosul
{
    public int Id { get; set; }

    public int OnKayitKontenjanId { get; set; }

    public string Nitelik { get; set; }

    /// <summary>
    /// Each quota field is separate; nothing here sums them or checks them against Kontenjan.
    /// </summary>
    public int? Kontenjan { get; set; }

    public int? OzelOgrenciKontenjan { get; set; }

    public int? DereceyeGirenKontenjan { get; set; }

    public int? OzelSartliKontenjan { get; set; }

    public int? YabanciUyrukluKontenjan { get; set; }

    public int? TezsizdenTezliyeGecenKontenjan { get; set; }

    public int? AlesPuanTuruId { get; set; }

    /// <summary>
    /// The ...Notu and ...Agirligi fields come in pairs; being int, a weight is stored as a whole
    /// number such as 40, never 0.4, and null stays distinct from 0.
    /// </summary>
    public int? MinumumAlesPuanNotu { get; set; }

    public int? MinumumAlesPuanAgirligi { get; set; }

    public int? MinumumMezuniyetNotu { get; set; }

    public int? MinumumMezuniyetAgirligi { get; set; }

    public int? MinumumDilPuanNotu { get; set; }

    public int? MinumumDilPuanAgirligi { get; set; }

    public int? MinumumBilimSinaviNotu { get; set; }

    public int? MinumumBilimSinaviAgirligi { get; set; }

    public int? YaziliBilimSinaviNotu { get; set; }

    public int? YaziliBilimSinaviNotuAgirligi { get; set; }

    public int? SozluBilimSinaviNotu { get; set; }

    public int? SozluBilimSinaviNotuAgirligi { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Enum AlesPuanTuru { get; set; }

    public virtual OnKayitKontenjan OnKayitKontenjan { get; set; }
}
