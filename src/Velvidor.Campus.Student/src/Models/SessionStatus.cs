namespace Velvidor.Campus.Student.Models
{
    /// <summary>
    /// No explicit values, so members number from 0 in declaration order; inserting or reordering
    /// members shifts every stored number after it.
    /// </summary>
    public enum SessionStatus
    {
        /// <summary>
        /// Kullanıcı (beklemede - katılabilir - eksik katıldı - katılmadı)
        /// </summary>
        Waiting,
        /// <summary>
        /// Kullanıcı canlı toplantıya katıldı
        /// </summary>
        New,
        /// <summary>
        /// Kullanıcı canlı toplantıya katıldı
        /// </summary>
        Live,
        /// <summary>
        /// Kullanıcı canlı toplantıyı başarı bitirdi
        /// </summary>
        Completed,
        /// <summary>
        /// Toplantıda kullanıcının kayıtlı olduğu modülde son yaşanan olay/hata
        /// </summary>
        OnHold,
        /// <summary>
        /// Katılmadı
        /// </summary>
        NotParticipate
    }
}
