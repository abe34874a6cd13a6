/*
 * Binds a student to one HarcMuafiyet for a period. It has a required start date, an optional end
 * date and a MuafiyetNumarasi string, and both keys are required with reference properties.
 */
using System;

namespace Ubys;

public class OgrenciHarcMuafiyet
{
    public int Id { get; set; }

    public int OgrenciId { get; set; }

    public int HarcMuafiyetId { get; set; }

    public string MuafiyetNumarasi { get; set; }

    public DateTime BaslamaTarihi { get; set; }

    /// <summary>
    /// May be null, and this class does not require it to follow BaslamaTarihi.
    /// </summary>
    public DateTime? BitisTarihi { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual HarcMuafiyet HarcMuafiyet { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }
}
