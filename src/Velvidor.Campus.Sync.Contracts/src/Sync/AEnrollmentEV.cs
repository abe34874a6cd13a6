/*
 * Flat row of nine string properties for enrollment data. All values are plain text, with no
 * parsing, validation or derived members.
 */
namespace Velvidor.Campus.Sync
{
    public class AEnrollmentEV
    {
        public string OgrenciNo { get; set; }
        public string Ogrenci { get; set; }
        public string Başlama { get; set; }
        public string Bitiş { get; set; }
        public string Durum { get; set; }
        public string Not { get; set; }
        public string Aciklama { get; set; }
        public string Key1 { get; set; }
        public string Key2 { get; set; }

    }
}
