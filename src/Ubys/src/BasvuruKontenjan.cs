using System;
using System.Collections.Generic;

namespace Ubys
{
    /// <summary>
    /// BasvuruKontenjan:Basvuru surecnde bir bölüme ait kontenjan tutulur.BasvuruKontenjanDetay ile yapabildigi yuksek lisans basvuruları takip edlir. BasvuruKontenjanDurumTuru değerleri ile ilan atama sürecinde tercih edilip edilmedigi ve hangi yolla atandıgı biliniyor
    /// </summary>
    public class BasvuruKontenjan
    {
        /// <summary>
        /// One quota row belongs to a single programme unit within one application, academic year
        /// and term, and the preferences placed against it collect here, starting empty.
        /// </summary>
        public BasvuruKontenjan()
        {
            // The set begins empty, so the number of preferences against a quota can be read as
            // BasvuruTercihs.Count and compared with Kontenjan without a null check; for example
            // Kontenjan 20 with 23 entries means three more preferences than places.
            BasvuruTercihs = new HashSet<BasvuruTercih>();
        }

        /// <summary>
        /// BasvuruKontenjan
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Basvuru.
        /// </summary>
        public int BasvuruId { get; set; }
        /// <summary>
        /// Birim.
        /// </summary>
        public int BirimId { get; set; }
        /// <summary>
        /// Basvuru
        /// </summary>
        public int? BasvuruOlcutId { get; set; }
        /// <summary>
        /// Basvuru olcut kategorilerindeki kontenjan degeridir
        /// </summary>
        public int Kontenjan { get; set; }
        /// <summary>
        /// AkademikYil.
        /// </summary>
        public int AkademikYilId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int AkademikDonemTuruId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int? YariyilTuruId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int? CinsiyetTuruId { get; set; }
        /// <summary>
        /// Basvurulan bölümdeki kontenjanın belirtilen değer kadar fazla yedege gönderilmesini sagliyor
        /// </summary>
        public int YedekKatsayi { get; set; }
        /// <summary>
        /// Basvuru sonunda ogrencinin girecegi sınavlara göre belirlenen hesaplamada bilim sınavına ait değeri tutar
        /// </summary>
        public int? BilimSinavKatsayi { get; set; }
        /// <summary>
        /// bu durum eger böyle bir basvuru var ise tutuluyor
        /// </summary>
        public bool? OzelYetenekDurumu { get; set; }
        /// <summary>
        /// sondurum ilanlarının ogrenci tarafından onaylandıgı bilgisi için
        /// </summary>
        public bool? SonHalDurumu { get; set; }
        /// <summary>
        /// Donem sonunda yedekten gelarda yapılan ilan sonrası ogrenci tarafından son durum ilanı onaylandıgında 0 olan bu durum degeri 1 e cekilir süreç boyunca ogrenci durumu buna göre takip edilmis olunuyor
        /// </summary>
        public bool? KesinlesenYedekListeDurumu { get; set; }
        /// <summary>
        /// NotSonHal
        /// </summary>
        public bool? NotSonHalDurumu { get; set; }
        /// <summary>
        /// Baskanlık ve dekanlık gerekcesinde uye onayı ve kurum durumunu tutan yapı
        /// </summary>
        public bool? Myosdurumu { get; set; }

