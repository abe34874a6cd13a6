using System;

namespace Velvidor.Campus.Student.Models
{
    /// <summary>
    /// Status holds the raw EnrollStatus number and StatusEnum is its read-only view, so the two
    /// must always agree.
    /// </summary>
    public interface IStudentActivity
    {
        /// <summary>
        /// Aktivite başlangıç tarihi
        /// </summary>
        DateTime? DateStart { get; set; }
        /// <summary>
        /// Aktivite bitiş tarihi
        /// </summary>
        DateTime? DateEnd { get; set; }
        /// <summary>
        /// Aktivite deneme sayısı
        /// </summary>
        int AttCount { get; set; }
        /// <summary>
        /// Maximum tekrar hakkı
        /// </summary>
        int? RepeatMax { get; set; }
        /// <summary>
        /// Aktivite uygunluk durumu (Bekleniyor, Muaf/Devam Ediyor, Eksik, Tamamlandı, Başarılı, Başarısız )
        /// </summary>
        int Status { get; set; }
        /// <summary>
        /// Aktivite uygunluk durumu (Bekleniyor, Muaf/Devam Ediyor, Eksik, Tamamlandı, Başarılı, Başarısız )
        /// </summary>
        EnrollStatus StatusEnum { get; }
        /// <summary>
        /// Aktivite uygunluk durumu
        /// <code>true</code> - Aktif, devam ediyor
        /// <code>false</code> - Kapalı
        /// </summary>
        bool Avaible { get; set; }
        /// <summary>
        /// Text shown alongside Avaible, meant to explain why the activity is open or closed.
        /// </summary>
        string AvaibleMessage { get; set; }
        /// <summary>
        /// Aktivite uygunluk durumu açıklaması
        /// </summary>
        string StatusMessage { get; set; }
        /// <summary>
        /// Aktivite başarı durumu
        /// </summary>
        bool ResultScore { get; set; }
        /// <summary>
        /// Aktivite başarı durumun belirlendiği tarihi
        /// </summary>
        DateTime? ResultDate { get; set; }
    }
}
