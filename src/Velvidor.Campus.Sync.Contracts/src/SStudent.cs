/*
 * Describes one student enrollment row for import. It covers the person, their keys and identity
 * numbers, their faculty, department and unit, and the lesson and group they belong to. Validate
 * requires a name, a surname, an email and a non-zero gender. Success, Message and Error hold a
 * per-row outcome alongside the data.
 */
using System;
using System.Text.Json.Serialization;
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Campus
{
    public class SStudent : UImportBase
    {
        public int SyncId { get; set; }
        public int? CourseId { get; set; }
        public string GroupName { get; set; }
        public int? GroupId { get; set; }
        public int? EnrollmentId { get; set; }
        public Guid? EnrollKey { get; set; }
        public string ImportKey { get; set; }
        public string UserImportKey { get; set; }
        public int? UserId { get; set; }
        public Guid? UserKey { get; set; }
        public string UName { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string StudentNo { get; set; }
        public string IdentityNo { get; set; }
        public string IdentityNoLocal { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public int Gender { get; set; }
        public DateTime? BirthDate { get; set; }
        public string PhotoUrl { get; set; }
        public string PasswordHash { get; set; }
        public string FacultyKey { get; set; }
        public string FacultyName { get; set; }
        public string DepartmentKey { get; set; }
        public string DepartmentName { get; set; }
        public string UnitKey { get; set; }
        public string UnitName { get; set; }
        public int? LessonId { get; set; }
        public string LessonKey { get; set; }
        public string LessonCode { get; set; }
        public string LessonName { get; set; }
        public string Branch { get; set; }

        /// <summary>
        /// Unlike the activity rows, this sets Valid and adds ValidMessage entries directly instead
        /// of calling OnMessage, and it trims nothing. It only ever sets Valid to false, so a row
        /// that was already invalid stays invalid.
        /// </summary>
        public override void Validate()
        {
            if (string.IsNullOrEmpty(Name))
            {
                Valid = false;
                ValidMessages.Add(new ValidMessage { Key = "Name", Message = "Name alanı gereklidir" });
            }
            
            if (string.IsNullOrEmpty(Surname))
            {
                Valid = false;
                ValidMessages.Add(new ValidMessage { Key = "Surname", Message = "Surname alanı gereklidir" });
            }
            
            if (string.IsNullOrEmpty(Email))
            {
                Valid = false;
                ValidMessages.Add(new ValidMessage { Key = "Email", Message = "Email alanı gereklidir" });
            }
            
            // Gender is an int, so 0, its default when never set, counts as missing; any other
            // value passes.
            if (Gender == 0)
            {
                Valid = false;
                ValidMessages.Add(new ValidMessage { Key = "Gender", Message = "Gender alanı gereklidir" });
            }
        }
        
        public bool Success { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// JsonIgnore keeps the exception out of System.Text.Json output, while Success and Message
        /// are still serialized.
        /// </summary>
        [JsonIgnore]
        public Exception Error { get; set; }
    }
}
