/*
 * Per-student record that stores identity fields itself alongside keys for unit, year, term and
 * status. Only Birim, Ogrenci and OgrenciDiplomaDurumTuru have reference properties; AkademikYilId
 * and AkademikDonemTuruId are bare integers.
 */
using System;

namespace Ubys;

public class OgrenciDiploma
{
    public int Id { get; set; }

    public string DiplomaNumarasi { get; set; }

    public int OgrenciId { get; set; }

    /// <summary>
    /// Stored as long. Ad and Soyad below are likewise plain fields, and nothing in this class ties
    /// them to the values held by the Ogrenci reference.
    /// </summary>
    public long TckimlikNumarasi { get; set; }

    public string Ad { get; set; }

    public string Soyad { get; set; }

    public int BirimId { get; set; }

    public DateTime DuzenlemeTarihi { get; set; }

    public int AkademikYilId { get; set; }

    public int AkademikDonemTuruId { get; set; }

    public Guid IslemGuid { get; set; }

    public int OgrenciDiplomaDurumTuruId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual Birim Birim { get; set; }

    public virtual Ogrenci Ogrenci { get; set; }

    public virtual Enum OgrenciDiplomaDurumTuru { get; set; }
}
