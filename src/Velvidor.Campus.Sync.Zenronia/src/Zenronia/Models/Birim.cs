namespace Velvidor.Campus.Zenronia.Models;

/// <summary>A unit row of the Zenronia "Birimler" list: id, name, parent, unit type and whether it is active.</summary>
public class Birim
{
    public int ID { get; set; }
    public string BirimAdi { get; set; }
    public int? UstBirimID { get; set; }
    public int? EnumBirimTuru { get; set; }
    public bool Aktif { get; set; }
}

/// <summary>A row of the Zenronia "Birimler" table as "Zenronia/Birimler2" returns it (the columns ZenroniaDb maps).</summary>
public class Birimler : Birim
{
    public int? FKOncekiVersiyonID { get; set; }
    public int? AnaBilimDaliKod { get; set; }
    public string EgitimEsasi { get; set; }
    public int? EnumAktiflikStatusu { get; set; }
    public DateTime? TarihKayit { get; set; }
}
