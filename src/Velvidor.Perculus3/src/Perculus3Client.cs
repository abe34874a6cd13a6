/*
 * Wraps a remote session API over HTTP: creating, reading and deleting sessions, registering
 * attendees, querying session reports and uploading files. Most calls go through the base class's
 * generic TGet/TPost/TDelete helpers, while Upload posts on the shared Client directly.
 * Authentication state is a bearer token plus expiry held on the instance. Auth reuses that token
 * while it is unexpired and otherwise calls AuthRefresh, which posts credentials and, through
 * AuthSuccess, sets the token as the Client's default Authorization header. AuthClear empties the
 * token so the next Auth call fetches a new one; AuthFail and Warn both call it. Every log entry
 * is merged with the settings identifiers and the current expiry from LogParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Velvidor.Perculus3
{
	public class Perculus3Client : Perculus3ClientBase
	{
		public Perculus3Settings? Settings { get; set; }

		/// <summary>
		/// The base class receives the logger and the service Url, and ClientId is copied from
		/// settings. Methods that read Settings later dereference it directly, so it is expected to
		/// stay set after construction.
		/// </summary>
		public Perculus3Client(Perculus3Settings settings, ILogger logger)
			: base(logger, settings.Url)
		{
			Settings = settings;
			ClientId = settings.ClientId;
		}

		
		public APResult<SessionResponse> SessionCreate(SessionCreate session)
		{
			return TPost<SessionCreate, SessionResponse>("/xapi/session", session);
		}
		public APResult<SessionResponse> SessionGet(String id)
		{
			return TGet<SessionResponse>(String.Format("/xapi/session/{0}", id));
		}
		public APResult<SessionResponse> GetSessionByStringId(String id)
		{
			return TGet<SessionResponse>(String.Format("/xapi/session/GetSessionByStringId?session_id={0}", id));
		}
		public APResult SessionDelete(String id)
		{
			return TDelete(String.Format("/xapi/session/{0}", id));
		}
		#region Attendee
		/// <summary>
		/// Builds the attendee join link by plain concatenation, so a code "ABC" gives Url +
		/// "/app/?c=ABC". The code is not escaped.
		/// </summary>
		public String AttendeeUrl(String code)
		{
			return Url + "/app/?c=" + code;
		}
		public async Task<APResult<string>> Attendee(AttendeeCreate att)
		{
			// The session id is upper-cased before it goes into the path, and the response body is
			// returned as a raw string.
			return await TPostAsync<AttendeeCreate, string>(String.Format("/xapi/session/{0}/attendee/", att.sessionId.ToUpper()), att);
		}
		/// <summary>
		/// Posts one attendee to the single-attendee endpoint, which answers with the attendance
		/// code as a string. On success that code is wrapped in an AttendeeResponse together with
		/// its join Url. On failure only Success and Message are copied and Data stays unset.
		/// </summary>
		public async Task<APResult<AttendeeResponse>> AttendeeSingle(AttendeeCreate att) 
        {
			var resp = await TPostAsync<AttendeeCreate, string>(String.Format("/xapi/session/{0}/attendee/", att.sessionId.ToUpper()), att);
			var result = new APResult<AttendeeResponse>(resp.Success, resp.Message);
			if (result.Success)
            {
				result.Data = new AttendeeResponse();
				result.Data.Code = resp.Data;
				result.Data.Url = AttendeeUrl(result.Data.Code);
			}
			return result;
		}

		public async Task<APResult<AttendeeResponse>> AttendeeCreate(AttendeeCreate att)
        {
			// Only a Version of exactly "1" uses the single endpoint. Any other value, including
			// null, goes to the batch endpoint.
			if (Settings.Version == "1")
				return await AttendeeSingle(att);
			else
				return await AttendeesCreate(att);
        }
		/// <summary>
		/// Sends the one attendee through the batch endpoint as a one-item list and maps the reply
		/// back to a single AttendeeResponse. The session and client ids are taken from the
		/// request, not from the reply.
		/// </summary>
		public async Task<APResult<AttendeeResponse>> AttendeesCreate(AttendeeCreate att)
		{
			var sitems = new List<AttendeeCreate>();
			sitems.Add(att);
			var resp = await AttendeesCreate(att.sessionId, sitems);

			if(resp.Success)
            {
				// The call counts as a success only when exactly one approved entry comes back.
				// Zero entries (the server rejected the attendee) or two entries take the
				// "Rejected" branch, even though the HTTP call itself succeeded.
				if (resp.Data != null && resp.Data.approved != null && resp.Data.approved.Count == 1)
                {
					var item = resp.Data.approved.FirstOrDefault();
					return new APResult<AttendeeResponse>()
					{
						Success = resp.Success,
						Message = resp.Message,
						Error = resp.Error,
						Data = new AttendeeResponse()
						{ 
							Code = item.attendance_code, 
							Url = AttendeeUrl(item.attendance_code), 
							SessionId = att.sessionId, 
							ClientId = att.ClientId 
						}
					};
				}
                else
                {
					return new APResult<AttendeeResponse>()
					{
						Success = false,
						Message = "Rejected",
						Error =  resp.Error,
					};
				}
			}
            else
            { 
				return new APResult<AttendeeResponse>()
				{
					Success = resp.Success,
					Message = resp.Message,
					Error =  resp.Error,
				};
			}
		}
		public async Task<APResult<AttendeesResponse>> AttendeesCreate(String id, List<AttendeeCreate> atts)
		{
			// The list is serialized as the request body, and the session id is upper-cased in the
			// path just as in the single-attendee call.
			return await TPostAsync<List<AttendeeCreate>, AttendeesResponse>(String.Format("/xapi/session/{0}/attendees/", id.ToUpper()), atts);
		}
		public async Task<APResult<String>> Attendees(String id)
		{
			return await TGetAsync<String>(String.Format("/xapi/session/{0}/attendee", id.ToUpper()));
		}
		#endregion

		#region Analytics

		#region Analytics
		public async Task<APResult<SessionStatView>> SessionStats(String id)
		{
			return await TGetAsync<SessionStatView>(String.Format("/xapi/report/session/{0}", id.ToUpper()));
		}
		public async Task<APResult<SessionStatView>> SessionStatsAttendees(String id)
		{
			return await TGetAsync<SessionStatView>(String.Format("/xapi/report/session/{0}/attendees", id.ToUpper()));
		}
		public async Task<APResult<SessionStatView>> SessionStatsAttendee(String id, String email)
		{
			// The email is inserted into the path segment as given, without escaping.
			return await TGetAsync<SessionStatView>(String.Format("/xapi/report/session/{0}/attendee/{1}", id.ToUpper(), email));
		}
		#endregion
		#endregion

		public async Task<APResult<string>> Upload(FileUpload file)
		{
			// The result starts as a failure with message "none" and is only changed by OnSuccess,
			// OnWarn or Denied below.
			APResult<string> result = new APResult<string>(false, "none");
			// Auth also refreshes the Authorization header on Client, so it must run before the
			// PostAsync below.
			if (Auth())
			{
				var formData = new MultipartFormDataContent();
				using var fileContent = new StreamContent(File.OpenRead(file.FilePath));
				// The whole file is read into memory, blocking on .Result, and then wrapped as
				// byte content under the form field "uploads[]" with the file's own name.
				var fileBytes = new ByteArrayContent(fileContent.ReadAsByteArrayAsync().Result);
				fileBytes.Headers.ContentType = MediaTypeHeaderValue.Parse("multipart/form-data");
				formData.Add(fileBytes, "uploads[]", Path.GetFileName(file.FilePath));
				// The metadata travels as a URL-encoded part inside the same multipart body. Size
				// is sent in its ToString form, and directory and shared are always "false".
				var parameters = new FormUrlEncodedContent(new Dictionary<string, string>()
				{
					{"dir_id", file.dir_id},
					{"session_id", file.session_id},
					{"name", file.name},
					{"description", file.description},
					{"type", file.type},
					{"size", file.size.ToString()},
					{"directory", "false"},
					{"shared", "false"},
					{"icon", file.icon},
					{"path", file.path},
				});
				formData.Add(parameters);
				var response = await Client.PostAsync("upload", formData);
				if (response.IsSuccessStatusCode)
				{
					String? back = await ContentData<string>(response.Content);
					result.OnSuccess(back);
				}
				else
				{
					// The warning text is the status name, a colon and the response body, for
					// example "NotFound:" followed by the body.
					String ok = response.StatusCode.ToString() + ":";
					ok += await response.Content.ReadAsStringAsync();
					result.OnWarn(ok);
				}
			}
			else
            {
				result.Denied();
			}
			return result;
		}
        #region Auth
        /// <summary>
        /// Token and Expire are the auth state shared by Auth, AuthSuccess and AuthClear. A null
        /// Expire makes Auth reauthenticate on every call.
        /// </summary>
        public String? Token { get; protected set; }
		public DateTime? Expire { get; protected set; }

		#region Auth
		public HttpContent AuthContent()
		{
			return new FormUrlEncodedContent(new Dictionary<string, string>()
				{
					{"username", Settings.UserName},
					{"password", Settings.Password},
					{"client_id", Settings.ClientId},
					{"grant_type", "password"},
					{"account_id", Settings.AccountId},
				});
		}
		public void AuthClear()
		{
			Token = null;
			Expire = null;
		}
		public override bool Auth()
		{
			if (!String.IsNullOrEmpty(Token))
			{
				if (Expire != null)
				{
					if (Expire > DateTime.Now)
					{
						// The old header is removed first because Add would otherwise append a
						// second Authorization value.
						if (Client.DefaultRequestHeaders.Contains("Authorization"))
						{
							Client.DefaultRequestHeaders.Remove("Authorization");
						}
						Client.DefaultRequestHeaders.Add("Authorization", String.Format("Bearer {0}", Token));
						return true;
					}
					else
					{
						Log("Auth.Expired", "Token Expired : " + Expire.ToString());
						return AuthRefresh();
					}
				}
			}
			// Reached when the token is empty or Expire is null. For example, after a login that
			// returned expires_in 0, every Auth call posts the credentials again.
			return AuthRefresh();
		}
		public Boolean AuthRefresh()
		{
			try
			{
				// Blocks on .Result. The body is deserialized before the status is checked, so a
				// body that is not JSON throws and is logged through AuthFail(ex).
				var response = Client.PostAsync(Settings.AuthUrl, AuthContent()).Result;
				var data = JsonSerializer.Deserialize<AuthResponse>(response.Content.ReadAsStringAsync().Result);
				// A non-success status skips both branches and simply returns false, leaving the
				// token state unchanged.
				if (response.IsSuccessStatusCode)
				{
					if(data != null && !String.IsNullOrEmpty(data.access_token))
                    {
						AuthSuccess(data);
						return true;
					}
                    else
                    {
						AuthFail(response, data);
					}
				}
			}
			catch (Exception ex)
			{
				AuthFail(ex);
			}
			return false;
		}
		public void AuthSuccess(AuthResponse data)
		{
			Token = data.access_token;
			// Keeps a one-minute safety margin on longer lifetimes. For example, 3600 seconds
			// expires in 59 minutes, 30 seconds expires in 30 seconds, and 0 or a negative value
			// leaves Expire null.
			if (data.expires_in > 60)
                Expire = DateTime.Now.AddSeconds(data.expires_in).AddMinutes(-1);
            else if(data.expires_in > 0)
				Expire = DateTime.Now.AddSeconds(data.expires_in);
			else
				Expire = null;
			if (Client.DefaultRequestHeaders.Contains("Authorization"))
			{
				Client.DefaultRequestHeaders.Remove("Authorization");
			}
			Client.DefaultRequestHeaders.Add("Authorization", String.Format("Bearer {0}", Token));
			Log("Auth.Success");
		}
		public void AuthFail(HttpResponseMessage response, AuthResponse? data)
		{
			// Clearing first means the next Auth call retries the login instead of reusing a
			// rejected token.
			AuthClear();
			var prms = new Dictionary<String, String>();
			if (response != null)
			{
				prms.Add("AuthResp.StatusCode", response.StatusCode.ToString());
				if (response.RequestMessage != null)
				{
					prms.Add("AuthResp.RequestMessage", response.RequestMessage.ToString());
				}
			}
			if (data != null)
			{
				prms.Add("AuthData.error", data.error);
				prms.Add("AuthData.error_description", data.error_description);
				prms.Add("AuthData.expires_in", data.expires_in.ToString());
				prms.Add("AuthData.FailedAccountParams", data.FailedAccountParams);
				prms.Add("AuthData.FailedAttemptCount", data.FailedAttemptCount.ToString());
				prms.Add("AuthData.token_type", data.token_type);
				prms.Add("AuthData.TotalAttemptCount", data.TotalAttemptCount.ToString());
			}
			Log("Auth.Fail", prms);
		}
		public void AuthFail(Exception ex)
		{
			AuthClear();
			LogException("Auth.Fail", ex);
		}
		#endregion
		#endregion

		#region Logging
		/// <summary>
		/// Identifying fields for every log entry. The password is left out, and Expire is included
		/// only when one is set.
		/// </summary>
		public Dictionary<String, String> LogParameters()
		{
			var prms = new Dictionary<String, String>();
			prms.Add("Settings.UserName", Settings.UserName);
			prms.Add("Settings.ClientId", Settings.ClientId);
			prms.Add("Settings.AccountId", Settings.AccountId);
			if (Expire != null)
			{
				prms.Add("Auth.Expire", Expire.ToString());
			}
			return prms;
		}
		public override void Warn(string method, System.Net.Http.HttpResponseMessage response)
		{
			// These statuses clear the token, so the next Auth call logs in again instead of
			// reusing it.
			if (response.StatusCode == HttpStatusCode.Unauthorized
				|| response.StatusCode == HttpStatusCode.InternalServerError
				|| response.StatusCode == HttpStatusCode.Forbidden)
			{
				AuthClear();
			}
			Dictionary<string, string> prms = new Dictionary<String, String>();
			prms.Add("Method", method);
			if (response != null)
			{
				prms.Add("AuthResp.StatusCode", response.StatusCode.ToString());
				if (response.RequestMessage != null)
				{
					prms.Add("AuthResp.RequestUri", response.RequestMessage.RequestUri.ToString());
					// Reading either body can throw, so it is guarded; the exception is logged and
					// the warning itself is still written.
					try
					{
						prms.Add("AuthResp.Content", response.Content.ReadAsStringAsync().Result);
						prms.Add("AuthResp.RequestContent", response.RequestMessage.Content.ReadAsStringAsync().Result);
					}
					catch (Exception ct)
					{
						Logger.LogError(ct, "PerculusClient.Warn");
					}
				}
			}

			Log("Warn", prms);
		}
		public override void Error(string method, System.Exception ex)
		{
			
			Dictionary<string, string> prms = new Dictionary<String, String>();
			prms.Add("Method", method);
			// Merged after "Method", so a duplicate key from LogParameters would throw from Add.
			foreach (var kv in LogParameters())
            {
				prms.Add(kv.Key, kv.Value);
            }
			Logger.LogError(ex, "Perculus3Client.Error", prms);
		}
		public void LogException(String method, Exception ex)
		{
			Dictionary<string, string> prms = new Dictionary<String, String>();
			prms.Add("Method", method);
			foreach (var kv in LogParameters())
			{
				prms.Add(kv.Key, kv.Value);
			}
			// The message template carries the method name, and the merged dictionary is passed as
			// the argument.
			Logger.LogError(ex, "Perculus3Client." + method, prms);
		}
		public void Log(String method, Dictionary<string, String>? prms = null)
        {
			// A dictionary passed by the caller is mutated in place. If it already holds a key
			// such as "Settings.UserName", Add throws.
			if (prms == null) prms = new Dictionary<string, string>();
			foreach (var kv in LogParameters())
			{
				prms.Add(kv.Key, kv.Value);
			}
			Logger.LogInformation("Perculus3Client." + method, prms);
		}
		public void Log(String method, String message)
        {
			var prms = new Dictionary<string, string>();
            if (!String.IsNullOrEmpty(message))
            {
				prms.Add("Message", message);
            }
			Log(method, prms);
        }
		/// <summary>
		/// Error takes precedence over Message, and when both are absent nothing is logged.
		/// </summary>
		public void Log(String method, APResult result)
        {
            if (result.Error != null)
            {
				Error(method, result.Error);
            }
            else if(!String.IsNullOrEmpty(result.Message))
            {
				Log(method, result.Message);
			}
        }
		#endregion
	}
}
