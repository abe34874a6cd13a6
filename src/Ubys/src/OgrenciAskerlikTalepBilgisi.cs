/*
 * OgrenciAskerlikTalepBilgisi is a data row tied to one Ogrenci. It holds optional integer request
 * values, signer details, result strings and two required keys, each paired with an Enum
 * navigation.
 */
using System;

namespace Ubys;

public class OgrenciAskerlikTalepBilgisi
{
	public int Id { get; set; }

	public int OgrenciId { get; set; }

	public int? TeklifNedeniNo { get; set; }

	public int? AzamiSureArtUnsur { get; set; }

	public int? IlaveSure { get; set; }

	/// <summary>
	/// This is stored as long?, so values above the int limit of 2,147,483,647 fit. A leading zero
	/// in the source digits is not kept.
	/// </summary>
	public long? ImzalayanTcNo { get; set; }

	public string ImzalayanAdSoyad { get; set; }

	public string TalepKayitUid { get; set; }

	/// <summary>
	/// These result strings are free text with no length or format check. They are null until
	/// assigned.
	/// </summary>
	public string IslemSonucu { get; set; }

	public string Aciklama { get; set; }

	public string IslemSonucKodu { get; set; }

	public int AskerlikErtelemeIslemTuruId { get; set; }

	public int IslemTuruId { get; set; }

	public DateTime KaydetmeTarihi { get; set; }

	public int KaydedenKullaniciId { get; set; }

	public string KaydedenKullaniciIp { get; set; }

	public DateTime? GuncellemeTarihi { get; set; }

	public int? GuncelleyenKullaniciId { get; set; }

	public string GuncelleyenKullaniciIp { get; set; }

	public bool Silindimi { get; set; }

	public virtual Enum AskerlikErtelemeIslemTuru { get; set; }

	public virtual Enum IslemTuru { get; set; }

	public virtual Ogrenci Ogrenci { get; set; }
}
