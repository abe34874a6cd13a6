/*
 * Holds one ProgramOgrenmeCiktisi entry for a Birim, with an integer Sira and Icerik text in one
 * DilTuru for one AkademikYil. Related DersProgramOgrenmeCiktisiKatkisi and
 * ProgramOgrenmeCiktisiKategori rows hang off it as collections that start empty.
 */
using System;
using System.Collections.Generic;

namespace Ubys;

public class ProgramOgrenmeCiktisi
{
    public int Id { get; set; }

    public int BirimId { get; set; }

    /// <summary>
    /// Sira is a plain int; nothing here keeps it unique or gap-free within a Birim.
    /// </summary>
    public int Sira { get; set; }

    public string Icerik { get; set; }

    public int DilTuruId { get; set; }

    public int AkademikYilId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual AkademikYil AkademikYil { get; set; }

    public virtual Birim Birim { get; set; }

    public virtual ICollection<DersProgramOgrenmeCiktisiKatkisi> DersProgramOgrenmeCiktisiKatkisis { get; set; } = new HashSet<DersProgramOgrenmeCiktisiKatkisi>();

    public virtual Enum DilTuru { get; set; }

    public virtual ICollection<ProgramOgrenmeCiktisiKategori> ProgramOgrenmeCiktisiKategoris { get; set; } = new HashSet<ProgramOgrenmeCiktisiKategori>();
}
