/*
 * Tests the exam flow of the student app against ExamHost. Each test seeds a fresh published exam
 * with three scored questions, and the signed-in student enrolls in it and starts it. Answers are
 * posted to the Answer actions, and the session is ended in several ways. Asserts read TDb for the
 * session's status, end type, counts and score, check the review and dashboard HTML, and poll the
 * MongoDB stub for the answer and session logs. Answer rows and choice ids are looked up by
 * session, so tests sharing the host never depend on each other's rows.
 */
using System.Net;
using System.Text.RegularExpressions;
using MongoDB.Bson;
using Velvidor.Data;

namespace Velvidor.Tests.CampusStudent;

/// <summary>Exams of Campus Student: enroll, start, the question pages, answers, finish, score and logs.</summary>
[Collection(nameof(ExamCollection))]
public class ExamTests(ExamHost host)
{
    CampusStudentHost App => host.App;

    /// <summary>A published exam of group A open now: a single-choice question (right: "4"), a multiple-choice one (right: "2" and "3") and a written one ("Ankara").</summary>
    int NewExam(int progress = 1, int duration = 30) => App.Db(db =>
    {
        // Question types are added only when missing, because the database is shared by every test
        // in the collection; ChoiceHas is true for types 1 and 2 and false for 6.
        foreach (var type in new[] { 1, 2, 6 }.Where(t => !db.QuestionType.Any(q => q.TypeId == t)))
            db.QuestionType.Add(new QuestionType { TypeId = type, Enable = true, ChoiceHas = type < 6 });
        // Open from an hour ago to a day ahead; the random six-character suffix keeps each exam's
        // name distinct, which the dashboard test relies on.
        var exam = new Exam
        {
            CourseId = 1, GroupId = 1, TermId = 1, Name = "Quiz " + Guid.NewGuid().ToString("N")[..6], Description = "Kısa sınav", DateStart = DateTime.Now.AddHours(-1),
            DateEnd = DateTime.Now.AddDays(1), Duration = duration, Publish = 1, Repeat = 1, RepeatMax = 1, EnrollType = 1, ScoreType = 1, TypeId = 1, Result = 2,
            QuestionsProgress = progress, QuestionsCount = 3, ResultQuestions = true, ResultAnswers = true, ResultChoices = true, ViewScore = true,
            CDate = DateTime.Now, CUName = "t", UUName = "t", SharedNames = "", ResultMessage = "", ViewMessage = "", SecureCodeData = "", SecureIPAllowed = "", SecureIPBanned = ""
        };
        db.Exam.Add(exam);
        // Saved first so ExamId is set before the group link and the question rows use it.
        db.SaveChanges();
        db.ExamGroup.Add(new ExamGroup { ExamId = exam.ExamId, GroupId = 1, CDate = DateTime.Now, CUName = "t" });
        (int type, string body, string answer, decimal score, (string data, bool right)[] choices)[] questions =
        [
            (1, "2 + 2 kaçtır?", "4", 40, [("3", false), ("4", true), ("5", false)]),
            (2, "Asal olanlar hangileri?", "2,3", 30, [("2", true), ("3", true), ("4", false)]),
            (6, "Başkent neresidir?", "Ankara", 30, []),
        ];
        // order numbers both QNo and QuestionOrder from 1 to 3, and goes up only after the
        // EQuestion has used it.
        var order = 1;
        foreach (var (type, body, answer, score, choices) in questions)
        {
            var q = new Question { CompanyId = 1, CourseId = 1, TermId = 1, UserId = 2, QNo = order, TypeId = type, DLevelId = 1, Body = body, Answer = answer, AnswerLabels = "", CUName = "t", UUName = "t" };
            var c = 0;
            foreach (var (data, right) in choices)
                q.QuestionChoice.Add(new QuestionChoice { ChoiceOrder = ++c, Label = ((char)('A' + c - 1)).ToString(), Data = data, IsRight = right });
            // The Question is attached through its EQuestion, so both are inserted together; the
            // scores total 40 + 30 + 30 = 100.
            db.EQuestion.Add(new EQuestion { CompanyId = 1, CourseId = 1, TermId = 1, ExamId = exam.ExamId, Question = q, Score = score, QuestionOrder = order++, UUName = "t" });
        }
        return exam.ExamId;
    });

