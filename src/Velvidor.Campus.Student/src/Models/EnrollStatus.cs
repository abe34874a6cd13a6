using System;

namespace Velvidor.Campus.Student.Models
{
    /// <summary>
    /// Values are stored as plain ints in IStudentActivity.Status, so existing numbers must not
    /// change; 7 and 8 are unused, and Exempted stays at 9.
    /// </summary>
    public enum EnrollStatus
    {
        /// <summary>
        /// Durum Yok
        /// </summary>
        None = 0,
        /// <summary>
        /// İçerik kullanıcı tarafından en az 1 kez görüntülendi
        /// </summary>
        Progress = 1,
        /// <summary>
        /// Tark oranı %50 nin altında
        /// </summary>
        Incomplete = 2,
        /// <summary>
        /// Sınav tamamlandı, Başarı sonucunu beklliyor
        /// </summary>
        Completed = 3,
        /// <summary>
        /// Sınav Başarılı, mesafeli eğitim tamamlandı
        /// </summary>
        Passed = 4,
        /// <summary>
        /// Sınav Başarısız
        /// </summary>
        Failed = 5,
        /// <summary>
        /// Kullanıcının sınav/aktivite hakkı kullanıcı/kurum tarafından aktif edilmeyi bekliyor.
        /// </summary>
        Waiting = 6,
        /// <summary>
        /// Muaf
        /// </summary>
        Exempted = 9
    }
}
