/*
 * Plain data shapes for a token answer and for teacher and student list answers, filled from
 * responses by property name. The lowercase token names match the standard OAuth token response
 * fields, and `expires_in` is a count of seconds.
 */
using System.Collections.Generic;
namespace Velvidor.Campus.Sync.Welnevik
{
    /// <summary>Answer of WebApi.Authorize/token (password grant).</summary>
    public class WelnevikTokenResult
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
    }
    /// <summary>A teacher of Talvira/OgretimUyesi.</summary>
    public class WelnevikTeacher
    {
        public string UserIdentifier { get; set; }
        public string IdentityNumber { get; set; }
        public string Email { get; set; }
        public string login { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Gender { get; set; }
    }
    /// <summary>
    /// Pairs one list with `HttpStatusCodeMessage`, so callers can read a status next to the rows
    /// instead of relying on the list alone.
    /// </summary>
    public class WelnevikTeacherResult
    {
        public List<WelnevikTeacher> OgretimUyesiBilgileri { get; set; }
        public WelnevikMessage HttpStatusCodeMessage { get; set; }
    }
    public class WelnevikStudentResult
    {
        public List<WelnevikStudent> DerseKayitliOgrenciBilgileri { get; set; }
        public WelnevikMessage HttpStatusCodeMessage { get; set; }
    }
}
