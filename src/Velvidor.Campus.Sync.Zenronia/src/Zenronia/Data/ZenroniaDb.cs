/*
 * Maps thirteen entity sets onto SQL Server tables through Entity Framework Core. OnModelCreating
 * adds what the entity classes alone cannot express: store-side column defaults, varchar and
 * fixed-length column types, and the pairing of each foreign key with its navigation and inverse
 * collection. Many tables point at themselves or at Birimler more than once, so every such
 * relationship is spelled out explicitly. Constraint names are given so that the model's foreign
 * keys carry the same names as the database's.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Velvidor.Campus.Zenronia.Models;

namespace Velvidor.Campus.Zenronia.Data;

/// <summary>
/// A DbContext instance tracks entities and is not thread-safe, so each unit of work or request
/// should get its own instance and dispose it afterwards.
/// </summary>
public class ZenroniaDb : DbContext
{
    /// <summary>
    /// This constructor passes no options to the base class. The context can only reach a database
    /// if a provider is configured by some other route before the first query.
    /// </summary>
    public ZenroniaDb()
    {
    }

    /// <summary>
    /// This is the constructor that AddDbContext-style dependency injection uses. The typed options
    /// carry the provider and connection settings into the base DbContext.
    /// </summary>
    public ZenroniaDb(DbContextOptions<ZenroniaDb> options)
        : base(options)
    {
    }

    /// <summary>
    /// The sets are virtual so that a derived class, such as a test double, can override them. EF
    /// Core fills them when the context is constructed.
    /// </summary>
    public virtual DbSet<Birimler> Birimler { get; set; }

    public virtual DbSet<Kisi> Kisi { get; set; }

    public virtual DbSet<Kullanici> Kullanici { get; set; }

    public virtual DbSet<Nufus> Nufus { get; set; }

    public virtual DbSet<OGRDersGrup> OGRDersGrup { get; set; }

    public virtual DbSet<OGRDersGrupHoca> OGRDersGrupHoca { get; set; }

    public virtual DbSet<OGRDersPlan> OGRDersPlan { get; set; }

    public virtual DbSet<OGRDersPlanAna> OGRDersPlanAna { get; set; }

    public virtual DbSet<OGRKimlik> OGRKimlik { get; set; }

    public virtual DbSet<OGROgrenciDersPlan> OGROgrenciDersPlan { get; set; }

    public virtual DbSet<OGROgrenciYazilma> OGROgrenciYazilma { get; set; }

    public virtual DbSet<OGRTelefon> OGRTelefon { get; set; }

    public virtual DbSet<PersonelBilgisi> PersonelBilgisi { get; set; }

    /// <summary>
    /// EF Core calls this once per context type while building the model and then caches the
    /// result. Changes here alter how queries and inserts are generated, but they do not alter the
    /// existing database.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Birimler>(entity =>
        {
            // HasDefaultValueSql makes the database supply the value on INSERT when EF does not
            // send the column. EF leaves the column out while the property still holds its CLR
            // default. For example, an integer AnaBilimDaliKod left at 0 is not sent, and SQL
            // Server writes 0 from the default.
            entity.Property(e => e.AnaBilimDaliKod).HasDefaultValueSql("((0))");
            // IsUnicode(false) maps the column to varchar rather than nvarchar, and parameters are
            // sent as non-Unicode too. Characters outside the column's code page can be lost on
            // save.
            entity.Property(e => e.EgitimEsasi).IsUnicode(false);
            entity.Property(e => e.EnumAktiflikStatusu).HasDefaultValueSql("((1))");
            // getdate() is evaluated by SQL Server at insert time, so the stored timestamp is the
            // server's local clock rather than the application's.
            entity.Property(e => e.TarihKayit).HasDefaultValueSql("(getdate())");

            // Birimler references itself twice, so navigations cannot be paired by convention.
            // Each HasOne/WithMany names the exact inverse collection that belongs to its foreign
            // key.
            entity.HasOne(d => d.FKOncekiVersiyon).WithMany(p => p.InverseFKOncekiVersiyon)
                .HasForeignKey(d => d.FKOncekiVersiyonID)
                .HasConstraintName("FK_Birimler_Birimler1");

            entity.HasOne(d => d.UstBirim).WithMany(p => p.InverseUstBirim)
                .HasForeignKey(d => d.UstBirimID)
                .HasConstraintName("FK_Birimler_Birimler");
        });

        modelBuilder.Entity<Kisi>(entity =>
        {
            entity.Property(e => e.TC).IsUnicode(false);

            // Many Kisi rows can share one Nufus row through FKNufusID. Nufus.Kisi is the
            // collection holding those rows.
            entity.HasOne(d => d.FKNufus).WithMany(p => p.Kisi)
                .HasForeignKey(d => d.FKNufusID)
                .HasConstraintName("FK_Kisi_Nufus");

            // This is a self-reference: FKYeniKisiID points at another Kisi row, and
            // InverseFKYeniKisi lists the rows that point at this one.
            entity.HasOne(d => d.FKYeniKisi).WithMany(p => p.InverseFKYeniKisi)
                .HasForeignKey(d => d.FKYeniKisiID)
                .HasConstraintName("FK_Kisi_Kisi");
        });

        modelBuilder.Entity<Kullanici>(entity =>
        {
            // If Durum or GoogleAc is a non-nullable bool, a new entity left at false is not sent
            // at all, so the row is stored as 1. Setting false explicitly on insert has no effect
            // in that case.
            entity.Property(e => e.Durum).HasDefaultValueSql("((1))");
            entity.Property(e => e.GoogleAc).HasDefaultValueSql("((1))");
            entity.Property(e => e.Tarih).HasDefaultValueSql("(getdate())");
        });

        modelBuilder.Entity<Nufus>(entity =>
        {
            // These string columns default to the empty string. A property left null on insert is
            // omitted, so the database stores '' rather than NULL.
            entity.Property(e => e.AileSiraNo).HasDefaultValueSql("('')");
            entity.Property(e => e.AnneAdi).HasDefaultValueSql("('')");
            entity.Property(e => e.BabaAdi).HasDefaultValueSql("('')");
            entity.Property(e => e.CiltNo).HasDefaultValueSql("('')");
            entity.Property(e => e.CuzdanNo).HasDefaultValueSql("('')");
            entity.Property(e => e.CuzdanSeri).HasDefaultValueSql("('')");
            entity.Property(e => e.DogumYeri).HasDefaultValueSql("('')");
            entity.Property(e => e.FKUyrukID).HasDefaultValueSql("((0))");
            entity.Property(e => e.KayitNo).HasDefaultValueSql("((0))");
            entity.Property(e => e.KizlikSoyadi).HasDefaultValueSql("('')");
            // Several facets can be chained on one property. This column gets the empty-string
            // default and is also stored as varchar.
            entity.Property(e => e.MahalleKoy)
                .HasDefaultValueSql("('')")
                .IsUnicode(false);
            entity.Property(e => e.OncekiSoyadi).HasDefaultValueSql("('')");
            entity.Property(e => e.SiraNo).HasDefaultValueSql("('')");
            entity.Property(e => e.VerildigiYer).HasDefaultValueSql("('')");
            entity.Property(e => e.VerilisNedeni).HasDefaultValueSql("('')");
        });

        modelBuilder.Entity<OGRDersGrup>(entity =>
        {
            entity.Property(e => e.Acik).HasDefaultValueSql("((1))");
            // IsFixedLength maps SGKullanici to char or nchar. SQL Server pads stored values with
            // spaces to the column length, so values read back can carry trailing spaces.
            entity.Property(e => e.SGKullanici).IsFixedLength();

            // ClientSetNull tells the database to take no action on delete. EF itself nulls the
            // key only on tracked dependents. Deleting a Birimler row that an untracked
            // OGRDersGrup row still references therefore fails with a constraint error.
            entity.HasOne(d => d.FKBirim).WithMany(p => p.OGRDersGrup)
                .HasForeignKey(d => d.FKBirimID)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_OGRDersGrup_Birimler");

            entity.HasOne(d => d.FKDersPlan).WithMany(p => p.OGRDersGrup)
                .HasForeignKey(d => d.FKDersPlanID)
                .HasConstraintName("FK_DersGrup_DersPlan_ID");

            entity.HasOne(d => d.FKDersPlanAna).WithMany(p => p.OGRDersGrup)
                .HasForeignKey(d => d.FKDersPlanAnaID)
                .HasConstraintName("FK_DersGrup_DersPlanAna_ID");

            // A group can point at another OGRDersGrup row through FKRedirectToDersGrupID.
            // InverseFKRedirectToDersGrup gathers the groups that point at this one.
            entity.HasOne(d => d.FKRedirectToDersGrup).WithMany(p => p.InverseFKRedirectToDersGrup)
                .HasForeignKey(d => d.FKRedirectToDersGrupID)
                .HasConstraintName("FK_DersGrup_RedirectDersGrup_ID");
        });

        modelBuilder.Entity<OGRDersGrupHoca>(entity =>
        {
            entity.Property(e => e.Aktif).HasDefaultValueSql("((1))");
            entity.Property(e => e.SGKullanici).IsFixedLength();

            entity.HasOne(d => d.FKDersGrup).WithMany(p => p.OGRDersGrupHoca)
                .HasForeignKey(d => d.FKDersGrupID)
                .HasConstraintName("FK_DersGrupHoca_DersGrup_ID");
        });

        modelBuilder.Entity<OGRDersPlan>(entity =>
        {
            entity.Property(e => e.EnumDegerlendirmeTipi).HasDefaultValueSql("((1))");
            entity.Property(e => e.EnumDersSureTip).HasDefaultValueSql("((1))");
            // HasComment stores a description on the column in the schema. It has no effect on
            // queries or saved values.
            entity.Property(e => e.KatkiOran).HasComment("Dersin Katkı Oranı Tıp fak. de kullanılıyor, ");
            entity.Property(e => e.SGKullanici).IsFixedLength();

            // OGRDersPlan references Birimler through three different keys. Each key is paired
            // with its own collection on Birimler, such as OGRDersPlanFKBirim, so EF does not
            // merge them into one relationship.
            entity.HasOne(d => d.FKBirim).WithMany(p => p.OGRDersPlanFKBirim)
                .HasForeignKey(d => d.FKBirimID)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_OGRDersPlan_Birimler");

            entity.HasOne(d => d.FKBolumPrBirim).WithMany(p => p.OGRDersPlanFKBolumPrBirim)
                .HasForeignKey(d => d.FKBolumPrBirimID)
                .HasConstraintName("FK_OGRDersPlan_BolumPrBirim");

            entity.HasOne(d => d.FKDersPlan).WithMany(p => p.InverseFKDersPlan)
                .HasForeignKey(d => d.FKDersPlanID)
                .HasConstraintName("FK_DersPlan_DersPlan_ID");

            entity.HasOne(d => d.FKDersPlanAna).WithMany(p => p.OGRDersPlan)
                .HasForeignKey(d => d.FKDersPlanAnaID)
                .HasConstraintName("FK_DersPlan_DersPlanAna_ID");

            entity.HasOne(d => d.FKFakulteBirim).WithMany(p => p.OGRDersPlanFKFakulteBirim)
                .HasForeignKey(d => d.FKFakulteBirimID)
                .HasConstraintName("FK_OGRDersPlan_FakulteBirim");
        });

        modelBuilder.Entity<OGRDersPlanAna>(entity =>
        {
            entity.Property(e => e.EnumDegerlendirmeTipi).HasDefaultValueSql("((1))");
            entity.Property(e => e.EnumDersSureTip).HasDefaultValueSql("((1))");
            entity.Property(e => e.EnumKokDersTipi).HasDefaultValueSql("((1))");
            entity.Property(e => e.SGKullanici).IsFixedLength();

            // OGRDersPlanAna has three independent self-references. Each one has a separate
            // inverse collection and constraint name, which lets a row belong to one hierarchy
            // through each key.
            entity.HasOne(d => d.FKDersPlanAna).WithMany(p => p.InverseFKDersPlanAna)
                .HasForeignKey(d => d.FKDersPlanAnaID)
                .HasConstraintName("FK_DersPlanAna_DersPlanAna_ID");

            entity.HasOne(d => d.FKDersPlanAnaUst).WithMany(p => p.InverseFKDersPlanAnaUst)
                .HasForeignKey(d => d.FKDersPlanAnaUstID)
                .HasConstraintName("FK_OGRDersPlanAna_OGRDersPlanAna");

            entity.HasOne(d => d.FKHiyerarsikKok).WithMany(p => p.InverseFKHiyerarsikKok)
                .HasForeignKey(d => d.FKHiyerarsikKokID)
                .HasConstraintName("FK_OGRDersPlanAna_OGRDersPlanAna1");
        });

        modelBuilder.Entity<OGRKimlik>(entity =>
        {
            entity.Property(e => e.AktifYariyil).HasDefaultValueSql("((1))");
            entity.Property(e => e.AzamiYariyil).HasDefaultValueSql("((1))");
            entity.Property(e => e.EnumAzamiSureDurum).HasDefaultValueSql("((1))");
            entity.Property(e => e.HarcYariyil).HasDefaultValueSql("((1))");
            entity.Property(e => e.OgrenciID).IsUnicode(false);
            entity.Property(e => e.SGKullanici).IsFixedLength();
            entity.Property(e => e.Zaman).HasDefaultValueSql("(getdate())");
            entity.Property(e => e.foto).IsUnicode(false);

            // FKAnadalID links one OGRKimlik row to another OGRKimlik row. InverseFKAnadal lists
            // the rows that reference it.
            entity.HasOne(d => d.FKAnadal).WithMany(p => p.InverseFKAnadal)
                .HasForeignKey(d => d.FKAnadalID)
                .HasConstraintName("FK_OGRKimlik_OGRKimlik");

            // Four keys here point at Birimler: FKBirimID, FKBolumPrBirimID, FKDiplomaBirimID and
            // FKKayitBirimID. Each needs its own named collection on Birimler. Three of them use
            // ClientSetNull and get no database cascade.
            entity.HasOne(d => d.FKBirim).WithMany(p => p.OGRKimlikFKBirim)
                .HasForeignKey(d => d.FKBirimID)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_OGRKimlik_Birimler");

            entity.HasOne(d => d.FKBolumPrBirim).WithMany(p => p.OGRKimlikFKBolumPrBirim)
                .HasForeignKey(d => d.FKBolumPrBirimID)
                .HasConstraintName("FK_OGRKimlik_BolumPrBirim");

            entity.HasOne(d => d.FKDanisman).WithMany(p => p.OGRKimlik)
                .HasForeignKey(d => d.FKDanismanID)
                .HasConstraintName("FK_Kimlik_Danisman_ID");

            entity.HasOne(d => d.FKDiplomaBirim).WithMany(p => p.OGRKimlikFKDiplomaBirim)
                .HasForeignKey(d => d.FKDiplomaBirimID)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_OGRKimlik_Birimler2");

            entity.HasOne(d => d.FKKayitBirim).WithMany(p => p.OGRKimlikFKKayitBirim)
                .HasForeignKey(d => d.FKKayitBirimID)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_OGRKimlik_Birimler1");

            // A Kisi row can own several OGRKimlik rows. Deleting a Kisi while untracked OGRKimlik
            // rows still reference it fails, because the database takes no action.
            entity.HasOne(d => d.FKKisi).WithMany(p => p.OGRKimlik)
                .HasForeignKey(d => d.FKKisiID)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_OGRKimlik_Kisi");
        });

        modelBuilder.Entity<OGROgrenciDersPlan>(entity =>
        {
            entity.Property(e => e.Aktif).HasDefaultValueSql("((1))");
            entity.Property(e => e.Bazmi).HasDefaultValueSql("((1))");
            entity.Property(e => e.EnumDersSureTip).HasDefaultValueSql("((1))");
            entity.Property(e => e.OrtalamayaGirer).HasDefaultValueSql("((1))");
            entity.Property(e => e.TarihKayit).HasDefaultValueSql("(getdate())");

            // OGROgrenciDersPlan references itself through three keys:
            // FKIkameNotOgrenciDersPlanID, FKOgrenciDersPlanID and FKReferansOgrenciDersPlanID.
            // Each has its own inverse collection, so loading one does not fill the others.
            entity.HasOne(d => d.FKIkameNotOgrenciDersPlan).WithMany(p => p.InverseFKIkameNotOgrenciDersPlan)
                .HasForeignKey(d => d.FKIkameNotOgrenciDersPlanID)
                .HasConstraintName("FK_OGROgrenciDersPlan_OGROgrenciDersPlan1");

            entity.HasOne(d => d.FKOgrenciDersPlan).WithMany(p => p.InverseFKOgrenciDersPlan)
                .HasForeignKey(d => d.FKOgrenciDersPlanID)
                .HasConstraintName("FK_OGROgrenciDersPlan_OGROgrenciDersPlan");

            entity.HasOne(d => d.FKReferansOgrenciDersPlan).WithMany(p => p.InverseFKReferansOgrenciDersPlan)
                .HasForeignKey(d => d.FKReferansOgrenciDersPlanID)
                .HasConstraintName("FK_OGROgrenciDersPlan_OGROgrenciDersPlan2");
        });

        modelBuilder.Entity<OGROgrenciYazilma>(entity =>
        {
            // The default here is 0. A Canceled value left at its CLR default therefore ends up
            // stored the same whether EF sends it or not.
            entity.Property(e => e.Canceled).HasDefaultValueSql("((0))");
            entity.Property(e => e.SGKullanici).IsFixedLength();

            // Each OGROgrenciYazilma row points at one OGROgrenciDersPlan row. The plan row's
            // OGROgrenciYazilma collection holds every row pointing at it.
            entity.HasOne(d => d.FKOgrenciDersPlan).WithMany(p => p.OGROgrenciYazilma)
                .HasForeignKey(d => d.FKOgrenciDersPlanID)
                .HasConstraintName("FK_OGROgrenciYazilma_OGROgrenciDersPlan");
        });

        modelBuilder.Entity<OGRTelefon>(entity =>
        {
            entity.Property(e => e.Zaman).HasDefaultValueSql("(getdate())");

            // A Kisi row owns a collection of OGRTelefon rows. The database takes no action on
            // delete, so a Kisi with untracked phone rows cannot be deleted until those rows are
            // handled.
            entity.HasOne(d => d.FKKisi).WithMany(p => p.OGRTelefon)
                .HasForeignKey(d => d.FKKisiID)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_OGRTelefon_Kisi");
        });

        modelBuilder.Entity<PersonelBilgisi>(entity =>
        {
            entity.Property(e => e.Ad).IsUnicode(false);
            entity.Property(e => e.AdaylikSuresi).HasDefaultValueSql("((0))");
            entity.Property(e => e.AtanmaSuresiAy).HasDefaultValueSql("((0))");
            entity.Property(e => e.AtanmaSuresiGun).HasDefaultValueSql("((0))");
            entity.Property(e => e.AtanmaSuresiYil).HasDefaultValueSql("((0))");
            entity.Property(e => e.BankaHesapNo).HasDefaultValueSql("('')");
            entity.Property(e => e.ENUMAsalet).HasDefaultValueSql("((0))");
            entity.Property(e => e.ENUMEsCalismaDurumu).HasDefaultValueSql("((0))");
            // Unlike the neighbouring ENUM columns, which default to 0, ENUMKanunTabiyeti defaults
            // to 1. An unset value on insert is therefore stored as 1.
            entity.Property(e => e.ENUMKanunTabiyeti).HasDefaultValueSql("((1))");
            entity.Property(e => e.ENUMSakatlik).HasDefaultValueSql("((0))");
            entity.Property(e => e.EmekliSicilNo).HasDefaultValueSql("('')");
            entity.Property(e => e.EsAciklama).HasDefaultValueSql("('')");
            entity.Property(e => e.EvlilikCuzdanNo).HasDefaultValueSql("('')");
            entity.Property(e => e.EvlilikCuzdanSeri).HasDefaultValueSql("('')");
            entity.Property(e => e.GorevABDAd).IsUnicode(false);
            entity.Property(e => e.GorevAd).IsUnicode(false);
            entity.Property(e => e.GorevBolAd).IsUnicode(false);
            entity.Property(e => e.GorevFakAd).IsUnicode(false);
            entity.Property(e => e.KefaletKesintisi).HasDefaultValueSql("((0))");
            entity.Property(e => e.KullaniciAdi).IsUnicode(false);
            entity.Property(e => e.SGKullanici).IsFixedLength();
            entity.Property(e => e.SakatlikYuzdesi).HasDefaultValueSql("((0))");
            entity.Property(e => e.SicilNo).IsUnicode(false);
            entity.Property(e => e.Soyad).IsUnicode(false);
            entity.Property(e => e.TC).IsUnicode(false);
            entity.Property(e => e.UnvanAd).IsUnicode(false);
            entity.Property(e => e.UzmanlikAlani).HasDefaultValueSql("('')");
            entity.Property(e => e.VergiDairesi).HasDefaultValueSql("('')");
            entity.Property(e => e.VergiNo).HasDefaultValueSql("('')");
            entity.Property(e => e.WebteFotograf).HasDefaultValueSql("((1))");
            entity.Property(e => e.WebteGoster).HasDefaultValueSql("((1))");

            // PersonelBilgisi references Birimler through three keys, FK_GorevAbdID, FK_GorevBolID
            // and FK_GorevFakID. Each is paired with its own collection on Birimler to keep the
            // relationships distinct.
            entity.HasOne(d => d.FK_GorevAbd).WithMany(p => p.PersonelBilgisiFK_GorevAbd)
                .HasForeignKey(d => d.FK_GorevAbdID)
                .HasConstraintName("FK_PersonelBilgisi_BirimlerAanaBilimDali");

            entity.HasOne(d => d.FK_GorevBol).WithMany(p => p.PersonelBilgisiFK_GorevBol)
                .HasForeignKey(d => d.FK_GorevBolID)
                .HasConstraintName("FK_OGRTNMPersonel_BirimlerBolum");

            entity.HasOne(d => d.FK_GorevFak).WithMany(p => p.PersonelBilgisiFK_GorevFak)
                .HasForeignKey(d => d.FK_GorevFakID)
                .HasConstraintName("FK_OGRTNMPersonel_BirimlerFakulte");
        });
    }
}