    /// <summary>
    /// Re-read on every use; Single assumes user 3 has exactly one course enrollment.
    /// </summary>
    int CourseEnrollment => App.Db(db => db.Enrollment.Single(e => e.UserId == 3).EnrollmentId);

    /// <summary>Enroll, then Start (POST Details): the exam enrollment and the new session.</summary>
    async Task<(int enrollment, int session)> Start(HttpClient client, int examId)
    {
        // Enroll redirects to the exam details, whose path carries the exam enrollment id; posting
        // that id to Details starts a session, and the SessionId in that redirect's query gives
        // its id.
        var enroll = await client.GetAsync($"/Exam/Enroll/{examId}?ceid={CourseEnrollment}&GroupId=1");
        Assert.Equal(HttpStatusCode.Redirect, enroll.StatusCode);
        var eid = int.Parse(Regex.Match(enroll.Headers.Location.ToString(), @"/Exam/Details/(\d+)").Groups[1].Value);
        var start = await client.PostAsync("/Exam/Details", new FormUrlEncodedContent(new Dictionary<string, string> { ["EnrollmentId"] = eid.ToString() }));
        Assert.Equal(HttpStatusCode.Redirect, start.StatusCode);
        var sid = int.Parse(Regex.Match(start.Headers.Location.ToString(), @"SessionId=(\d+)").Groups[1].Value);
        return (eid, sid);
    }

