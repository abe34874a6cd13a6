/*
 * Links one OgretimPlaniDersSube to a Personel, with an Enum-typed DersProgramiAkademikUnvanTuru
 * beside it. OgretimPlaniDersSubeId is required while PersonelId and the title id are nullable, so
 * a row can be saved with no person attached.
 */
using System;

namespace Ubys;

public class OgretimPlaniDersSubeOgretimElemani
{
    public int Id { get; set; }

    public int OgretimPlaniDersSubeId { get; set; }

    public int? DersProgramiAkademikUnvanTuruId { get; set; }

    public int? PersonelId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Enum DersProgramiAkademikUnvanTuru { get; set; }

    public virtual OgretimPlaniDersSube OgretimPlaniDersSube { get; set; }

    public virtual Personel Personel { get; set; }
}
