/*
 * Holds one Kampu with a code, a name, an optional place and a required status, and the Bina
 * records that belong to it. The place is split into Ulke, Il and Ilce ids.
 */
using System;
using System.Collections.Generic;

namespace Ubys
{
    public class Kampu
    {
        public Kampu()
        {
            // Starts empty, so a new Kampu can take Bina entries at once.
            Binas = new HashSet<Bina>();
        }

        public int Id { get; set; }
        public string Kod { get; set; }
        public string Ad { get; set; }
        /// <summary>
        /// The three place ids are each nullable on their own, and nothing in this class checks
        /// that IlceId falls under IlId.
        /// </summary>
        public int? UlkeId { get; set; }
        public int? IlId { get; set; }
        public int? IlceId { get; set; }
        /// <summary>
        /// Required, and its navigation KampusDurumTuru is typed Enum.
        /// </summary>
        public int KampusDurumTuruId { get; set; }
        public DateTime KaydetmeTarihi { get; set; }
        /// <summary>
        /// Nullable here, while the same field is a plain int in the other records.
        /// </summary>
        public int? KaydedenKullaniciId { get; set; }
        public string KaydedenKullaniciIp { get; set; }
        public DateTime? GuncellemeTarihi { get; set; }
        public int? GuncelleyenKullaniciId { get; set; }
        public string GuncelleyenKullaniciIp { get; set; }
        public bool Silindimi { get; set; }

        public virtual Il Il { get; set; }
        public virtual Ilce Ilce { get; set; }
        public virtual Enum KampusDurumTuru { get; set; }
        public virtual Ulke Ulke { get; set; }
        public virtual ICollection<Bina> Binas { get; set; }
    }
}