    /// <summary>
    /// Posts one answer with answerIndex fixed at 1 and returns the raw body; action picks which
    /// Answer endpoint receives it.
    /// </summary>
    static async Task<string> Send(HttpClient client, string action, int eid, int sid, int answerId, string answer, string text)
        => await (await client.PostAsync("/Answer/" + action, new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["EnrollmentId"] = eid.ToString(), ["SessionId"] = sid.ToString(), ["AnswerId"] = answerId.ToString(), ["answer"] = answer, ["answerText"] = text, ["answerIndex"] = "1"
        }))).Content.ReadAsStringAsync();

    /// <summary>The session's answer rows by question type.</summary>
    Dictionary<int, int> Rows(int sid) => App.Db(db => db.QuestionAnswer.Where(a => a.SessionId == sid).Select(a => new { a.AnswerId, a.Question.TypeId }).ToDictionary(a => a.TypeId, a => a.AnswerId));

    /// <summary>
    /// Both filters are needed: every seeded exam repeats the same choice data, and "4" is a choice
    /// of both the single- and the multiple-choice question.
    /// </summary>
    int Choice(int sid, int type, string data) => App.Db(db => db.QuestionChoice.Single(c => c.Data == data && db.QuestionAnswer.Any(a => a.SessionId == sid && a.QuestionId == c.QuestionId && a.Question.TypeId == type)).ChoiceId);

    [Fact]
    public async Task A_student_takes_an_exam_from_details_to_the_scored_review_and_it_is_logged()
    {
        var client = await host.SignInAsync();
        var examId = NewExam();

        var enroll = await client.GetAsync($"/Exam/Enroll/{examId}?ceid={CourseEnrollment}&GroupId=1");
        var details = await client.PageAsync(enroll.Headers.Location.ToString());
        Assert.Contains("Ali Öğrenci, sınavı kendim çözeceğimi onaylıyorum.", details);
        var (eid, sid) = await Start(client, examId);
        // Starting is expected to create one answer row per question, three in all.
        Assert.Equal(3, App.Db(db => db.QuestionAnswer.Count(a => a.SessionId == sid)));

        // With progress 1 all three questions are on one page, marked by their type codes, and the
        // page carries qu-show, where the one-at-a-time test expects qu-current.
        var page = await client.PageAsync($"/Exam/ESession?EnrollmentId={eid}&SessionId={sid}");
        Assert.Contains("data-qtype=\"Q1\"", page);
        Assert.Contains("data-qtype=\"Q2\"", page);
        Assert.Contains("data-qtype=\"Q6\"", page);
        Assert.Contains("2 + 2 kaçtır?", page);
        Assert.Contains("qu-show", page);

        // ESessionStart is posted with no body; its ids travel in the query.
        Assert.Contains("\"success\":true", await (await client.PostAsync($"/Answer/ESessionStart?EnrollmentId={eid}&SessionId={sid}", null)).Content.ReadAsStringAsync());
        var answers = Rows(sid);
        // The single choice is answered right and the multiple choice with both right choices in
        // reverse order, while İstanbul is not the stored Ankara, so 40 + 30 = 70 of 100 is
        // expected.
        Assert.Contains("\"success\":true", await Send(client, "Answer", eid, sid, answers[1], Choice(sid, 1, "4").ToString(), "4"));
        Assert.Contains("\"success\":true", await Send(client, "Answer2", eid, sid, answers[2], $"{Choice(sid, 2, "3")},{Choice(sid, 2, "2")}", "3,2"));
        Assert.Contains("\"success\":true", await Send(client, "Answer4", eid, sid, answers[6], "", "İstanbul"));
        Assert.Equal("ok", await client.GetStringAsync($"/Keep/ExamSession/{sid}"));

        // Posting the session form finishes it; its redirect leads to a second redirect that ends
        // on the details page with the session id as sid.
        var finish = await client.PostAsync("/Exam/ESession", new FormUrlEncodedContent(new Dictionary<string, string> { ["SessionId"] = sid.ToString(), ["EnrollmentId"] = eid.ToString(), ["ExamId"] = examId.ToString() }));
        var end = await client.GetAsync(finish.Headers.Location);
        Assert.Equal($"/Exam/Details/{eid}?sid={sid}", end.Headers.Location.ToString());

        var session = App.Db(db => db.ExamSession.Single(s => s.SessionId == sid));
        // Status 3 and EndType 1 after a normal finish; RCount 2 and WCount 1 follow from the
        // answers, and the score is 40 + 30 = 70.
        Assert.Equal((3, 1, 2, 1, 70m), (session.Status, session.EndType, session.RCount, session.WCount, session.Score));
        var review = await client.PageAsync(end.Headers.Location.ToString());
        Assert.Contains("<td class=\"score\">70", review);
        Assert.Equal(2, Regex.Matches(review, "label-success\">Doğru").Count);
        Assert.Contains("Yanlış", review);
        // The wrong written answer (30 points) earned none.
        Assert.Matches(@"Puan: 0 /\s+30", review);

        var logs = host.Mongo.Databases;
        // The logs may arrive after the responses, so this polls up to 50 times 100 ms, about five
        // seconds, until there are at least three answer logs and four session logs for the
        // session; the asserts below fail if they never come.
        for (var i = 0; i < 50 && !(logs.TryGetValue("exam", out var d) && d.TryGetValue("AnswerLogs", out var a) && a.Count(l => l["SessionId"] == sid) >= 3 && d["SessionLogs"].Count(l => l["SessionId"] == sid) >= 4); i++) await Task.Delay(100);
        Assert.Equal(3, logs["exam"]["AnswerLogs"].Count(l => l["SessionId"] == sid && l["LogValid"] == true));
        // Sorting the log types makes the check independent of the order they were written in.
        Assert.Equal(["session.add.success", "session.end.success", "session.load.success", "session.start.success"],
            logs["exam"]["SessionLogs"].Where(l => l["SessionId"] == sid).Select(l => l["LogType"].AsString).Order().ToArray());
    }

    [Fact]
    public async Task The_dashboard_lists_the_students_courses_and_the_open_exams_only()
    {
        var client = await host.SignInAsync();
        // Find reads back the new exam's name with its random suffix.
        var name = App.Db(db => db.Exam.Find(NewExam()).Name);

        var page = await client.PageAsync("/");

        Assert.Contains("BM101 - Programlamaya Giriş", page);
        Assert.Contains("Velvidor Kampüs", page);
        Assert.Contains(name, page);
        // The seeded exam named Ara Sınav, which course details shows as past its date, must not
        // be listed here.
        Assert.DoesNotContain("Ara Sınav", page);
    }

    [Fact]
    public async Task Answers_are_taken_within_the_time_limit_and_refused_after_it()
    {
        var client = await host.SignInAsync();
        var (eid, sid) = await Start(client, NewExam());
        var answers = Rows(sid);
        // The first answer is within time and is stored.
        Assert.Contains("\"success\":true", await Send(client, "Answer", eid, sid, answers[6], "", "Ankara"));

        // Moving SEndDate five seconds into the past uses up the allowed time without waiting.
        App.Db(db => db.ExamSession.Single(s => s.SessionId == sid).SEndDate = DateTime.Now.AddSeconds(-5));
        foreach (var action in new[] { "Answer", "Answer2", "Answer4" })
            Assert.Contains("\"butce\":2", await Send(client, action, eid, sid, answers[6], "", "Bursa"));

        Assert.Equal("Ankara", App.Db(db => db.QuestionAnswer.Single(a => a.AnswerId == answers[6]).AnswerText));
        var late = await client.GetAsync($"/Exam/ESession?EnrollmentId={eid}&SessionId={sid}");
        // Opening the session page afterwards redirects with m=timeout.
        Assert.Contains("m=timeout", late.Headers.Location.ToString());
    }

    [Theory]
    [InlineData("Confirm", 1)]
    [InlineData("timeend", 2)]
    [InlineData("timeout", 3)]
    [InlineData(null, 1)]
    public async Task Each_end_type_is_kept_on_the_ended_session(string mode, int endType)
    {
        var client = await host.SignInAsync();
        // A null mode uses progress 2 and ends the session by posting the page; the other modes
        // call ESessionEnd with m. The expected end types are Confirm 1, timeend 2, timeout 3 and
        // page post 1.
        var examId = NewExam(progress: mode == null ? 2 : 1);
        var (eid, sid) = await Start(client, examId);

        var answer = mode == null
            // With one question at a time, sending the page ends the session at once.
            ? await client.PostAsync("/Exam/ESession", new FormUrlEncodedContent(new Dictionary<string, string> { ["SessionId"] = sid.ToString(), ["EnrollmentId"] = eid.ToString(), ["ExamId"] = examId.ToString() }))
            : await client.GetAsync($"/Exam/ESessionEnd?EnrollmentId={eid}&SessionId={sid}&m={mode}");

        Assert.Equal(HttpStatusCode.Redirect, answer.StatusCode);
        var session = App.Db(db => db.ExamSession.Single(s => s.SessionId == sid));
        Assert.Equal((3, endType), (session.Status, session.EndType));
        // The exam enrollment is also expected to end with Status 3.
        Assert.Equal(3, App.Db(db => db.ExamEnrollment.Single(e => e.EnrollmentId == eid).Status));
    }

    [Fact]
    public async Task A_question_is_right_only_with_exactly_its_right_choices_or_its_answer_text()
    {
        var client = await host.SignInAsync();
        var examId = NewExam(progress: 2);
        var (eid, sid) = await Start(client, examId);
        // With progress 2 the session page shows one question at a time, marked qu-current.
        Assert.Contains("qu-current", await client.PageAsync($"/Exam/ESession?EnrollmentId={eid}&SessionId={sid}"));
        var answers = Rows(sid);

        // Right and a wrong one picked on the multiple-choice question; the written answer right but for spaces; the single choice left empty.
        await Send(client, "Answer", eid, sid, answers[2], $"{Choice(sid, 2, "2")},{Choice(sid, 2, "3")},{Choice(sid, 2, "4")}", "2,3,4");
        await Send(client, "Answer", eid, sid, answers[6], "", " Ankara ");
        // Ends with Confirm; the single-choice question never gets an answer.
        await client.GetAsync($"/Exam/ESessionEnd?EnrollmentId={eid}&SessionId={sid}&m=Confirm");

        var rows = App.Db(db => db.QuestionAnswer.Where(a => a.SessionId == sid).ToDictionary(a => a.AnswerId, a => a.IsRight));
        // The extra wrong choice makes the multiple choice wrong even though both right ones were
        // picked; the written answer padded with spaces still counts as right.
        Assert.Equal((false, false, true), (rows[answers[1]], rows[answers[2]], rows[answers[6]]));
        var session = App.Db(db => db.ExamSession.Single(s => s.SessionId == sid));
        // One right, one wrong and one left empty give RCount 1, WCount 1 and NCount 1, and only
        // the written question's 30 points.
        Assert.Equal((1, 1, 1, 30m), (session.RCount, session.WCount, session.NCount, session.Score));
    }
}
