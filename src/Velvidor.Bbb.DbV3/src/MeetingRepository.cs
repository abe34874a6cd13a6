/*
 * Reads meetings and their related user, camera, voice, screenshare, presentation, poll and chat
 * data through the EF Core context, on top of a generic search repository that supplies Query,
 * Find, FindAsync and SearchAsync. Results come back wrapped in DataResult or SearchResult, and
 * the methods that catch exceptions report them through OnError on the result instead of throwing.
 * The generic find and search paths rely on the FindQuery, FindKey and SearchQuery overrides to
 * key meetings by MeetingId and to filter them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Velvidor.Data;
using Velvidor.DependencyInjection;
namespace Velvidor.Bbb;

public class MeetingRepository(ILazyServiceProvider serviceProvider) : EfSearchRepository<BbbContext, Meeting, string, MeetingView, MeetingSearch>(serviceProvider), IMeetingRepository
{
    public async Task<DataResult<MeetingDetails>> ExternalAsync(string ExternalId)
    {
        // On success the result from FindAsync is returned directly, so this object is only
        // returned when the query throws, carrying the error.
        var result = new DataResult<MeetingDetails>("meeting.external");
        try
        {
            // Matches on ExtId, so the lookup is by the external identifier and not by MeetingId.
            var query = this.Query<Meeting>().Where(t => t.ExtId == ExternalId);
            return await this.FindAsync<Meeting, MeetingDetails>(query);
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
        return result;
    }

    public async Task<DataResult<bool>> IsRunningAsync(string MeetingId)
    {
        var result = new DataResult<bool>("meeting.isrunning");
        try
        {
            var meeting = await FindEntityAsync(MeetingId);
            // When the lookup failed or found nothing, Data keeps its default of false and the
            // result is still marked successful, so a missing meeting reads as not running.
            if (meeting.IsSuccess && meeting.Data != null)
            {
                // Reads Ended.Value, so a meeting whose Ended is null raises an exception that the
                // catch reports through OnError.
                result.Data = !meeting.Data.Ended.Value;
            }

            result.OnSuccess();
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
        return result;
    }
    protected int VideoCount()
    {
        // Counts camera stream ids whose MeetingId matches any meeting row, ended or not; the ids
        // are loaded with ToList and counted in memory.
        return (from stream in this.Query<UserCamera>(false, false).AsQueryable()
                join meeting in this.Query<Meeting>() on stream.MeetingId equals meeting.MeetingId
                select stream.StreamId).ToList().Count();
    }

    /// <summary>
    /// Counts over the meetings that have not ended: users currently in them, by role, and their
    /// open screenshares, joined voice users, presentations, polls and chat messages.
    /// </summary>
    public async Task<DataResult<MeetingMetrics>> Metrics()
    {
        var result = new DataResult<MeetingMetrics>("meeting.metrics");
        try
        {
            // This query is not executed here: each count below embeds it as a subquery, and it
            // keeps meetings whose Ended is false or null, so every count is a separate database
            // round trip, awaited one after another.
            var live = this.Query<Meeting>().Where(t => t.Ended != true).Select(t => t.MeetingId);
            var users = this.Query<User>().Where(t => t.CurrentlyInMeeting == true && live.Contains(t.MeetingId));
            // Roles are compared as exact strings, so a user with any other role is counted in
            // ParticipantCount only.
            result.Data = new MeetingMetrics
            {
                MeetingCount = await live.CountAsync(),
                ParticipantCount = await users.CountAsync(),
                ModeratorCount = await users.CountAsync(t => t.Role == "MODERATOR"),
                ViewerCount = await users.CountAsync(t => t.Role == "VIEWER"),
                VideoCount = VideoCount(),
                ScreenCount = await this.Query<Screenshare>().CountAsync(t => t.StoppedAt == null && live.Contains(t.MeetingId)),
                VoiceCount = await this.Query<UserVoice>().CountAsync(t => t.Joined == true && live.Contains(t.MeetingId)),
                PresentationCount = await this.Query<PresPresentation>().CountAsync(t => live.Contains(t.MeetingId)),
                PollCount = await this.Query<Poll>().CountAsync(t => live.Contains(t.MeetingId)),
                MessageCount = await this.Query<ChatMessage>().CountAsync(t => live.Contains(t.MeetingId)),
            };
            result.OnSuccess();
        }
        catch (Exception ex)
        {
            result.OnError(ex);
        }
        return result;
    }
    public override IQueryable<Meeting> FindQuery(IQueryable<Meeting> query, string id)
    {
        return query.Where(o => o.MeetingId == id);
    }

    public override string FindKey(Meeting entity)
    {
        return entity.MeetingId;
    }

    public override IQueryable<Meeting> SearchQuery(IQueryable<Meeting> query, MeetingSearch search)
    {
        if (!string.IsNullOrEmpty(search.SearchText))
        {
            // A substring match on Name, translated by the EF Core provider.
            query = query.Where(o => o.Name.Contains(search.SearchText));
        }

        // The filters that are set combine with AND; for example, Ended=false with IsBreakout null
        // returns all running meetings, breakout or not.
        if (search.Ended.HasValue)
        {
            query = query.Where(o => o.Ended == search.Ended);
        }

        if (search.IsBreakout.HasValue)
        {
            query = query.Where(o => o.IsBreakout == search.IsBreakout);
        }

        return query;
    }
    /// <summary>
    /// Results are sorted by DefaultOrder from the base repository.
    /// </summary>
    public async Task<SearchResult<MeetingDetails>> SearchWithDetailsAsync(MeetingSearch search)
        => await this.SearchAsync<Meeting, MeetingDetails, MeetingSearch>(search, DefaultOrder);

    /// <summary>
    /// Details maps to MeetingDetails, which adds the attendee list, while Find maps to the lighter
    /// MeetingView.
    /// </summary>
    public DataResult<MeetingDetails> Details(string id)
        => this.Find<Meeting, string, MeetingDetails>(id);

    public async Task<DataResult<MeetingDetails>> DetailsAsync(string id)
        => await this.FindAsync<Meeting, string, MeetingDetails>(id);

    public DataResult<MeetingView> Find(string id)
        => this.Find<Meeting, string, MeetingView>(id);

    public async Task<DataResult<MeetingView>> FindAsync(string id)
        => await this.FindAsync<Meeting, string, MeetingView>(id);
}
