/*
 * Pulls faculty, department, unit, lesson, teacher and enrollment data from a remote web API and
 * fills the passed-in import result objects with records tied to what the local store already
 * holds. Every public load method first calls Authorize, which reuses a cached bearer token until
 * shortly before it expires and otherwise posts credentials to the token endpoint. The token is
 * kept on this instance and set as the default Authorization header of the shared HttpClient. The
 * loaders rely on the store being filled in order: departments and units look up stored faculties,
 * lessons read stored unit terms, and teachers read stored lessons. Most failures are reported
 * through the result's OnError or OnLoaded rather than thrown.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Linq;
using System;

namespace Velvidor.Campus.Sync.Welnevik
{
    /// <summary>
    /// Token state and the shared header live on the instance, so every loader called on it uses
    /// whichever token was last obtained.
    /// </summary>
    public class WelnevikClient : ISyncClient
    {
        /// <summary>
        /// Data client whose BaseAddress is Options.ApiUrl; the loaders' request paths resolve
        /// against it, and it carries the bearer header set by Authorize and Auth.
        /// </summary>
        private readonly HttpClient Client;
        private readonly WelnevikOptions Options;
           

        /// <summary>
        /// Current bearer token; null means there is no usable token, which makes Authorize request
        /// a new one.
        /// </summary>
        public string AccessToken { get; set; }
        /// <summary>
        /// Lifetime in seconds as returned by the token endpoint; zero after a failed token
        /// request.
        /// </summary>
        public int ExpiresIn { get; set; }
        /// <summary>
        /// Local time after which the cached token is treated as expired; it is set ten seconds
        /// before the reported expiry.
        /// </summary>
        public DateTime? ExpireDate { get; set; }

        private readonly SyncOptions SyncOptions;
        private readonly ISyncStore Store;

        /// <summary>
        /// Creates the data client once; ApiUrl must be an absolute URI or the Uri constructor
        /// throws.
        /// </summary>
        public WelnevikClient(ISyncStore store, SyncOptions sync, WelnevikOptions options )
        {
            Store = store;
            Options = options;
            SyncOptions = sync;
            Client = new()
            {
                BaseAddress = new Uri(Options.ApiUrl)
            };
        }

        /// <summary>
        /// Returns true when a token is ready. The cached token is reused only when refresh is
        /// false, a token exists and ExpireDate is still in the future. In that case the
        /// Authorization header is removed before it is added again, because adding to an existing
        /// header appends a second value. Every other case falls through to Auth.
        /// </summary>
        public async Task<bool> Authorize<T>(ValidImportResult<T> result, bool refresh = false) where T : IValidImport
        { 
            if (!refresh)
                if (AccessToken != null)
                    if (ExpireDate.HasValue && ExpireDate.Value > DateTime.Now)
                    {
                        if (Client.DefaultRequestHeaders.Contains("Authorization"))
                            Client.DefaultRequestHeaders.Remove("Authorization");
                        Client.DefaultRequestHeaders.Add("Authorization", $"Bearer {AccessToken}");
                        return await Task.FromResult(true);
                    }

            return await Auth(result);
        }

        /// <summary>
        /// Requests a token with the password grant, sending the configured user name and password
        /// as a form body through a separate short-lived HttpClient, so the data client's headers
        /// play no part. On success it stores the token, computes the expiry and installs the
        /// header. On failure it clears all token state and hands the raw response body to
        /// result.OnLoaded(false, ...), so the caller sees the server's message.
        /// </summary>
        public async Task<bool> Auth<T>(ValidImportResult<T> result) where T : IValidImport
        {
            Dictionary<string, string> requestData = new()
            {
                { "username", Options.UserName },
                { "password", Options.Password },
                { "grant_type", "password" }
            };
            using HttpClient client = new();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            var response = await client.PostAsync($"{Options.ApiUrl}/WebApi.Authorize/token", new FormUrlEncodedContent(requestData));
            // The body is read as text first so that it can be reported on failure; the JSON read
            // below then parses the same buffered content.
            var data = await response.Content.ReadAsStringAsync();
            var k = await response.Content.ReadFromJsonAsync<WelnevikTokenResult>();
            // A success status alone is not enough: the body must also parse and carry a non-empty
            // access_token.
            if (response.IsSuccessStatusCode && k != null && !string.IsNullOrEmpty(k.access_token))
            {
                AccessToken = k.access_token;
                ExpiresIn = k.expires_in;
                // Example: expires_in 3600 gives an expiry 3590 seconds from now, so the token is
                // dropped shortly before the server would reject it.
                ExpireDate = DateTime.Now.AddSeconds(k.expires_in - 10);
                if (Client.DefaultRequestHeaders.Contains("Authorization"))
                    Client.DefaultRequestHeaders.Remove("Authorization");
                Client.DefaultRequestHeaders.Add("Authorization", $"Bearer {AccessToken}");
                return await Task.FromResult(true);
            }
            else
            {
                AccessToken = null;
                ExpiresIn = 0;
                ExpireDate = null;
                result.OnLoaded(false, data);
            }

            return await Task.FromResult(false);
        }

        /// <summary>
        /// Passes straight to the store; loaders that read stored faculties, units or lessons see
        /// whatever this call has loaded.
        /// </summary>
        public void Load(SyncStoreOptions options) => Store.Load(options);

        /// <summary>
        /// Builds one FacultyIV per distinct faculty code and name, stamped with the calendar from
        /// SyncOptions.CalendarId. A missing CalendarId makes .Value throw, and the exception lands
        /// in OnError. Items is reset before the request, and Loaded is set to true even when the
        /// API answers with a code other than 200, which leaves Items empty.
        /// </summary>
        public async Task FacultyAsync(FacultyIR result)
        {
            try
            {
                if (await Authorize(result))
                {
                    result.Items = new List<FacultyIV>();
                    var calendar = Store.CalendarFind(SyncOptions.CalendarId.Value);

                    var response = await Client.GetFromJsonAsync<WelnevikFacultyResult>($"Welnevik.WebApi/Talvira/Fakulte/");
                    if (response != null && response.HttpStatusCodeMessage.Code == "200")
                    {
                        // Grouping on code and name collapses repeated rows: two rows with code 5
                        // and the same name become one item whose ImportKey and FacultyCode are
                        // both "5". The same code with two different names yields two items.
                        var data = response.TalviraFakulte.GroupBy(g => new { g.FacultyCode, g.FacultyName }).ToList();
                        foreach (var d in data)
                        {
                            // Codes of zero or below are skipped.
                            if (d.Key.FacultyCode > 0)
                            {
                                var r = new FacultyIV
                                {
                                    CalendarId = calendar.CalendarId,
                                    CalendarName = calendar.Name,
                                    ImportKey = d.Key.FacultyCode.ToString(),
                                    FacultyCode = d.Key.FacultyCode.ToString(),
                                    FacultyName = d.Key.FacultyName.Trim()
                                };
                                result.Items.Add(r);
                            }
                        }
                    }
                    result.Loaded = true;
                }
            }
            catch (Exception e)
            {
                result.OnError(e);
            }
        }

        /// <summary>
        /// Reads the same faculty list as FacultyAsync and turns each faculty group into a
        /// DepartmentIV. A group is kept only when a stored faculty, filtered by result.FacultyId,
        /// has the same code as text; groups with no stored match are dropped. The department code
        /// and key reuse the faculty code.
        /// </summary>
        public async Task DepartmentAsync(DepartmentIR result)
        {
            try
            {
                if (await Authorize(result))
                {
                    result.Items = new List<DepartmentIV>();
                    var response = await Client.GetFromJsonAsync<WelnevikFacultyResult>($"Welnevik.WebApi/Talvira/Fakulte/");
                    if (response != null && response.HttpStatusCodeMessage.Code == "200")
                    {
                        var faculties = Store.FacultyList(result.FacultyId);
                        var data = response.TalviraFakulte.GroupBy(g => new { g.FacultyCode, g.FacultyName }).ToList();
                        foreach (var d in data)
                        {
                            if (d.Key.FacultyCode > 0)
                            {
                                var faculty = faculties.FirstOrDefault(t => t.FacultyCode == d.Key.FacultyCode.ToString());
                                if (faculty != null)
                                {
                                    var r = new DepartmentIV
                                    {
                                        FacultyId = faculty.FacultyId,
                                        ImportKey = d.Key.FacultyCode.ToString(),
                                        DepartmentCode = d.Key.FacultyCode.ToString(),
                                        FacultyName = d.Key.FacultyName.Trim()
                                    };
                                    result.Items.Add(r);
                                }
                            }
                        }
                    }
                    result.Loaded = true;
                }
            }
            catch (Exception e)
            {
                result.OnError(e);
            }
        }

        /// <summary>
        /// Makes one request per stored faculty, with its FacultyCode in the path, and appends that
        /// faculty's units; the department fields are filled from the faculty itself. ImportKey
        /// joins the two codes, so faculty 5 with unit 12 gives "5.12". A response other than 200
        /// for one faculty adds nothing for that faculty.
        /// </summary>
        public async Task UnitAsync(UnitIR result)
        {
            try
            {
                if (await Authorize(result))
                {
                    result.Items = new List<UnitIV>();

                    var faculties = Store.FacultyList(result.FacultyId);
                    foreach (var faculty in faculties)
                    { 
                        var response = await Client.GetFromJsonAsync<WelnevikDepartmentResult>($"/Welnevik.WebApi/Talvira/Bolum/{faculty.FacultyCode}");
                        if (response != null && response.HttpStatusCodeMessage.Code == "200")
                            result.Items = result.Items.Concat(response.TalviraBolum.Select(item=> new UnitIV
                            {
                                FacultyId = faculty.FacultyId,
                                FacultyName = faculty.FacultyName,
                                FacultyKey = faculty.ImportKey,
                                DepartmentKey = faculty.ImportKey,
                                DepartmentName = faculty.FacultyName,
                                ImportKey = $"{item.FacultyCode}.{item.DepartmentCode}",
                                UnitName = item.DepartmentName,
                                UnitCode = item.DepartmentCode.ToString()
                            })).ToList();
                    }
                    result.Loaded = true;
                }
            }
            catch (Exception e)
            {
                result.OnError(e);
            }
        }

        /// <summary>
        /// Authorizes, then loads lessons through LessonByProgramsAsync for any combination of
        /// filters. This method has no try block, so an exception from Authorize reaches the caller
        /// rather than OnError.
        /// </summary>
        public async Task LessonAsync(LessonIR result)
        {
            if (await Authorize(result))
            {
                if (result.FacultyId.HasValue || result.DepartmentId.HasValue || result.UnitId.HasValue)
                {
                    await LessonByProgramsAsync(result);
                }
                else
                {
                    await LessonByProgramsAsync(result);
                }
            }
        }

        /// <summary>
        /// Fills Items from LessonList and marks the result loaded. Any exception from LessonList,
        /// including a failed request for a single unit, goes to OnError and leaves Loaded unset.
        /// </summary>
        public async Task LessonByProgramsAsync(LessonIR result)
        {
            try
            {
                result.Items = await LessonList(result.FacultyId, result.DepartmentId, result.UnitId);
                result.Loaded = true;
            }
            catch (Exception e)
            {
                result.OnError(e);
            }
        }
        /// <summary>
        /// Collects lessons for every stored unit term that matches the optional filters. Unit
        /// terms are grouped on all their descriptive fields to drop duplicates. Only terms with
        /// both Year and TermNo are kept, because those values are copied into every lesson built
        /// for the term.
        /// </summary>
        public async Task<List<LessonIV>> LessonList(int? FacultyId, int? DepartmentId,int? UnitId)
        {
            List<LessonIV> result = new List<LessonIV>();
            var units = Store.UnitTerms(FacultyId,DepartmentId,UnitId).GroupBy(t => new
            {
                t.Year,
                t.TermNo,
                t.FacultyId,
                t.FacultCode,
                t.FacultyName,
                t.DepartmentId,
                t.DepartmentKey,
                t.DepartmentName,
                t.UnitId,
                t.ImportKey,
                t.UnitName,
                t.UnitCode
            }).Where(t => t.Key.Year.HasValue && t.Key.TermNo.HasValue).Select(t => t.Key).ToList();
            // Sends one request per term, keyed by faculty code and unit code. The same unit in
            // two terms is fetched twice, and the second fetch can only add lessons not already
            // present.
            foreach (var d in units)
            {
                try
                {
                    var url = $"/Welnevik.WebApi/Talvira/OgretimYiliDers/{d.FacultCode}/{d.UnitCode}";
                    var response = await Client.GetFromJsonAsync<WelnevikLessonResult>(url);
                    if (response != null && response.HttpStatusCodeMessage.Code == "200")
                    {
                        var li = response.OgretimYiliDersBilgileri.Select(s => new LessonIV
                        {
                            FacultyId = d.FacultyId,
                            FacultKey = s.FacultyCode.ToString(),
                            FacultyName = d.FacultyName,
                            DepartmentId = d.DepartmentId,
                            DepartmentKey = d.DepartmentKey,
                            DepartmentName = d.DepartmentName,
                            UnitId = d.UnitId,
                            UnitKey = d.ImportKey,
                            UnitName = d.UnitName,
                            Valid = true,
                            Year = d.Year.Value,
                            Term = d.TermNo.Value,
                            CourseKey = s.CourseId.Trim(),
                            LessonCode = s.CourseCode.Trim(),
                            LessonKey = s.id.ToString(),
                            LessonName = s.CourseName.Trim(),
                            Branch = s.Sube,
                            Teacher = s.UserIdentifier,
                            TeacherName = s.UserIdentifier
                        }).ToList();

                        // Branch normalisation: an empty branch becomes "A", and a numeric branch
                        // is mapped to a letter by adding 64 to the number and taking that
                        // character code, so "1" becomes "A" and "2" becomes "B".
                        foreach (var lesson in li)
                        {
                            if (string.IsNullOrEmpty(lesson.Branch))
                                lesson.Branch = "A";

                            if (int.TryParse(lesson.Branch, out _))
                                lesson.Branch = Convert.ToChar(Convert.ToInt32(lesson.Branch) + 64).ToString();

                            // Deduplicates on LessonKey across all terms and units. The first term
                            // that returns a lesson wins, so its Year, Term and unit fields are
                            // the ones kept.
                            if (!result.Any(a=>a.LessonKey == lesson.LessonKey))
                            {
                                result.Add(lesson);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return result;
        }

        public Task OrganizationAsync(OrgIR result)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Fetches the full teacher list once. For each stored lesson with a Teachers value it
        /// finds the teacher whose UserIdentifier equals that value exactly and adds one TeacherIV;
        /// lessons with no matching teacher are skipped. A teacher therefore appears once for each
        /// lesson they teach.
        /// </summary>
        public async Task TeacherAsync(TeacherIR result)
        {
            try
            {
                if (await Authorize(result))
                {
                    var response = await Client.GetFromJsonAsync<WelnevikTeacherResult>("/Welnevik.WebApi/Talvira/OgretimUyesi");
                    if (response != null && response.HttpStatusCodeMessage.Code == "200")
                    {
                        var teachers = response.OgretimUyesiBilgileri;
                        foreach (var lesson in Store.LessonList(result.FacultyId, result.UnitId, result.CourseId, result.GroupId, result.LessonId, result.LessonKey).Where(t => !string.IsNullOrEmpty(t.Teachers)))
                        {
                            if (!string.IsNullOrEmpty(lesson.Teachers))
                            {
                                var teacher = teachers.FirstOrDefault(t => t.UserIdentifier == lesson.Teachers);
                                if (teacher != null)
                                {
                                    var r = TeacherParse(lesson, teacher);
                                    result.Items.Add(r);
                                }
                            }
                        }
                    }
                    result.Loaded = true;
                }
            }
            catch (Exception e)
            {
                result.OnError(e);
            }
        }

        /// <summary>
        /// Copies the lesson's faculty, unit, course, group and lesson fields onto the teacher
        /// record and fills the user fields from the API row, trimming the strings. Gender maps "F"
        /// to "K" and every other value, null included, to "E".
        /// </summary>
        public static TeacherIV TeacherParse(LessonInfo lesson, WelnevikTeacher s)
        {
            string password = "12345";
            if (s != null && !string.IsNullOrEmpty(s.IdentityNumber))
                password = s.IdentityNumber.Trim();

            return new TeacherIV
            {
                FacultyId = lesson.FacultyId,
                FacultyName = lesson.FacultyName,
                UnitId = lesson.UnitId,
                UnitName = lesson.UnitName,
                CourseId = lesson.CourseId,
                CourseCode = lesson.CourseCode,
                CourseName = lesson.CourseName,
                GroupId = lesson.GroupId,
                LessonKey = lesson.LessonKey,
                LessonCode = lesson.LessonCode,
                LessonName = lesson.LessonName,
                GroupName = lesson.Branch,
                UserKey = s.UserIdentifier.ToString(),
                Email = s.Email?.Trim(),
                UName = s.login.Trim(),
                Name = s.Name?.Trim(),
                Surname = s.Surname?.Trim(),
                Gender = s.Gender == null ? "E" : s.Gender == "F" ? "K" : "E",
                Password = password
            };
        }

        /// <summary>
        /// Loads the students enrolled on one course, identified by CourseKey in the request path.
        /// Items is reset before authorizing, so a failed authorization leaves an empty list rather
        /// than stale students.
        /// </summary>
        public async Task EnrollmentAsync(EnrollmentImport result)
        {
            try
            {
                result.Items = new List<SStudent>();
                if (await Authorize(result))
                {
                    var response = await Client.GetFromJsonAsync<WelnevikStudentResult>($"/Welnevik.WebApi/Talvira/DerseKayitliOgrenciler/{result.CourseKey}");
                    if (response != null && response.HttpStatusCodeMessage.Code == "200")
                    {
                        foreach (var student in response.DerseKayitliOgrenciBilgileri)
                        {
                            var r = StudentParse(student);
                            result.Items.Add(r);
                        }
                    }
                    result.Loaded = true;
                }
            }
            catch (Exception e)
            {
                result.OnError(e);
            }
        }

        /// <summary>
        /// Turns an API student into an SStudent. Branch follows the same rule as for lessons, so
        /// an empty branch becomes "A" and "3" becomes "C"; this lets the hub match students to
        /// lesson branches. A missing email is built from the student number plus a fixed domain,
        /// and Gender "F" becomes 2 while anything else becomes 1.
        /// </summary>
        public SStudent StudentParse(WelnevikStudent s)
        {
            string password = "12345";
            if (s != null && !string.IsNullOrEmpty(s.IdentityNumber))
                password = s.IdentityNumber.Trim();
            else if (!string.IsNullOrEmpty(s.StudentNumber))
                password = s.StudentNumber.Trim();

            var student = new SStudent
            {
                Branch = string.IsNullOrEmpty(s.GroupName) ? "A" : s.GroupName,
                ImportKey = s.UserIdentifier.ToString(),
                Email = s.Email?.Trim(),
                UName = s.StudentNumber?.Trim(),
                StudentNo = s.StudentNumber?.Trim(),
                IdentityNo = s.IdentityNumber?.Trim(),
                Name = s.Name?.Trim(),
                Surname = s.Surname?.Trim(),
                Gender = s.Gender == null ? 1 : s.Gender == "F" ? 2 : 1,
                PasswordHash = CryptoHelper.EncryptHash(password)
            };

            if (int.TryParse(student.Branch, out _))
                student.Branch = Convert.ToChar(Convert.ToInt32(student.Branch) + 64).ToString();

            if (string.IsNullOrEmpty(student.Email))
                student.Email = student.UName + "@university.example";

            return student;
        }
    }
}
