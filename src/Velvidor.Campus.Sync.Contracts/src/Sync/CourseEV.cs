/*
 * Defines one course row for spreadsheet export. TExport gives each exported column its position
 * and header, and DisplayName mirrors that header. The stored flags and type codes carry no
 * TExport. Each has a read-only companion that turns it into the text written to the sheet.
 */
using System.ComponentModel;
using Velvidor.Campus.Sync;
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Campus.Sync
{
    public class CourseEV
    {
        [TExport(2,"Fakülte")]
        [DisplayName("Fakülte")]
        public string FacultyName { get; set; }
        
        [TExport(4,"Birim")]
        [DisplayName("Birim")]
        public string UnitName { get; set; }
        
        [TExport(5,"ID")]
        [DisplayName("ID")] 
        public string ImportKey { get; set; }
        
        [TExport(6,"Kod")]
        [DisplayName("Kod")] 
        public string CourseCode { get; set; }
        
        [TExport(7,"Eğitim")]
        [DisplayName("Eğitim")] 
        public string CourseName { get; set; }

        public bool SyncEnable { get; set; }
        [TExport(8,"Entegrasyon")]
        [DisplayName("Entegrasyon")]  
        public string SyncEnableExport => SyncEnable.ToOnOff();

        public bool AuditEnable { get; set; }
        [TExport(8,"Denetim")]
        [DisplayName("Denetim")]  
        public string AuditEnableExport => AuditEnable.ToOnOff();

        public bool ScoringEnable { get; set; }

        [TExport(9,"Skorlama")]
        [DisplayName("Skorlama")]  
        public string ScoringEnableExport => ScoringEnable.ToOnOff();

        public bool Enable { get; set; }
        [TExport(10,"Durum")] 
        [DisplayName("Durum")]
        public string EnableImport => Enable.ToActivePasive();

        public int CTypeId { get; set; }
        [TExport(11,"Eğitim Türü")]  
        [DisplayName("Eğitim Türü")]
        public string CTypeImport => CTypeId switch
        {
            1 => "Sertifika",
            2 => "Ders",
            3 => "Açık Ders",
            _ => "Ders"
        };

        public int CalTypeId { get; set; }
        [TExport(12,"Takvim Türü")]  
        [DisplayName("Takvim Türü")]
        public string CalTypeImport => CalTypeId switch
        {
            2 => "Takvime Bağlı",
            3 => "Döneme Bağlı",
            1 => "Açık Ders",
            _ => "Ders"
        };

        [TExport(13,"Takvim")]  
        [DisplayName("Takvim")]        
        public string CalendarName { get; set; }
        [TExport(14,"Dönem")]  
        [DisplayName("Dönem")]        
        public string TermName { get; set; }
        
        
        public int CModeId { get; set; }
        [TExport(14,"Görünüm")]  
        [DisplayName("Görünüm")]
        public string CModeImport => CModeId switch
        {
            1 => "Genel",
            2 => "Ünite",
            3 => "Hafta",
            _ => "Genel"
        };
    }
}
