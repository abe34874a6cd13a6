using System;

namespace Velvidor.Campus.Student
{
    /// <summary>
    /// e-öğrenme session servisine ait methodlar
    /// </summary>
    public interface IESessionService
    {
        /// <summary>
        /// e-öğrenme oturumu/session başlatır
        /// </summary>
        /// <param name="UserId">Kullanıcı Id</param>
        /// <param name="SessionId">Oturum Id</param>
        /// <param name="ip">ip adresi</param>
        /// <param name="browser">tarayıcı (user agency)</param>
        bool SessionStart(int UserId, int SessionId, string ip, string browser);
        /// <summary>
        /// Kullanıcı oturumuna bilgi kayıt eklemek için kullanıldır
        /// </summary>
        /// <param name="UserId">Kullanıcı Id</param>
        /// <param name="SessionId">Oturum Id</param>
        /// <param name="ip">ip adresi</param>
        /// <param name="browser">tarayıcı (user agency)</param>
        /// <param name="key">log anahtar kelimesi</param>
        /// <param name="value">log değer (opsiyonel dolu olabilir)</param>
        bool SessionLog(int UserId, int SessionId, string ip, string browser, string key, string value = null);
        /// <summary>
        /// Kullanıcının oturumunda oluşan hatayı kayıt altına almak için kullanılır
        /// </summary>
        /// <param name="UserId">Kullanıcı Id</param>
        /// <param name="SessionId">Oturum Id</param>
        /// <param name="key">hatayı ait olduğu anahtar kelime</param>
        /// <param name="ex">hata exception</param>
        bool SessionError(int UserId, int SessionId, string key, Exception ex);
        /// <summary>
        /// Kullanıcının sorduğu işlenemeyen sorular/cevaplar için kullanılır
        /// </summary>
        /// <param name="UserId">Kullanıcı Id</param>
        /// <param name="SessionId">Oturum Id</param>
        /// <param name="AnswerId">cevaba ait benzersiz Id</param>
        /// <param name="Answer">kullanıcının girdiği cevap</param>
        /// <param name="AnswerText">test edilmesi beklenen cevap</param>
        /// <param name="ex">hata exception</param>
        bool AnswerError(int UserId, int SessionId, int AnswerId, string Answer, string AnswerText, Exception ex);
    }
}
