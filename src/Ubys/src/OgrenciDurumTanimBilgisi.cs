/*
 * Assigns one DurumTanimTuru to a student over an optional date range. Both the student and the
 * type key are required, and each has a virtual reference property.
 */
using System;

namespace Ubys;

public class OgrenciDurumTanimBilgisi
{
    public int Id { get; set; }

    public int OgrenciId { get; set; }

    public int DurumTanimTuruId { get; set; }

    /// <summary>
    /// Either bound may be null, and nothing here requires BaslamaTarihi to precede BitisTarihi.
    /// </summary>
    public DateTime? BaslamaTarihi { get; set; }

    public DateTime? BitisTarihi { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Enum DurumTanimTuru { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }
}
