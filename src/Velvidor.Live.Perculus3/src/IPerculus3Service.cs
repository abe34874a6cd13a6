/*
 * Declares the operations a live-class backend offers: provider cache reset, join URLs, a
 * time-window check, session creation, lookup and deletion, file upload, attendee registration and
 * session statistics. Most calls take a provider or client id string that selects the provider
 * account, and most return an APResult wrapper.
 */
using System;
using Velvidor.Data;
using Velvidor.Live.Models;
using Velvidor.Models;
using Velvidor.Perculus3;

namespace Velvidor.Live.Perculus3
{
    public interface IPerculus3Service
    {
        bool ResetProvider(string id);
        string Url(string id);
        string Url(string id, string code);
        VCStarted CheckTime(int? id, DateTime startDate, int duration);
        APResult<SessionResponse> SessionCreate(VClass vc);
        APResult<SessionResponse> SessionGet(VClass vc);
        APResult SessionDelete(string clientid, string id);
        APResult<string> Upload(FileUpload file);
        APResult<AttendeeResponse> AttendeeUser(string id, Guid sessionid, string role, string name, string surname, string email);
        APResult<AttendeeResponse> AttendeeCreate(AttendeeCreate att);
        APResult<SessionStatView> SessionStats(string clientid, string id);
        APResult<SessionStatView> SessionStatsAttendees(string clientid, string id);
        APResult<SessionStatView> SessionStatsAttendee(string clientid, string id, string email);
    }
}