        /// <summary>
        /// Kaydın eklendiği tarihtir
        /// </summary>
        public DateTime KaydetmeTarihi { get; set; }
        /// <summary>
        /// Serviceuser.
        /// </summary>
        public int KaydedenKullaniciId { get; set; }
        /// <summary>
        /// Kaydın eklenildiği ip adresidir
        /// </summary>
        public string KaydedenKullaniciIp { get; set; }
        /// <summary>
        /// Kaydın güncellendiği tarihtir
        /// </summary>
        public DateTime? GuncellemeTarihi { get; set; }
        /// <summary>
        /// Serviceuser.
        /// </summary>
        public int? GuncelleyenKullaniciId { get; set; }
        /// <summary>
        /// Kaydın güncellendiği ip adresidir
        /// </summary>
        public string GuncelleyenKullaniciIp { get; set; }
        /// <summary>
        /// Kaydın silinip silinmediğini belirten ibire bilgisi tutar.
        /// </summary>
        public bool Silindimi { get; set; }

        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum AkademikDonemTuru { get; set; }
        /// <summary>
        /// AkademikYil.
        /// </summary>
        public virtual AkademikYil AkademikYil { get; set; }
        /// <summary>
        /// Basvuru.
        /// </summary>
        public virtual Basvuru Basvuru { get; set; }
        /// <summary>
        /// BasvuruOlcut
        /// </summary>
        public virtual BasvuruOlcut BasvuruOlcut { get; set; }
        /// <summary>
        /// Birim.
        /// </summary>
        public virtual Birim Birim { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum CinsiyetTuru { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public virtual Enum YariyilTuru { get; set; }
        /// <summary>
        /// BasvuruKontenjanDetay:
        /// </summary>
        public virtual BasvuruKontenjanDetay BasvuruKontenjanDetay { get; set; }
        /// <summary>
        /// BasvuruTercih.
        /// </summary>
        public virtual ICollection<BasvuruTercih> BasvuruTercihs { get; set; }
    }

    /// <summary>
    /// BasvuruKontenjan: sadece lisanürüstü başvurular için eklenmiştir
    /// </summary>
    public class BasvuruKontenjanDetay
    {
        /// <summary>
        /// BasvuruKontenjanDetay
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// ozeolgrencikontenjan
        /// </summary>
        public int? OzelOgrenciKontenjan { get; set; }
        /// <summary>
        /// özelsartlı ogrenci kontenjanı
        /// </summary>
        public int? OzelSartliKontenjan { get; set; }
        /// <summary>
        /// Derece ogrencişerine ayrılan kontenjan
        /// </summary>
        public int? DereceyeGirenKontenjan { get; set; }
        /// <summary>
        /// tezsiz ogrencilerin bu bölüme geçiş kontenjanı
        /// </summary>
        public int? TezsizdenTezliyeGecenKontenjan { get; set; }
        /// <summary>
        /// bilimsınavı katsayısı
        /// </summary>
        public int? BilimSinaviKatsayi { get; set; }
        /// <summary>
        /// yazılısınavbilimsınavıyüzdesi
        /// </summary>
        public int? YaziliSinavBilimSinaviYuzdesi { get; set; }
        /// <summary>
        /// sozlusınavbilimsınavıyüzdesi
        /// </summary>
        public int? SozluSinavBilimSinaviYuzdesi { get; set; }
        /// <summary>
        /// bilimsınaviyktarih
        /// </summary>
        public string BilimSinaviYkkararSayisiNumarasi { get; set; }
        /// <summary>
        /// bilimsınaviyktarih
        /// </summary>
        public DateTime? BilimSinaviYkkararTarihi { get; set; }
        /// <summary>
        /// Bilim sınavı sozlusınavzamani
        /// </summary>
        public DateTime? SozluSinavZamani { get; set; }
        /// <summary>
        /// sozlusınavderslik
        /// </summary>
        public int? SozluSinavDerslikId { get; set; }
        /// <summary>
        /// sozlusınavderslik
        /// </summary>
        public string SozluSinavDerslik { get; set; }
        /// <summary>
        /// Bilim sınavı yaziliinavzamani
        /// </summary>
        public DateTime? YaziliSinavZamani { get; set; }
        /// <summary>
        /// yazilisinavderslik
        /// </summary>
        public int? YaziliSinavDerslikId { get; set; }
        /// <summary>
        /// yazilisinavderslik
        /// </summary>
        public string YaziliSinavDerslik { get; set; }
        /// <summary>
        /// Tercihe bağlı ucret bu alan işaretli olduğunda yuksek lisans ücretine dahil ediliyor
        /// </summary>
        public bool? TercihUcretDurumu { get; set; }
        /// <summary>
        /// Free-text qualification note for the graduate quota; it has no length or format rule in
        /// this class and may be null.
        /// </summary>
        public string Nitelik { get; set; }
        /// <summary>
        /// Ales dahil mi hariç mi bu alanla kontrol edilir
        /// </summary>
        public bool? AlesDurumu { get; set; }
        /// <summary>
        /// Bu alan işaretli ise 
        /// </summary>
        public bool? Eadurumu { get; set; }
        /// <summary>
        /// Bu alan işaretli ise 
        /// </summary>
        public bool? Sozdurumu { get; set; }
        /// <summary>
        /// Bu alan işaretli ise 
        /// </summary>
        public bool? Saydurumu { get; set; }
        /// <summary>
        /// Ales Minimum Not
        /// </summary>
        public int? MinumumAlesNotu { get; set; }
        /// <summary>
        /// AlesYuzdesi Her bolumde farkli olarak kullanılır
        /// </summary>
        public int? AlesYuzdesi { get; set; }
        /// <summary>
        /// AlesYuzdesi değerlendirmede hesaba dahil edilecegi durumda bu alan tam edilir
        /// </summary>
        public int? AlesYuzdesiDegerlendirme { get; set; }
        /// <summary>
        /// Bilim Sınavı Minimum Puanı
        /// </summary>
        public int? MinumumBilimSinaviNotu { get; set; }
        /// <summary>
        /// Minimum bilim sınavı yüzdesi
        /// </summary>
        public int? MinumumBilimSinaviYuzdesi { get; set; }
        /// <summary>
        /// Minimum bilim sınavı degerlendirmede dahil edilecegi durumda bu alan tam edilir
        /// </summary>
        public int? MinumumBilimSinaviDegerlendirme { get; set; }
        /// <summary>
        /// Dil Sınavı Minimum Puanı
        /// </summary>
        public int? MinumumDilSinaviNotu { get; set; }
        /// <summary>
        /// Minimum Dil sınavı yüzdesi
        /// </summary>
        public int? MinumumDilSinaviYuzdesi { get; set; }
        /// <summary>
        /// Minimum Dil sınavı degerlendirmede dahil edilecegi durumda bu alan tam edilir
        /// </summary>
        public int? MinumumDilSinaviDegerlendirme { get; set; }
        /// <summary>
        /// Mezuniyet minimum notu
        /// </summary>
        public decimal? MinumumMezuniyetNotu { get; set; }
        /// <summary>
        /// MezuniyetYuzdesi Her bolumde farkli olarak kullanılır
        /// </summary>
        public int? MezuniyetNotuYuzdesi { get; set; }
        /// <summary>
        /// Mezuniyet Notu Degerlendirmede dahil edilecegi durumda bu alan tam edilir
        /// </summary>
        public int? MezuniyetNotuDegerlendirme { get; set; }
        /// <summary>
        /// YL Mezuniyet minimum notu
        /// </summary>
        public decimal? MinumumYlmezuniyetNotu { get; set; }
        /// <summary>
        /// YL MezuniyetYuzdesi Her bolumde farkli olarak kullanılır
        /// </summary>
        public int? MezuniyetYlnotuYuzdesi { get; set; }
        /// <summary>
        /// Mezuniyet Notu Degerlendirmede dahil edilecegi durumda bu alan tam edilir
        /// </summary>
        public int? MezuniyetYlnotuDegerlendirme { get; set; }
        /// <summary>
        /// notsonhal
        /// </summary>
        public bool? NotSonHalDurumu { get; set; }
        /// <summary>
        /// Notsonhaldosyaaksguid
        /// </summary>
        public Guid? NotSonHalGuid { get; set; }
        /// <summary>
        /// notsonhaltarih
        /// </summary>
        public DateTime? NotSonHalTarihi { get; set; }
        /// <summary>
        /// User who marked the grade list as final; together with NotSonHalTarihi and NotSonHalGuid
        /// it records that step, and all stay null until it happens.
        /// </summary>
        public int? NotSonHalKullaniciId { get; set; }
        /// <summary>
        /// Time the grades were transferred; nullable, so null means no transfer has been recorded
        /// for this quota detail.
        /// </summary>
        public DateTime? NotAktarimTarihi { get; set; }
        /// <summary>
        /// User who carried out the grade transfer; it is set together with NotAktarimTarihi, and
        /// both are null until a transfer is recorded.
        /// </summary>
        public int? NotAktarimKullaniciId { get; set; }
        /// <summary>
        /// Enum.
        /// </summary>
        public int? BasvuruKontenjanDetayDurumTuruId { get; set; }

        /// <summary>
        /// Kaydın eklendiği tarihtir
        /// </summary>
        public DateTime KaydetmeTarihi { get; set; }
        /// <summary>
        /// Serviceuser.
        /// </summary>
        public int KaydedenKullaniciId { get; set; }
        /// <summary>
        /// Kaydın eklenildiği ip adresidir
        /// </summary>
        public string KaydedenKullaniciIp { get; set; }
        /// <summary>
        /// Kaydın güncellendiği tarihtir
        /// </summary>
        public DateTime? GuncellemeTarihi { get; set; }
        /// <summary>
        /// Serviceuser.
        /// </summary>
        public int? GuncelleyenKullaniciId { get; set; }
        /// <summary>
        /// Kaydın güncellendiği ip adresidir
        /// </summary>
        public string GuncelleyenKullaniciIp { get; set; }
        /// <summary>
        /// Kaydın silinip silinmediğini belirten ibire bilgisi tutar.
        /// </summary>
        public bool Silindimi { get; set; }

        /// <summary>
        /// basvurukontenjan
        /// </summary>
        public virtual BasvuruKontenjan IdNavigation { get; set; }
        /// <summary>
        /// sozlusınavderslik
        /// </summary>
        public virtual Derslik SozluSinavDerslikNavigation { get; set; }
        /// <summary>
        /// yazilisinavderslik
        /// </summary>
        public virtual Derslik YaziliSinavDerslikNavigation { get; set; }
    }
}
