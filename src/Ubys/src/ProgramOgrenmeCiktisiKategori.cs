/*
 * Tags one ProgramOgrenmeCiktisi with one Enum-typed ProgramOgrenmeCiktisiKategoriTuru. Because
 * the parent holds a collection of these, a ProgramOgrenmeCiktisi can carry several such rows,
 * each with its own audit columns.
 */
using System;

namespace Ubys;

public class ProgramOgrenmeCiktisiKategori
{
    public int Id { get; set; }

    public int ProgramOgrenmeCiktisiId { get; set; }

    public int ProgramOgrenmeCiktisiKategoriTuruId { get; set; }

    public DateTime KaydetmeTarihi { get; set; }

    public int KaydedenKullaniciId { get; set; }

    public string KaydedenKullaniciIp { get; set; }

    public DateTime? GuncellemeTarihi { get; set; }

    public int? GuncelleyenKullaniciId { get; set; }

    public string GuncelleyenKullaniciIp { get; set; }

    public bool Silindimi { get; set; }

    public virtual ProgramOgrenmeCiktisi ProgramOgrenmeCiktisi { get; set; }

    public virtual Enum ProgramOgrenmeCiktisiKategoriTuru { get; set; }
}
