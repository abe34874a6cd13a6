/*
 * Provides a reusable AutoMapper step that fills a MeetingView, or a type derived from it, from a
 * Meeting. Some fields are renamed or read from nested voice and policy objects, and the counts
 * come from the meeting's collections.
 */
using System.Linq;
using AutoMapper;

namespace Velvidor.Bbb;

public static class VelvidorBbbPostgresProfileExtensions
{
    /// <summary>
    /// T is constrained to MeetingView, so a map to a derived view can call this and then chain its
    /// own ForMember rules onto the returned expression.
    /// </summary>
    public static IMappingExpression<Meeting, T> MeetingView<T>(this IMappingExpression<Meeting, T> config)
        where T : MeetingView
    {
        // ParticipantCount and ModeratorsCount include every user, joined or not, while
        // ListenerCount and VoiceCount split only joined users by ListenOnly. For example, three
        // users with two joined, one of them listen-only, give 3 participants, 1 listener and 1
        // voice.
        return config
      .ForMember(des => des.ExternalId, src => src.MapFrom(x => x.ExtId))
      .ForMember(des => des.MeetingName, src => src.MapFrom(x => x.Name))
      .ForMember(des => des.CreatedDate, src => src.MapFrom(x => x.CreatedAt))
      .ForMember(des => des.DialNumber, src => src.MapFrom(x => x.MeetingVoice.DialNumber))
      .ForMember(des => des.Duration, src => src.MapFrom(x => x.DurationInSeconds))
      .ForMember(des => des.MaxUsers, src => src.MapFrom(x => x.MeetingUsersPolicies.MaxUsers))
      .ForMember(des => des.Recording, src => src.MapFrom(x => x.MeetingRecordingPolicies.Record))
      .ForMember(des => des.Running, src => src.MapFrom(x => !x.Ended))
      .ForMember(des => des.StartDate, src => src.MapFrom(x => x.CreatedAt))
      .ForMember(des => des.StartTime, src => src.MapFrom(x => x.CreatedTime))
      .ForMember(des => des.HasUserJoined, src => src.MapFrom(x => x.User.Any(u => u.Joined.Value)))
      .ForMember(des => des.ListenerCount, src => src.MapFrom(x => x.User.Count(t => t.Joined.Value && t.UserVoice.ListenOnly.Value)))
      .ForMember(des => des.VoiceCount, src => src.MapFrom(x => x.User.Count(t => t.Joined.Value && !t.UserVoice.ListenOnly.Value)))
      .ForMember(des => des.MessageCount, src => src.MapFrom(x => x.Chat.Count))
      .ForMember(des => des.ModeratorsCount, src => src.MapFrom(x => x.User.Count(t => t.Role == "MODERATOR")))
      .ForMember(des => des.ParticipantCount, src => src.MapFrom(x => x.User.Count))
      .ForMember(des => des.PresentationCount, src => src.MapFrom(x => x.PresPresentation.Count))
      .ForMember(des => des.ScreenCount, src => src.MapFrom(x => x.Screenshare.Count))
      .ForMember(des => des.VideoCount, src => src.MapFrom(x => x.User.Sum(s => s.UserCamera.Count)))
      .ForMember(des => des.PollCount, src => src.MapFrom(x => x.User.Sum(u => u.Poll.Count)));

    }
}
