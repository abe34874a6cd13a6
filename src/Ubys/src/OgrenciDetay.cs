/*
 * Per-student detail record keyed by OgrenciId. Most fields are nullable integer ids, five of them
 * paired with ServisEnum-typed reference properties, plus one Ogrenci reference. The class has no
 * behavior beyond property get and set.
 */
using System;

namespace Ubys;

public class OgrenciDetay
{
    public int Id { get; set; }

    public int OgrenciId { get; set; }

    public int? GirisYil { get; set; }

    public int? GirisPuanTuruId { get; set; }

    public int? EngelTuruId { get; set; }

    /// <summary>
    /// Declared as short? here, while OgrenciEngelBilgisi stores EngelOrani as decimal?, so moving
    /// a value from there to here needs an explicit, possibly narrowing conversion.
    /// </summary>
    public short? EngelOrani { get; set; }

    public int? GaziSehitYakiniTuruId { get; set; }

    public int? AskerlikDurumTuruId { get; set; }

    public int? HazirlikDurumuTuruId { get; set; }

    public string HazirlikSinifiDonemSayisi { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual ServisEnum AskerlikDurumTuru { get; set; }

    public virtual ServisEnum EngelTuru { get; set; }

    public virtual ServisEnum GaziSehitYakiniTuru { get; set; }

    public virtual ServisEnum GirisPuanTuru { get; set; }

    public virtual ServisEnum HazirlikDurumuTuru { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }
}
