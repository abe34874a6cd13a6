/*
 * Holds one exam as the student sees it and implements IStudentActivity, like AssignmentDetails2.
 * It gathers course and group; exam settings for the date window, duration, question counts and
 * mixing, result visibility, repeat limits and IP restriction; the enrollment and its score;
 * sessions and answer previews; and the state of the last session. Only StatusEnum and ScoreInt
 * are computed here. Avaible and the message fields are plain properties set from outside.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velvidor.Campus.Models;
using Velvidor.Data;
using Velvidor.Models;


namespace Velvidor.Campus.Student.Models
{
    public class ExamDetails : IStudentActivity
    {
        #region Ders Bilgileri

        public bool ResultScore { get; set; }

        /// <summary>
        /// The allowed and banned IP lists are kept as raw strings, and this class does not parse
        /// them.
        /// </summary>
        public bool SecureIP { get; set; }
        public string SecureIPAllowed { get; set; }
        public string SecureIPBanned { get; set; }

        public int CourseId { get; set; }
        [DisplayName("Ders")]
        public string CourseName { get; set; }
        public int? GroupId { get; set; }
        [DisplayName("Sınıf")]
        public string GroupName { get; set; }

        #endregion

        #region Sınav Bilgileri

        public int? ExamId { get; set; }
        [DisplayName("Sınav")]
        public string ExamName { get; set; }

        #endregion

        #region Kayıt Bilgileri

        public int CEId { get; set; }

        public int EnrollmentId { get; set; }
        
        public byte Publish { get; set; }

        #endregion

        #region Kullanıcı Bilgileri

        public string Name { get; set; }
        public string Surname { get; set; }

        #endregion

        public string Description { get; set; }

        public int? SessionId { get; set; }
        public bool SessionArchived { get; set; }

        public int Status { get; set; }
        /// <summary>
        /// Reads the stored Status int as EnrollStatus, and setting it writes the cast value back
        /// to Status.
        /// </summary>
        public EnrollStatus StatusEnum { get => (EnrollStatus)Status; set => Status = (int)value; }

        public List<ExamSession> Sessions { get; set; }

        [DisplayName("Sonuç")]
        public decimal? Score { get; set; }

        /// <summary>
        /// Truncates Score, for example 72.5 to 72. ScorePass in this class is decimal?, not the
        /// int? used in the assignment models.
        /// </summary>
        [DisplayName("Sonuç")]
        public int? ScoreInt
        {
            get
            {
                if (Score.HasValue)
                {
                    return (int)Score.Value;
                }
                return null;
            }
        }

        [DisplayName("Geçme Notu")]
        public decimal? ScorePass { get; set; }
        

        [DisplayName("Başlangıç")]
        public DateTime? DateStart { get; set; }
        [DisplayName("Bitiş")]
        public DateTime? DateEnd { get; set; }
        [DisplayName("Süre")]
        public int? Duration { get; set; }
        [DisplayName("Soru")]
        public int QuestionsTotal { get; set; }
        [DisplayName("Soru")]
        public bool ViewChoicesMix { get; set; }
        public bool QuestionsShuffle { get; set; }
        public int QuestionsProgress { get; set; }
        [DisplayName("Soru")]
        public int QuestionsCount { get; set; }

        public bool ResultQuestions { get; set; }
        public bool ResultAnswers { get; set; }
        [DisplayName("Sonuç")]
        public int Result { get; set; }
        [DisplayName("Gösterim")]
        public DateTime? ResultDate { get; set; }
        public bool ResultChoices { get; set; }
        public string ResultMessage { get; set; }

        #region Calculated

        
        public bool Avaible { get; set; }
        public string AvaibleMessage { get; set; }
        public string ConfirmMessage { get; set; }
        public string ViewMessage { get; set; }
        public string StatusMessage { get; set; }

        #endregion

        [DisplayName("Oturum")]
        public int AttCount { get; set; }

        /// <summary>
        /// Repeat and RepeatMax mirror the assignment repeat settings, with RepeatMax nullable and
        /// AttCount holding the number of sessions so far.
        /// </summary>
        public int Repeat { get; set; }

        [DisplayName("Giriş")]
        public int? RepeatMax { get; set; }

        public List<AnswerPreview> Answers { get; set; }

        public int EnrollType { get; set; }

        
        /// <summary>
        /// These are nullable bools, so each can hold a null state in addition to true and false.
        /// </summary>
        public bool? ExcuseAccepted { get; set; }
        public bool? ExcuseRequest { get; set; }


        public bool? Assigned { get; set; }

        /// <summary>
        /// LastSessionTimeHas, LastSessionTimeLeft and LastSessionId together describe the most
        /// recent session. LastSessionId is null when no session is given.
        /// </summary>
        public bool LastSessionTimeHas { get; set; }
        public int LastSessionTimeLeft { get; set; }
        public int? LastSessionId { get; set; }

        public int ACount { get; set; }

        public int ECount { get; set; }

        public int PCount { get; set; }


        public bool SessionScored { get; set; }
        public byte SessionStatus { get; set; }
        public DateTime? SEndDate { get; set; }
        public bool ViewCategory { get; set; }
        public bool ViewDLevel { get; set; }
        public bool ViewScore { get; set; }
    }
}
