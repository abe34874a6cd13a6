/*
 * Plain data record placing a Ders against a ProgramOgrenmeCiktisi with an int KatkiDuzeyi, per
 * language and academic year, plus audit fields. It also owns a collection of
 * DegerlendirmeSinavProgramCiktisi rows, which the constructor creates empty.
 */
using System;
using System.Collections.Generic;

#nullable disable

namespace Ubys
{
    public partial class DersProgramOgrenmeCiktisiKatkisi
    {
        public DersProgramOgrenmeCiktisiKatkisi()
        {
            // Starting with an empty set means the collection is not null on a fresh instance, so
            // callers can add to it without a check.
            DegerlendirmeSinavProgramCiktisis = new HashSet<DegerlendirmeSinavProgramCiktisi>();
        }

        public int Id { get; set; }
        public int ProgramOgrenmeCiktisiId { get; set; }
        public int DersId { get; set; }
        /// <summary>
        /// KatkiDuzeyi is an unchecked int, so this class enforces no range on it.
        /// </summary>
        public int KatkiDuzeyi { get; set; }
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
        public virtual Der Ders { get; set; }
        public virtual Enum DilTuru { get; set; }
        public virtual ProgramOgrenmeCiktisi ProgramOgrenmeCiktisi { get; set; }
        public virtual ICollection<DegerlendirmeSinavProgramCiktisi> DegerlendirmeSinavProgramCiktisis { get; set; }
    }
}
