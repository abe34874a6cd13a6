/*
 * Holds one Mesaj string tied to a required OgrenciId and PersonelId, each with a reference
 * property, plus a required OgrenciMesajTuruId.
 */
using System;

namespace Ubys;

public class OgrenciMesaj
{
    public int Id { get; set; }

    public int OgrenciId { get; set; }

    public int PersonelId { get; set; }

    public int OgrenciMesajTuruId { get; set; }

    public string Mesaj { get; set; }

    /// <summary>
    /// A bare nullable integer with no reference property, so nothing in this class resolves it to
    /// another row.
    /// </summary>
    public int? MesajCevapId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }

    public virtual Enum OgrenciMesajTuru { get; set; }

    public virtual Personel Personel { get; set; }
}
