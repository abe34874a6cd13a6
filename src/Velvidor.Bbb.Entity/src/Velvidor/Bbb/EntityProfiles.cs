/*
 * Registers AutoMapper maps from entity types to their model counterparts. Most maps copy members
 * with matching names. The two MeetingEntity maps instead pull values out of nested property
 * groups and derive a few values. Both of those maps carry identical member rules, so editing one
 * leaves the other out of step unless the change is repeated there.
 */
using AutoMapper;
using Velvidor.Bbb.Entity;

namespace Velvidor.Bbb {
  public class EntityProfiles : Profile {
    /// <inheritdoc />
    public EntityProfiles() {
      // These maps have no member rules, so only same-named members are filled and the rest keep
      // their defaults.
      CreateMap<MetricEntity, ServerMetric>();
      CreateMap<DurationProps, MeetingDuration>();
      CreateMap<RecordMeetingsEntity, MeetingRecording>();
      CreateMap<LockSettingsProps, MeetingLockSettings>();
      CreateMap<Metadata, MeetingMetaData>();
      // Running is the negation of MeetingEnded: MeetingEnded true gives Ended true and Running
      // false. StartTime and StartDate read the created values, so they always equal CreatedTime
      // and CreatedDate. Expression-based MapFrom guards null chains, so a null MeetingProp,
      // Password, VoiceProp or DurationProps leaves the dependent members at their defaults.
      CreateMap<MeetingEntity, Meeting>()
        .ForMember(t => t.ExternalId, s => s.MapFrom(sr => sr.MeetingProp.ExtId))
        .ForMember(t => t.MeetingName, s => s.MapFrom(sr => sr.MeetingProp.Name))
        .ForMember(t => t.Ended, s => s.MapFrom(sr => sr.MeetingEnded))
        .ForMember(t => t.IsBreakout, s => s.MapFrom(sr => sr.MeetingProp.IsBreakout))
        .ForMember(t => t.Running, s => s.MapFrom(sr => !sr.MeetingEnded))
        .ForMember(t => t.AttendeePW, s => s.MapFrom(sr => sr.Password.ViewerPass))
        .ForMember(t => t.ModeratorPW, s => s.MapFrom(sr => sr.Password.ModeratorPass))
        .ForMember(t => t.DialNumber, s => s.MapFrom(sr => sr.VoiceProp.DialNumber))
        .ForMember(t => t.VoiceBridge, s => s.MapFrom(sr => sr.VoiceProp.VoiceConf))
        .ForMember(t => t.TimeRemaining, s => s.MapFrom(sr => sr.DurationProps.TimeRemaining))
        .ForMember(t => t.Duration, s => s.MapFrom(sr => sr.DurationProps.Duration))
        .ForMember(t => t.CreatedTime, s => s.MapFrom(sr => sr.DurationProps.CreatedTime))
        .ForMember(t => t.CreatedDate, s => s.MapFrom(sr => sr.DurationProps.CreatedDate))
        .ForMember(t => t.StartTime, s => s.MapFrom(sr => sr.DurationProps.CreatedTime))
        .ForMember(t => t.StartDate, s => s.MapFrom(sr => sr.DurationProps.CreatedDate));
      // Same rules as the Meeting map, applied to MeetingDetails, including the derived Running
      // flag and the start values taken from the created values.
      CreateMap<MeetingEntity, MeetingDetails>()
        .ForMember(t => t.ExternalId, s => s.MapFrom(sr => sr.MeetingProp.ExtId))
        .ForMember(t => t.MeetingName, s => s.MapFrom(sr => sr.MeetingProp.Name))
        .ForMember(t => t.Ended, s => s.MapFrom(sr => sr.MeetingEnded))
        .ForMember(t => t.IsBreakout, s => s.MapFrom(sr => sr.MeetingProp.IsBreakout))
        .ForMember(t => t.Running, s => s.MapFrom(sr => !sr.MeetingEnded))
        .ForMember(t => t.AttendeePW, s => s.MapFrom(sr => sr.Password.ViewerPass))
        .ForMember(t => t.ModeratorPW, s => s.MapFrom(sr => sr.Password.ModeratorPass))
        .ForMember(t => t.DialNumber, s => s.MapFrom(sr => sr.VoiceProp.DialNumber))
        .ForMember(t => t.VoiceBridge, s => s.MapFrom(sr => sr.VoiceProp.VoiceConf))
        .ForMember(t => t.TimeRemaining, s => s.MapFrom(sr => sr.DurationProps.TimeRemaining))
        .ForMember(t => t.Duration, s => s.MapFrom(sr => sr.DurationProps.Duration))
        .ForMember(t => t.CreatedTime, s => s.MapFrom(sr => sr.DurationProps.CreatedTime))
        .ForMember(t => t.CreatedDate, s => s.MapFrom(sr => sr.DurationProps.CreatedDate))
        .ForMember(t => t.StartTime, s => s.MapFrom(sr => sr.DurationProps.CreatedTime))
        .ForMember(t => t.StartDate, s => s.MapFrom(sr => sr.DurationProps.CreatedDate));
    }
  }
}
