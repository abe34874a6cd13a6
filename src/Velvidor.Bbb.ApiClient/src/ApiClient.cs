/*
 * Calls a BigBlueButton server's HTTP API: each public action method picks an API action name and
 * a parameter object, then goes through one of three pipelines. Get fills a plain BbbResponse from
 * the reply. Data fills a BbbData response that also deserializes the XML body into a typed Data
 * value. ReqUrl only builds the signed URL and sends nothing. All three fill a missing server URL
 * and secret from this client, sign the query with a SHA-1 checksum and store any exception on the
 * response with SetError, so callers inspect the returned object instead of catching.
 */
using System;
using Velvidor.Bbb.Models;
using System.Collections.Generic;
using Velvidor.Bbb;
using Velvidor;
using System.Threading.Tasks;
using System.Net.Http;

namespace Velvidor.Bbb.ApiClient
{
    public class ApiClient
    {
        #region Properties
        /// <summary>
        /// Server root: Load appends "/bigbluebutton/api/&lt;action&gt;" after a slash, so this
        /// should be given without the API path.
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// Default secret for every request whose parameter has no ServerSecret; it is only hashed
        /// into the checksum and is never placed in the URL.
        /// </summary>
        public string Secret { get; set; }
        #endregion

        public ApiClient(string url, string secret)
        {
            Url = url;
            Secret = secret;
        }

        #region Actions
        public async Task<ApiInfo> Info()
        {
            // An empty action requests the API root URL itself; with no parameters the placeholder
            // query from Load is used.
            return await Get<ApiInfo>("");
        }
        public async Task<MeetingList> MeetingList()
        {
            return await Data<MeetingList, List<Meeting>>("getMeetings");
        }

        public async Task<MeetingInfo> MeetingInfo(string MeetingId)
        {
            // Data deserializes the reply into a single Meeting here, whereas MeetingList expects
            // a List<Meeting>.
            return await Data<MeetingInfo, Meeting, MeetingParamter>("getMeetingInfo", new MeetingParamter(MeetingId));
        }

        public async Task<MeetingRunning> MeetingRunning(string MeetingId)
        {
            return await Get<MeetingRunning, MeetingParamter>("isMeetingRunning", new MeetingParamter(MeetingId));
        }

        public async Task<MeetingEnd> MeetingEnd(string MeetingId)
        {
            MeetingParamter prms = new MeetingParamter(MeetingId);
            prms.Add("password", "tmp");

            return await Get<MeetingEnd, MeetingParamter>("end", prms);
        }

        public async Task<MeetingCreate> MeetingCreate(CreateParameter prm)
        {
            return await Data<MeetingCreate, Meeting, CreateParameter>("create", prm);
        }

        public async Task<Join> Join(JoinParameter prm)
        {
            return await Get<Join, JoinParameter>("join",prm);
        }

        public async Task<BbbResponse> JoinUrl(JoinParameter prm)
        {
            // This sets redirect on the caller's own parameter object, and it stays set after the
            // call; ReqUrl only returns the signed URL in ResponseUri.
            prm.redirect = "true";
            return await ReqUrl<JoinParameter>("join", prm);
        }

        public async Task<RecordingList> RecordingList(RecordingParameter prm)
        {
            return await Data<RecordingList, List<Record>, RecordingParameter>("getRecordings", prm);
        }

        public async Task<RecordingDelete> RecordingDelete(string RecordId)
        {
            var prm = new EmptyParameter();
            prm.Add("recordID", RecordId);
            return await Get<RecordingDelete, EmptyParameter>("deleteRecordings", prm);
        }

        public async Task<RecordingInfo> RecordingInfo(string RecordId)
        {
            // Same getRecordings action as RecordingList, but filtered by recordID and
            // deserialized into one Record rather than a list.
            var prm = new RecordingParameter();
            prm.Add("recordID", RecordId);
            return await Data<RecordingInfo, Record, RecordingParameter>("getRecordings", prm);
        }

        public async Task<HookList> HookList()
        {
            return await Data<HookList, List<Hook>>("hooks/list");
        }

