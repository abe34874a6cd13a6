/*
 * Declares the partial halves of lookup entities that other entities reference. Enum carries the
 * inverse navigation collections for Der, DersBilgisi, DersAktsIsYuku and DersDokuman.
 * DokumanUzantiTuru has its key and two inverse collections, and the rest hold only an int Id key.
 * Each collection starts as an empty HashSet, so code can add to it without a null check. Being
 * virtual lets lazy-loading proxies override the collections.
 */
using System.Collections.Generic;

namespace Ubys
{
    // Tables that TelviviaDb maps and other entities point at, written from their callers: the key and the inverse collections the callers name.
    public partial class Enum
    {
        public virtual ICollection<DersAktsIsYuku> DersAktsIsYukuDilTurus { get; set; } = new HashSet<DersAktsIsYuku>();
        public virtual ICollection<DersBilgisi> DersBilgisiDurumTurus { get; set; } = new HashSet<DersBilgisi>();
        /// <summary>
        /// Five separate collections point to Der, one for each relationship the callers name, so
        /// each must stay distinct for its foreign key.
        /// </summary>
        public virtual ICollection<Der> DerDerDurumTurus { get; set; } = new HashSet<Der>();
        public virtual ICollection<Der> DerDerKrediTurus { get; set; } = new HashSet<Der>();
        public virtual ICollection<Der> DerDerTanimTurus { get; set; } = new HashSet<Der>();
        public virtual ICollection<Der> DerDerTemelTanimTurus { get; set; } = new HashSet<Der>();
        public virtual ICollection<Der> DerDerTurus { get; set; } = new HashSet<Der>();
        public virtual ICollection<DersDokuman> DersDokumenDersDokumanTurus { get; set; } = new HashSet<DersDokuman>();
        public virtual ICollection<DersDokuman> DersDokumenDilTurus { get; set; } = new HashSet<DersDokuman>();
    }

    public partial class DokumanUzantiTuru
    {
        /// <summary>
        /// Id is the key by EF's convention for a property named Id.
        /// </summary>
        public int Id { get; set; }
        public virtual ICollection<DersDokuman> DersDokumen { get; set; } = new HashSet<DersDokuman>();
        public virtual ICollection<DegerlendirmeOdevProje> DegerlendirmeOdevProjes { get; set; } = new HashSet<DegerlendirmeOdevProje>();
    }

    public partial class DonemlikHarcMiktari { public int Id { get; set; } }
    public partial class ServisEnum { public int Id { get; set; } }
    public partial class ServisEnumTuru { public int Id { get; set; } }
    public partial class ServisLog { public int Id { get; set; } }
    public partial class ServisTuru { public int Id { get; set; } }
    public partial class TakvimOlay { public int Id { get; set; } }
    public partial class TasarimListesi { public int Id { get; set; } }
    public partial class TekDersSinav { public int Id { get; set; } }
    public partial class TekDersSinavBasvurusu { public int Id { get; set; } }
    public partial class Ulke { public int Id { get; set; } }
    public partial class Ulke1 { public int Id { get; set; } }
    public partial class UniversiteDisiPersonel { public int Id { get; set; } }
    public partial class Uygulama { public int Id { get; set; } }
    public partial class YariYilBilgisiOlay { public int Id { get; set; } }
    public partial class YazOkuluDer { public int Id { get; set; } }
    public partial class YazOkuluHarcMiktari { public int Id { get; set; } }
    public partial class YazarListesi { public int Id { get; set; } }
    public partial class YerlestirmeVeri { public int Id { get; set; } }
    public partial class YoksisBirim { public int Id { get; set; } }
    public partial class YosHarcMiktari { public int Id { get; set; } }
}
