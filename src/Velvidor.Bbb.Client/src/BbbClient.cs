/*
 * Wraps a BigBlueButton management REST service in one class whose methods each call a
 * Refit-generated endpoint and never let an exception escape. Every method follows the same path.
 * It builds a default result object labelled with an operation name, then replaces it with the
 * server's deserialized result when the awaited call succeeds. If the call throws, it records the
 * caught exception on the default through SetError and returns that instead. The four API
 * properties read Url each time they are used, so a changed Url applies to the next call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;
using Velvidor.Bbb.ApiClient;
using Velvidor.Bbb.Client;
using Velvidor.Bbb.Models;


namespace Velvidor.Bbb
{
    /// <summary>
    /// Methods need no particular order and keep no state between calls besides the two properties,
    /// so one instance can issue independent requests in any sequence.
    /// </summary>
    public class BbbClient : IBbbClient
    {
        /// <summary>
        /// Base address handed to Refit on every endpoint access, so it must be a valid absolute
        /// URL by the time a method runs. A bad value only surfaces as an error result, because the
        /// client is built inside each method's try block.
        /// </summary>
        public string Url { get; set; }
        public string Secret { get; set; }

        /// <summary>
        /// Stores both values without checking them, so null or malformed input fails later, per
        /// call, rather than here.
        /// </summary>
        public BbbClient(string url, string secret)
        {
            Url = url;
            Secret = secret;
        }

        public ServerApi  ServerApi
        {
            // Each get calls RestService.For again, so every request builds a fresh Refit client
            // for the current Url instead of reusing a cached one.
            get => RestService.For<ServerApi>(Url);
        }

        public MeetingApi MeetingApi
        {
            get => RestService.For<MeetingApi>(Url);
        }

        public RecordingApi RecordingApi
        {
            get => RestService.For<RecordingApi>(Url);
        }

        public MetricApi MetricApi
        {
            get => RestService.For<MetricApi>(Url);
        }

        /// Basic information about the BigBlueButton server and its capabilities.
        /// Server information
        public async Task<ApiData<ServerInfo>> ServerInfo()
        {
            // Created before the call so there is an object to carry the error if the request
            // throws. The label string identifies the operation in that result.
            var response = new ApiData<ServerInfo>("server.info");
            try
            {
                // On success the server's object replaces the default entirely, so anything set on
                // the default above is discarded.
                response = await ServerApi.Info();
            }
            catch (Exception e)
            {
                // Catches every exception type. That includes network failures, Refit's exceptions
                // for non-success status codes and failures while creating the client from Url.
                response.SetError(e);
            }

            // Both paths return the same result type, so callers check the object's error state
            // rather than wrapping calls in try/catch.
            return response;
        }

        /// Service Information
        public async Task<ApiData<ServerDetails>> ServerDetails()
        {
            var response = new ApiData<ServerDetails>("server.details");
            try
            {
                // The ! only silences nullable warnings. If Details() handed back a null task,
                // awaiting it would throw a NullReferenceException, which the catch below turns
                // into an error result like any other failure.
                response = await ServerApi.Details()!;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// List of the applications configured for a BigBlueButton server.
        /// Server applications list.
        public async Task<ApiData<List<ServerApp>>> ServerApps()
        {
            var response = new ApiData<List<ServerApp>>("server.apps");
            try
            {
                response = await ServerApi.Apps();
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Information about the running device metrics for the server.
        /// Server device metrics.
        public async Task<ApiData<DeviceMetric>> ServerDevice()
        {
            var response = new ApiData<DeviceMetric>("server.device");
            try
            {
                response = await ServerApi.Device()!;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Information about the device drive metrics for the server.
        /// Drive information
        public async Task<ApiData<List<DeviceDrive>>> ServerDrives()
        {
            var response = new ApiData<List<DeviceDrive>>("server.drives");
            try
            {
                response = await ServerApi.Drives();
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Information about the latest update to this server.
        /// Latest version
        public async Task<ApiData<ServerInfo>> ServerUpdateInfo()
        {
            var response = new ApiData<ServerInfo>("server.updateinfo");
            try
            {
                response = await ServerApi.UpdateInfo();
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Update
        public async Task<ApiData<string>> ServerUpdateApi()
        {
            var response = new ApiData<string>("server.updateapi");
            try
            {
                response = await ServerApi.UpdateApi();
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// <summary>
        /// Uses the same label-then-replace pattern with the non-generic response type, for an
        /// operation that returns no payload.
        /// </summary>
        public async Task<ApiResponse> ServerCleanUp()
        {
            var response = new ApiResponse("server.cleanup");
            try
            {
                // The argument is fixed at false here, so callers of this method cannot choose the
                // other value.
                response = await ServerApi.CleanUp(false);
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Create a new conference / meeting (room)
        public async Task<ApiData<Meeting>> MeetingCreate(CreateParameter create)
        {
            var response = new ApiData<Meeting>("meeting.create");
            try
            {
                // The create parameters go to the endpoint unchanged with no validation here.
                // Missing or bad fields are reported by the server or by Refit's serialization as
                // an error result.
                response = await MeetingApi.Create(create);
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Get a list of all current meetings
        public async Task<ApiList<Meeting>> MeetingList()
        {
            var response = new ApiList<Meeting>("meeting.list");
            try
            {
                response = await MeetingApi.List();
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Get a list of all current meetings
        public async Task<ApiData<List<MeetingDetails>>> MeetingListDetails()
        {
            var response = new ApiData<List<MeetingDetails>>("meeting.listdetails");
            try
            {
                response = await MeetingApi.ListDetails()!;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Get the details about this meeting.
        public async Task<ApiData<MeetingDetails>> MeetingDetails(string MeetingId)
        {
            var response = new ApiData<MeetingDetails>("meeting.details");
            try
            {
                response = await MeetingApi.Details(MeetingId)!;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Check if a meeting (room) is currently running.
        public async Task<ApiData<bool>> MeetingRunning(string MeetingId)
        {
            var response = new ApiData<bool>("meeting.running");
            try
            {
                // On failure the returned object is the default built above. Callers should
                // therefore check its error state before trusting the bool, since a failed request
                // and a stopped meeting are told apart only by that state.
                response = await MeetingApi.Running(MeetingId)!;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Delete the specified recording/meeting.
        /// ID of the recording to look for.
        public async Task<ApiResponse> RecordDelete(string RecordId)
        {
            var response = new ApiResponse("recording.delete");
            try
            {
                // The id is forwarded without a null or empty check, so such input is judged by
                // Refit or the server and comes back as an error result.
                response = await RecordingApi.Delete(RecordId);
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Get the details about this record/meeting.
        /// ID of the recording to look for.
        public async Task<ApiData<Record>> Record(string RecordId)
        {
            var response = new ApiData<Record>("recording.record");
            try
            {
                response = await RecordingApi.Details(RecordId)!;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Get a list of all records/recordings
        public async Task<ApiList<Record>> RecordList(RecordState state, int page = 1, int size = 10)
        {
            // Page and size are forwarded as given without range checks. With the defaults,
            // RecordList(state) asks for page 1 with 10 items, while RecordList(state, 3, 25) asks
            // for page 3 with 25 items.
            var response = new ApiList<Record>("recording.list");
            try
            {
                response = await RecordingApi.List(state, page, size);
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Get stats about the recordings.
        public async Task<ApiData<RecordingStats>> RecordingStats()
        {
            var response = new ApiData<RecordingStats>("recording.stats");
            try
            {
                response = await RecordingApi.Stats()!;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Get the current recording states of the meetings on the server.
        /// State of the recording.
        public async Task<ApiList<RecordStateView>> RecordingStates(RecordState state)
        {
            var response = new ApiList<RecordStateView>("recording.stats");
            try
            {
                response = await RecordingApi.States(state);
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Get the files related to a recording state.
        /// ID of the recording state to look for.
        public async Task<ApiList<RecordFile>> RecordingStateFiles(string state)
        {
            // The state is passed here as a string ID, unlike the RecordState enum taken by
            // RecordingStates.
            var response = new ApiList<RecordFile>("recording.statefiles");
            try
            {
                response = await RecordingApi.StateFiles(state);
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Get metrics of the day for this server instance.
        public async Task<ApiData<List<ServerMetric>>> MetricToday()
        {
            var response = new ApiData<List<ServerMetric>>("metric.today");
            try
            {
                // Today takes no argument, so the server decides which day counts as today.
                // MetricDay below lets the caller choose the day instead.
                response = await MetricApi.Today();
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Get metrics of the day for this server instance.
        /// Day on which the metrics should be queried.
        public async Task<ApiData<List<ServerMetric>>> MetricDay(DateTime day)
        {
            var response = new ApiData<List<ServerMetric>>("metric.day");
            try
            {
                // The DateTime is passed as is, including any time part and its Kind. How it is
                // formatted into the request is left to Refit.
                response = await MetricApi.Day(day);
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Get metrics for the current measurement point.
        public async Task<ApiData<ServerMetric>> MetricCurrent()
        {
            var response = new ApiData<ServerMetric>("metric.current");
            try
            {
                response = await MetricApi.Current()!;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

        /// Delete old metrics.
        public async Task<ApiResponse> MetricClean()
        {
            var response = new ApiResponse("metric.clean");
            try
            {
                // Uses the same null-forgiving await as elsewhere, so a null task from Clean()
                // would also end as an error result rather than an exception.
                response = await MetricApi.Clean()!;
            }
            catch (Exception e)
            {
                response.SetError(e);
            }

            return response;
        }

    }
}
