/*
 * OgrenciDanismanTercih is a data row linking one Ogrenci to an optional Personel. It has a rank,
 * a year and term pair, and a status key with an Enum navigation.
 */
using System;

namespace Ubys;

public class OgrenciDanismanTercih
{
	public int Id { get; set; }

	public int OgrenciId { get; set; }

	public int? PersonelId { get; set; }

	/// <summary>
	/// The rank is nullable, and nothing here keeps it unique per Ogrenci and term. Two rows can
	/// both hold Sira 1.
	/// </summary>
	public int? Sira { get; set; }

	public int AkademikYilId { get; set; }

	public int AkademikDonemTuruId { get; set; }

	public int OgrenciDanismanlikDurumTuruId { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	public string KaydedenKullaniciIp { get; set; }

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string GuncelleyenKullaniciIp { get; set; }

	public bool Silindimi { get; set; }

	public virtual Enum AkademikDonemTuru { get; set; }

	public virtual AkademikYil AkademikYil { get; set; }

	public virtual Ogrenci Ogrenci { get; set; }

	public virtual Enum OgrenciDanismanlikDurumTuru { get; set; }

	/// <summary>
	/// This is declared non-nullable, yet PersonelId is nullable. When no key is set, it reads as
	/// null.
	/// </summary>
	public virtual Personel Personel { get; set; }
}
