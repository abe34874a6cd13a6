/*
 * Holds one student's application for a MazeretSinav. It has a required exam and student, optional
 * decision data, and three required Enum-backed ids for the process state, the reason and the
 * application state.
 */
using System;

namespace Ubys
{
    public class MazeretSinavBasvurusu
    {
        public int Id { get; set; }
        /// <summary>
        /// The foreign key for the MazeretSinav navigation; the exam lists this row in
        /// MazeretSinavBasvurusus.
        /// </summary>
        public int MazeretSinavId { get; set; }
        public int OgrenciId { get; set; }
        /// <summary>
        /// The decision number and YkkararTarihi are both optional and separate, so one can be set
        /// without the other.
        /// </summary>
        public string YkkararSayisiNumarasi { get; set; }
        public DateTime? YkkararTarihi { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// The three required ids below each pair with an Enum navigation, so every application
        /// must name a process state, a reason and an application state.
        /// </summary>
        public int IslemDurumTuruId { get; set; }
        public int MazeretNedeniTuruId { get; set; }
        public int MazeretSinavBasvurusuDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        public int KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Enum IslemDurumTuru { get; set; }
        public virtual Enum MazeretNedeniTuru { get; set; }
        public virtual MazeretSinav MazeretSinav { get; set; }
        public virtual Enum MazeretSinavBasvurusuDurumTuru { get; set; }
        public virtual Ogrenci Ogrenci { get; set; }
    }
}