        public async Task<HooksDestroy> HookDestroy(int HookId)
        {
            var prm = new EmptyParameter();
            prm.Add("hookID", HookId);
            return await Data<HooksDestroy, bool?, EmptyParameter>("hooks/destroy", prm);
        }

        public async Task<HooksCreate> HookCreate(HookCreate prm)
        {
            return await Data<HooksCreate, Hook, HooksCreateParameter>("hooks/create", prm);
        }
        #endregion

        /// <summary>
        /// Convenience overloads: each wraps a plain dictionary in an EmptyParameter so that
        /// Get&lt;R,P&gt; does the actual work.
        /// </summary>
        public async Task<R> Get<R>(string action) where R : BbbResponse
        {
            return await Get<R>(action, new Dictionary<string, string>());
        }

        public async Task<R> Get<R>(string action, string key, string value) where R : BbbResponse
        {
            var prms = new Dictionary<string, string>();
            prms.Add(key, value);
            return await Get<R>(action, prms);
        }

        public async Task<R> Get<R>(string action, Dictionary<string, string> prms) where R : BbbResponse
        {
            var p = new EmptyParameter(prms);
            return await Get<R, EmptyParameter>(action,p);
        }

        /// <summary>
        /// R needs a public parameterless constructor for Activator.CreateInstance. Action is set
        /// before Load because Load reads it for both the checksum and the URL path. Any exception
        /// from building, sending or parsing is stored with SetError, and the response is still
        /// returned.
        /// </summary>
        public async Task<R> Get<R,P>(string  action,P prm) where R : BbbResponse where P:BbbParameter
        {
            var response = (R) Activator.CreateInstance(typeof (R));
            response.Action = action;
            try
            {
                await Load(response,prm);
            }
            catch (Exception e)
            {
                response.SetError(e);
            }
            return response;
        }

        public async Task Load<P>(BbbResponse response,P prm) where P:BbbParameter
        {
            // Defaults come from this client only when the parameter has none, so a parameter can
            // point at another server; the values are written into the caller's object.
            if (string.IsNullOrEmpty(prm.ServerUrl)) prm.ServerUrl = Url;
            if (string.IsNullOrEmpty(prm.ServerSecret)) prm.ServerSecret = Secret;
            if (string.IsNullOrEmpty(prm.ServerUrl)) prm.ServerUrl = Url;
            var uri = prm.CreateUrl();
            // With no parameters the query would be empty, so a placeholder r=<number> entry is
            // used instead; Random seeded with 0 gives the same number on every call.
            if (string.IsNullOrEmpty(uri))
            {
                var r = new Random(0).Next(100).ToString();
                uri = $"r={r}";
            }
            // The checksum is SHA-1 of action, query and secret joined with no separators. For
            // example, action "isMeetingRunning", query "meetingID=m1" and secret "s" hash
            // "isMeetingRunningmeetingID=m1s". The same query string goes into the URL unchanged,
            // so the server can recompute a matching checksum.
            var chs = HashFx.getSha1(response.Action + uri + prm.ServerSecret);
            var ru = $"{prm.ServerUrl}/bigbluebutton/api/{response.Action}?{uri}&checksum={chs}";

            // RequestUri keeps the unsigned query and ResponseUri the full signed URL; both are
            // set before sending, so they are present even if the request throws.
            response.RequestUri = uri;
            response.ResponseUri = ru;
            // A new HttpClient is created per call, and the reply is parsed by the response's own
            // LoadMessage before the client is disposed.
            using (var client = new HttpClient())
            {
                var mss = await client.GetAsync(ru);
                await response.LoadMessage(mss);
            }
        }

        /// <summary>
        /// Same convenience overloads as Get, routed into Data&lt;R,T,P&gt; with an EmptyParameter.
        /// </summary>
        public async Task<R> Data<R, T>(string action) where R : BbbData<T, EmptyParameter>
        {
            return await Data<R, T>(action, new Dictionary<string, string>());
        }

        public async Task<R> Data<R, T>(string action, string key, string value) where R : BbbData<T, EmptyParameter>
        {
            var dics = new Dictionary<string, string>();
            dics.Add(key, value);
            return await Data<R, T>(action, dics);
        }

