/*
 * Holds the fields shared by a student's view of course items: course and group, attendance counts
 * and times, status, score, links, type and availability messages.
 */
using System;

namespace Velvidor.Campus.Student.Models
{
    public class StudentBase
    {

        public int? CourseId { get; set; }
        public int? GroupId { get; set; }

        public string CourseName { get; set; }
        public string GroupName { get; set; }

        public int AttCount { get; set; }
        public int LiveCount { get; set; }

        public int? RepeatMax { get; set; }


        public DateTime? AttFirst { get; set; }

        public DateTime? AttLast { get; set; }
        public int ContentStatus { get; set; }
        public int Status { get; set; }

       
        /// <summary>
        /// Converts Status to EnrollStatus and back with a plain cast and no range check. An int
        /// that matches no named member therefore still comes back as an EnrollStatus holding that
        /// number.
        /// </summary>
        public EnrollStatus StatusEnum
        {
            get { return (EnrollStatus)Status; }
            set
            {
                Status = (int)value;
            }
        }
      
        public string StatusDesc { get; set; }
        public decimal? Score { get; set; }

        /// <summary>
        /// The cast to int truncates toward zero, so 87.9 gives 87 and -2.5 gives -2. A null Score
        /// gives null.
        /// </summary>
        public int? ScoreInt
        {
            get
            {
                if (Score != null)
                    return (int)Score.Value;
                return null;
            }
        }
        public decimal? ScorePass { get; set; }
        public string ScoreDesc { get; set; }
        public string Url { get; set; }
        public string UrlDownload { get; set; }
        public bool DownloadEnable { get; set; }
        public int? TypeId { get; set; }
        public string TypeName { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Publish is a byte, so only values 0 to 255 fit.
        /// </summary>
        public byte Publish { get; set; }
        public bool Avaible { get; set; }
        public string AvaibleMessage { get; set; }
        public string StatusMessage { get; set; }
        public string StatusColor { get; set; }

        public bool ResultScore { get; set; }
        public int? Duration { get; set; }
        public int? Page { get; set; }
    }


  
}
