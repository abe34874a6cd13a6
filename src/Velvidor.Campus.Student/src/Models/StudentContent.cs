/*
 * Models for playing content and tracking playback. EnrollmentPlay ties a session Guid and an
 * enrollment to a list of SessionPlay records. Each SessionPlay holds start and last positions and
 * times, and both classes are marked Serializable. StudentContent extends StudentBase with
 * container placement, scores and playback totals, and AttHtml builds an attendance text from
 * AttFormat.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Velvidor.Data;
using Velvidor.Domain.Plan.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.Models
{
    public class ContentItem
    {
        public int ContentId { get; set; }
        public string Url { get; set; }
    }

    public class ContentPlay
    {
        public string Url { get; set; }
    }
    [Serializable]
    public class EnrollmentPlay
    {
        public int? Duration { get; set; }
        public int? EnrollmentId { get; set; }
        public Guid SessionId { get; set; }
        public List<SessionPlay> Plays { get; set; }
    }
    [Serializable]
    public class SessionPlay
    {
        /// <summary>
        /// Parameterless constructor, usable by serializers and object initializers that create the
        /// instance first and set its properties afterwards.
        /// </summary>
        public SessionPlay()
        {
            
        }
        /// <summary>
        /// Starts a play at a given position. The decimal is cast to int, dropping the fraction, so
        /// 12.7 becomes 12 for both StartPos and LastPos. Both times read the local DateTime.Now
        /// separately, so they can differ by a tick.
        /// </summary>
        public SessionPlay(decimal start)
        {
            StartPos = (int)start;
            StartTime = DateTime.Now;
            Lasttime = DateTime.Now;
            LastPos = (int)start;
        }

        public int StartPos { get; set; }
        public int LastPos { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime Lasttime { get; set; }
    }
    public class StudentContent : StudentBase
    {
        public int? ContentId { get; set; }
        public int ContentIndex { get; set; }
        
        public int? ContainerId { get; set; }
        public string ContainerTitle { get; set; }
        public int ContainerIndex { get; set; }

        public string TypeGroupName { get; set; }
        public int? TypeGroup { get; set; }

        public int? FileId { get; set; }
      

        public DateTime? StartDate { get; set; }


        public int ScorePercent { get; set; }
        public string ScoreData { get; set; }

        public int? PlayTime { get; set; }
        public int? PlayTotal { get; set; }
        public int? PlayLast { get; set; }
        public string PlayData { get; set; }

        public bool Progress { get; set; }
        public bool AttTime { get; set; }
        public string AttFormat { get; set; }

        /// <summary>
        /// Builds the attendance text from AttFormat. When AttTime is on, a PlayTime over 60 gives
        /// whole minutes with "dk" (150 gives 2), a PlayTime of 1 to 60 gives seconds with "sn",
        /// and a null or non-positive PlayTime gives an empty string. When AttTime is off, an
        /// AttCount above 1 is formatted instead. A null AttFormat always yields an empty string.
        /// </summary>
        public string AttHtml
        {
            get
            {
                if (AttTime && AttFormat != null)
                {
                    if (PlayTime!=null &&  PlayTime > 0)
                        if (PlayTime > 60)
                            return string.Format(AttFormat, (PlayTime.Value / 60), "dk");
                        else
                            return string.Format(AttFormat, PlayTime.Value, "sn");
                }
                else if (AttCount > 1 && AttFormat != null)
                {
                    // This branch passes a single argument, so here AttFormat may only use index
                    // 0, whereas the time branch supplies two arguments.
                    return string.Format(AttFormat, AttCount);
                }
                return "";
            }
        }
        public string ProgressFormat { get; set; }
       
        

        public bool LiveBased { get; set; }
        public int TimeStatus { get; set; }

        public string PKey { get; set; }
       
        
        public int? WeekStart { get; set; }
        public int? WeekEnd { get; set; }

        public int OpenFormat { get; set; }
    }
}