        public async Task<R> Data<R, T>(string action, Dictionary<string, string> prms) where R : BbbData<T, EmptyParameter>
        {
            var p = new EmptyParameter(prms);
            return await Data<R, T, EmptyParameter>(action, p);
        }

        /// <summary>
        /// Same flow as Get&lt;R,P&gt;, but R is a BbbData&lt;T,P&gt;, so the parameter is handed
        /// to LoadMessage and stored on the response, and the body is deserialized into Data of
        /// type T.
        /// </summary>
        public async Task<R> Data<R, T, P>(string action, P p) where R : BbbData<T, P> where P : BbbParameter
        {
            var response = (R)Activator.CreateInstance(typeof(R));
            response.Action = action;
            try
            {
                await LoadData<R, T, P>(response, p);
            }
            catch (Exception e)
            {
                response.SetError(e);
            }
            return response;
        }

        /// <summary>
        /// URL building and signing match Load; the only difference is the two-argument LoadMessage
        /// call that passes the parameter along.
        /// </summary>
        public async Task LoadData<R, T, P>(R response, P prm) where R : BbbData<T, P> where P : BbbParameter
        {
            if (string.IsNullOrEmpty(prm.ServerUrl)) prm.ServerUrl = Url;
            if (string.IsNullOrEmpty(prm.ServerSecret)) prm.ServerSecret = Secret;
            if (string.IsNullOrEmpty(prm.ServerUrl)) prm.ServerUrl = Url;
            var uri = prm.CreateUrl();
            if (string.IsNullOrEmpty(uri))
            {
                var r = new Random(0).Next(100).ToString();
                uri = $"r={r}";
            }
            var chs = HashFx.getSha1(response.Action + uri + prm.ServerSecret);
            var ru = $"{prm.ServerUrl}/bigbluebutton/api/{response.Action}?{uri}&checksum={chs}";

            response.RequestUri = uri;
            response.ResponseUri = ru;
            using (var client = new HttpClient())
            {
                var mss = await client.GetAsync(ru);
                await response.LoadMessage(mss, prm);
            }
        }

        public async Task<BbbResponse> ReqUrl(string action)
        {
            return await ReqUrl(action, new Dictionary<string, string>());
        }

        public async Task<BbbResponse> ReqUrl(string action, string key, string value)
        {
            var prms = new Dictionary<string, string>();
            prms.Add(key, value);
            return await ReqUrl(action, prms);
        }

        public async Task<BbbResponse> ReqUrl(string action, Dictionary<string, string> prms)
        {
            var p = new EmptyParameter(prms);
            return await ReqUrl<EmptyParameter>(action, p);
        }

        /// <summary>
        /// Always returns a plain BbbResponse. Nothing is fetched, so RequestUri and ResponseUri
        /// carry the result unless an exception is recorded.
        /// </summary>
        public async Task< BbbResponse> ReqUrl<P>(string action, P prm) where P : BbbParameter
        {
            var response = new BbbResponse();
            response.Action = action;
            try
            {
                await LoadUrl<P>(response,prm);
            }
            catch (Exception e)
            {
                response.SetError(e);
            }
            return response;
        }

        /// <summary>
        /// Signs exactly like Load but stops before any HTTP call; the awaited Task.FromResult
        /// completes at once.
        /// </summary>
        public async Task LoadUrl<P>(BbbResponse response, P prm) where P:BbbParameter
        {
            if (string.IsNullOrEmpty(prm.ServerUrl)) prm.ServerUrl = Url;
            if (string.IsNullOrEmpty(prm.ServerSecret)) prm.ServerSecret = Secret;
            if (string.IsNullOrEmpty(prm.ServerUrl)) prm.ServerUrl = Url;
            var uri = prm.CreateUrl();
            if (string.IsNullOrEmpty(uri))
            {
                var r = new Random(0).Next(100).ToString();
                uri = $"r={r}";
            }
            var chs = HashFx.getSha1(response.Action + uri + prm.ServerSecret);
            var ru = $"{prm.ServerUrl}/bigbluebutton/api/{response.Action}?{uri}&checksum={chs}";

            response.RequestUri = uri;
            response.ResponseUri = ru;
            await Task.FromResult(ru);
        }
    }
}
