/*
 * Fetches university reference lists (units, faculties, departments, lessons, teachers, students)
 * from a remote sync service over HTTP and turns each JSON response into a typed list. The
 * constructor fixes one HttpClient with a base address, and every fetch method sends a GET to a
 * relative path under it. A success status leads to a Newtonsoft deserialization through the
 * ReadAsAsync extension below; any other status throws. Callers move down the hierarchy by passing
 * keys from one list into the next request.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Velvidor;
using Velvidor.Campus;
using Velvidor.Campus.Zenronia.Models;
using Velvidor.Services.Login.Zenronia;

namespace Velvidor.Campus.Sync
{
	public class HttpZenroniaHelper : IZenroniaHelper, ISyncHelper
	{
        /// <summary>
        /// Settings object; only its ServiceUrl is read, once, in the constructor.
        /// </summary>
        private readonly ZenroniaOptions Options;
        /// <summary>
        /// One client per helper instance, shared by every request it sends.
        /// </summary>
        private readonly HttpClient Client;
        private readonly ILogger Logger;
        public HttpZenroniaHelper(ZenroniaOptions options, ILogger logger)
		{
			Options = options;
            // Fallback base address, used when ServiceUrl is null or empty.
            string _url = "http://syncapi.university.example/";
            if (!string.IsNullOrEmpty(Options.ServiceUrl))
                _url = Options.ServiceUrl;
			Client = new HttpClient();
			// Caps the buffered response body at 100,000,000 bytes; a larger response makes the
			// read fail.
			Client.MaxResponseContentBufferSize = 100000000;
			// Request paths below are relative and carry no leading slash, so they are appended
			// after the base path's last slash: a base ending in "/api" with no trailing slash has
			// "api" replaced, not extended.
			Client.BaseAddress = new Uri(_url);
			Logger = logger;
			Logger.LogInformation("HttpZenroniaHelper.ServiceUrl:{ServiceUrl}", _url);
		}

        public async Task<List<Birim>> Birimler()
		{
			HttpResponseMessage response = await Client.GetAsync("Zenronia/Birimler");

			// On a non-success status the body is not read; the caller gets only a general
			// Exception with a fixed message, not the status code.
			if (response.IsSuccessStatusCode)
			{
				return await response.Content.ReadAsAsync<List<Birim>>();
			}

			throw new Exception("Veri yüklenemedi !");
		}
		public async Task<List<Birimler>> Birimler2()
		{
			HttpResponseMessage response = await Client.GetAsync("Zenronia/Birimler2");

			if (response.IsSuccessStatusCode)
			{
				return await response.Content.ReadAsAsync<List<Birimler>>();
			}

			throw new Exception("Veri yüklenemedi !");
		}
		public async Task<List<FacultyIV>> FacultyList()
		{
			HttpResponseMessage response = await Client.GetAsync("Zenronia/FacultyList");

			if (response.IsSuccessStatusCode)
			{
				return await response.Content.ReadAsAsync<List<FacultyIV>>();
			}

			throw new Exception("Veri yüklenemedi !");
		}
        public async Task<List<DepartmentIV>> DepartmentList(string FacultyKey)
		{
			// The key is concatenated as given; a null key adds an empty parameter value.
			HttpResponseMessage response = await Client.GetAsync("Zenronia/DepartmentList?FacultyKey=" + FacultyKey);

			if (response.IsSuccessStatusCode)
			{
				return await response.Content.ReadAsAsync<List<DepartmentIV>>();
			}

			throw new Exception("Veri yüklenemedi !");
		}
        public async Task<List<UnitIV>> UnitList(string FacultyKey, string DepartmentKey)
		{
			HttpResponseMessage response = await Client.GetAsync("Zenronia/UnitList?FacultyKey=" + FacultyKey + "&DepartmentKey=" + DepartmentKey);

			if (response.IsSuccessStatusCode)
			{
				return await response.Content.ReadAsAsync<List<UnitIV>>();
			}

			throw new Exception("Veri yüklenemedi !");
		}
        
		public async Task<List<LessonIV>> LessonList(int Year, int Term, string FacultyKey, string DepartmentKey, string UnitKey)
		{
			// Year and Term are rendered as plain integers; the three keys are put in unchanged,
			// so a null key becomes an empty value.
			string Url = $"Zenronia/LessonList?Year={Year}&Term={Term}&FacultyKey={FacultyKey}&DepartmentKey={DepartmentKey}&UnitKey={UnitKey}";
			// Logs the base address and the relative path, which together give the full request
			// target.
			Logger.LogInformation("HttpZenroniaHelper.BaseAddress:{Url}", Client.BaseAddress);
			Logger.LogInformation("HttpZenroniaHelper.LessonList:{Url}", Url);
			HttpResponseMessage response = await Client.GetAsync(Url);

			if (response.IsSuccessStatusCode)
			{
				return await response.Content.ReadAsAsync<List<LessonIV>>();
			}

			throw new Exception("Veri yüklenemedi !");
		}
        /// <summary>
        /// Sends the same request and logging as LessonList.
        /// </summary>
        public async Task<List<LessonIV>> LessonListTest(int Year, int Term, string FacultyKey, string DepartmentKey, string UnitKey)
		{
			string Url = $"Zenronia/LessonList?Year={Year}&Term={Term}&FacultyKey={FacultyKey}&DepartmentKey={DepartmentKey}&UnitKey={UnitKey}";
			Logger.LogInformation("HttpZenroniaHelper.BaseAddress:{Url}", Client.BaseAddress);
			Logger.LogInformation("HttpZenroniaHelper.LessonList:{Url}", Url);
			HttpResponseMessage response = await Client.GetAsync(Url);

			if (response.IsSuccessStatusCode)
			{
				return await response.Content.ReadAsAsync<List<LessonIV>>();
			}

			throw new Exception("Veri yüklenemedi !");
		}
        public async Task<List<TeacherIV>> TeacherList(int Year, int Term, string FacultyKey, string DepartmentKey, string UnitKey)
		{
			HttpResponseMessage response = await Client.GetAsync($"Zenronia/TeacherList?Year={Year}&Term={Term}&FacultyKey={FacultyKey}&DepartmentKey={DepartmentKey}&UnitKey={UnitKey}");

			if (response.IsSuccessStatusCode)
			{
				return await response.Content.ReadAsAsync<List<TeacherIV>>();
			}

			throw new Exception("Veri yüklenemedi !");
		}
        /// <summary>
        /// Group-based overload; it calls the TeacherList2 endpoint, not the year, term and unit
        /// query.
        /// </summary>
        public async Task<List<TeacherIV>> TeacherList(string GroupKey)
		{
			HttpResponseMessage response = await Client.GetAsync("Zenronia/TeacherList2?GroupKey=" + GroupKey);

			if (response.IsSuccessStatusCode)
			{
				return await response.Content.ReadAsAsync<List<TeacherIV>>();
			}

			throw new Exception("Veri yüklenemedi !");
		}
        public async Task<List<SStudent>> StudentList(string GroupKey)
		{
			HttpResponseMessage response = await Client.GetAsync("Zenronia/StudentList?GroupKey=" + GroupKey);

			if (response.IsSuccessStatusCode)
			{
				return await response.Content.ReadAsAsync<List<SStudent>>();
			}

			throw new Exception("Veri yüklenemedi !");
		}
	}

	public static class HttpContentExtensions
	{
		/// <summary>
		/// Reads the whole body into a string, then deserializes it with Newtonsoft; a body of JSON
		/// null yields default(T).
		/// </summary>
		public static async Task<T> ReadAsAsync<T>(this HttpContent content)
		{
			return JsonConvert.DeserializeObject<T>(await content.ReadAsStringAsync());
		}
		/// <summary>
		/// Deserializes from the body stream with System.Text.Json default options, which match
		/// property names case-sensitively, unlike the Newtonsoft path above.
		/// </summary>
		public static async Task<T> ReadAsStreamAsync<T>(this HttpContent content)
		{
			return await System.Text.Json.JsonSerializer.DeserializeAsync<T>(await content.ReadAsStreamAsync());
		}
	}
}
