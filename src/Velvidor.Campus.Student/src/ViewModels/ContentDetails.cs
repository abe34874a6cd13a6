/*
 * Carries one content item of a course enrollment to its view: course and group identity,
 * enrollment and session ids, playback figures, the item's type, URL and display height, and the
 * list of sibling StudentContent entries. Contents has no initializer, so it stays null until
 * assigned.
 */
using Velvidor.Campus.Models;
using System.Collections.Generic;
using Velvidor.Campus.Student.Models;
using System;

namespace Velvidor.Campus.Student.ViewModels
{
    public class ContentDetails
    {        
        public int AttCount { get; set; }
        public int CEId { get; set; }
        public int CourseId { get; set; }
        public int CModeId { get; set; }
        public int? GroupId { get; set; }
        public bool Progress { get; set; }
        public string CourseName { get; set; }
        public string GroupName { get; set; }

        public Guid? SessionId { get; set; }
        public int EnrollmentId { get; set; }

        public int Duration { get; set; }
        public int PlayTime { get; set; }
        public int PlayTotal { get; set; }
        public int PlayLast { get; set; }
        public string PlayData { get; set; }


        public int? ContentId { get; set; }
        public int TypeGroup { get; set; }
        /// <summary>
        /// Maps 1 to Media, 2 to Document, 3 to Link and 5 to Embed; every other value, including 0
        /// and 4, falls through to File.
        /// </summary>
        public string TypeGroupName
        {
            get
            {
                if (TypeGroup == 1) return "Media";
                if (TypeGroup == 2) return "Document";
                if (TypeGroup == 3) return "Link";
                if (TypeGroup == 5) return "Embed";

                return "File";
            }
        }
        public int TypeId { get; set; }

        public string ContentName { get; set; }
        public string Url { get; set; }

        public int Height { get; set; }

        public List<StudentContent> Contents { get; set; }
        public string LogView { get; set; }
        public int Status { get; set; }
        public bool TermWeekly { get; set; }
        public int TermWeek { get; set; }
        public int OpenFormat { get; set; }
    }
}
