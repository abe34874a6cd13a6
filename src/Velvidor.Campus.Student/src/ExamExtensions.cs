/*
 * Decides, for one student's exam enrollment, whether a session can be opened now and which labels
 * to show, by setting fields on the object in place. Each overload first branches on StatusEnum to
 * set Avaible, AvaibleMessage, StatusMessage and ResultScore. If the exam is still open, it then
 * applies date, excuse, IP allow-list and module-wide checks. If it is not open and Status is
 * above 1, it instead decides whether the result may be shown yet. The ExamDetails overload
 * follows the same path, but its Repeat field can reopen finished attempts and SEndDate can extend
 * the end date.
 */
using System;
using System.Linq;
using Velvidor.Campus.Student.Models;

namespace Velvidor.Campus.Student
{
    public static class ExamExtensions
    {
        /// <summary>
        /// Writes its result into e and returns nothing. Options supplies the global
        /// DisableSessions switch, and IP is matched against the exam's allow-list.
        /// </summary>
        public static void ExamCheck(this StudentExam e, ExamOptions Options, string IP)
        {
            //Avaible
            e.AvaibleMessage = "Oturum Aç";

            // The message for an exam already attempted with a nonzero SessionStatus. Every status
            // branch below except Incomplete-with-attempts-left and the final else replaces it.
            if (e.AttCount > 0 && e.SessionStatus != 0)
                e.AvaibleMessage = "Yeni Oturum Aç";

            if (e.StatusEnum == EnrollStatus.Passed)
            {
                e.Avaible = false;
                e.AvaibleMessage = "Başarılı";
                e.ResultScore = true;
            }
            else if (e.StatusEnum == EnrollStatus.Failed)
            {
                e.Avaible = false;
                e.AvaibleMessage = "Başarısız";
                e.ResultScore = true;
            }
            else if (e.StatusEnum == EnrollStatus.Exempted)
            {
                e.Avaible = false;
                e.AvaibleMessage = "Muaf";
            }
            else if (e.StatusEnum == EnrollStatus.Incomplete)
            {
                // Once attempts reach RepeatMax the exam locks and the score is shown. Otherwise
                // it stays open with a remaining count.
                if (e.AttCount >= e.RepeatMax)
                {
                    e.Avaible = false;
                    e.ResultScore = true;
                    e.AvaibleMessage = "Tamamlanmadı";
                }
                else
                {
                    // The subtraction runs before the string join. For example, RepeatMax 3 and
                    // AttCount 1 give "2 hakkınız kaldı".
                    e.StatusMessage = e.RepeatMax - e.AttCount + " hakkınız kaldı";
                    e.Avaible = true;
                    e.ResultScore = false;
                }
            }
            else if (e.StatusEnum == EnrollStatus.Completed)
            {
                e.Avaible = false;
                e.AvaibleMessage = "Tamamlandı";
                e.ResultScore = true;
            }
            else if (e.StatusEnum == EnrollStatus.Progress)
            {
                e.Avaible = true;
                e.AvaibleMessage = "Oturuma Devam Et";
            }
            else if (e.StatusEnum == EnrollStatus.Waiting)
            {
                // With more than one allowed attempt, a waiting enrollment that has attempts left
                // can start another session before its calculation finishes.
                if (e.RepeatMax > 1)
                {
                    if (e.AttCount < e.RepeatMax)
                    {
                        e.StatusMessage = e.RepeatMax - e.AttCount + " hakkınız kaldı";
                        e.Avaible = true;
                        e.ResultScore = false;
                        // Jumps past the lock-out defaults below, so the exam stays open and goes
                        // straight to the gating checks.
                        goto SKIP;
                    }
                }
                
                e.Avaible = false;
                e.AvaibleMessage = "Hesaplama Bekleniyor";
                e.ResultScore = true;
            }
            else
            {
                // Any status not matched above is treated as open, and the end date is shown when
                // one exists.
                e.Avaible = true;
                if (e.DateEnd != null)
                    e.StatusMessage = "Bitiş :" + ((DateTime)e.DateEnd).ToFDate(true);
            }

            SKIP:

            if (e.Avaible)
            {
                // Each check below can override the one before, so when several fail, the last one
                // decides AvaibleMessage.
                if (e.DateStart != null && e.DateStart > DateTime.Now)
                {
                    e.Avaible = false;
                    e.AvaibleMessage = ((DateTime)e.DateStart).ToFDate(true);
                }
                if (e.DateEnd != null && e.DateEnd < DateTime.Now)
                {
                    e.Avaible = false;
                    e.AvaibleMessage = "Sınava tarihi geçti !";
                }

                // EnrollType 2 needs an excuse request and then its acceptance. A null flag counts
                // the same as false.
                if (e.EnrollType == 2)
                    if (e.ExcuseRequest == null || e.ExcuseRequest == false)
                    {
                        e.Avaible = false;
                        e.AvaibleMessage = "Mazaret isteği oluşturun";
                    }
                    else if (e.ExcuseAccepted == null || e.ExcuseAccepted == false)
                    {
                        e.Avaible = false;
                        e.AvaibleMessage = "Mazaret isteği henüz onaylanmadı !";
                    }

                //IP
                if (e.SecureIP && !e.SecureIPAllowed.Split(',').Any(t => t == IP))
                {
                    // The allow-list is split on commas and compared exactly, so spaces around an
                    // entry become part of it. This check runs even if a date check above already
                    // closed the exam, and its message then replaces the date message.
                    e.Avaible = false;
                    e.AvaibleMessage = "IP Kısıtlaması";

                    e.StatusMessage = "Aktivitede IP kısıtlaması vardır, lütfen ilgililerle iletişime geçin !";
                    e.ResultScore = false;
                }

                // The global switch only applies to exams that are still open. It returns at once,
                // so nothing below runs.
                if (e.Avaible && Options.DisableSessions)
                {
                    e.Avaible = false;
                    e.AvaibleMessage = "Kapalı";
                    e.StatusMessage = "Daha sonra tekrar deneyin !";
                    e.ResultScore = false;
                    return;
                }
            }
            else if (e.Status > 1)
            {
                // Reached only for closed exams with Status above 1. A waiting result hides the
                // score with a warning colour and stops.
                if (e.StatusEnum == EnrollStatus.Waiting)
                {
                    e.ResultScore = false;
                    e.StatusColor = "warning";
                    e.AvaibleMessage = "";
                    e.StatusMessage = "Hesaplama Bekliyor";
                    return;
                }

                // Result 1 keeps the score hidden with no date given.
                if (e.Result == 1)
                {
                    e.ResultScore = false;
                    e.StatusColor = "default";
                    e.AvaibleMessage = "";
                    e.StatusMessage = "Sonuçlar daha sonra açıklanacaktır";
                    return;
                }

                // Result 3 hides the score until ResultDate. If ResultDate is null or already
                // past, ResultScore keeps the value set by the status branch.
                if (e.Result == 3)
                    if (e.ResultDate != null && e.ResultDate > DateTime.Now)
                    {
                        e.ResultScore = false;
                        e.StatusColor = "default";
                        e.AvaibleMessage = e.ResultDate.ToFDate(false);
                        e.StatusMessage = "Sonuçlar " + ((DateTime)e.ResultDate).ToString("dd MMMM yyyy HH:mm") + " tarihinde açıklanacaktır !";
                    }
            }
        }
        /// <summary>
        /// Same flow as the StudentExam overload. Here the Repeat value decides which finished
        /// statuses may be retried while AttCount is below RepeatMax, and it also writes start-date
        /// and closed-module status messages.
        /// </summary>
        public static void ExamCheck(this ExamDetails e, ExamOptions Options, string IP)
        {
            //Avaible
            e.AvaibleMessage = "Oturum Aç";

            if (e.AttCount > 0 && e.SessionStatus != 0)
                e.AvaibleMessage = "Yeni Oturum Aç";

            if (e.StatusEnum == EnrollStatus.Passed)
            {
                // A passed exam is reopened only when Repeat is 3 and attempts remain. For
                // example, RepeatMax 2 and AttCount 1 leave one attempt.
                if (e.Repeat == 3)
                    if (e.AttCount < e.RepeatMax)
                    {
                        e.StatusMessage = e.RepeatMax - e.AttCount + " hakkınız kaldı";
                        e.Avaible = true;
                        e.ResultScore = false;
                        goto SKIP;
                    }

                e.Avaible = false;
                e.AvaibleMessage = "Başarılı";
                e.ResultScore = true;
            }
            else if (e.StatusEnum == EnrollStatus.Failed)
            {
                // A failed exam can be retried when Repeat is 2 or 3, as long as attempts remain.
                if (e.Repeat == 2 || e.Repeat == 3)
                    if (e.AttCount < e.RepeatMax)
                    {
                        e.StatusMessage = e.RepeatMax - e.AttCount + " hakkınız kaldı";
                        e.Avaible = true;
                        e.ResultScore = false;
                        goto SKIP;
                    }

                e.Avaible = false;
                e.AvaibleMessage = "Başarısız";
                e.ResultScore = true;
            }
            else if (e.StatusEnum == EnrollStatus.Exempted)
            {
                e.Avaible = false;
                e.AvaibleMessage = "Muaf";
            }
            else if (e.StatusEnum == EnrollStatus.Incomplete)
            {
                // Incomplete follows the Failed rule. Without a retry it locks and shows the
                // score, whatever the attempt count.
                if (e.Repeat == 2 || e.Repeat == 3)
                    if (e.AttCount < e.RepeatMax)
                    {
                        e.StatusMessage = e.RepeatMax - e.AttCount + " hakkınız kaldı";
                        e.Avaible = true;
                        e.ResultScore = false;
                        goto SKIP;
                    }

                e.Avaible = false;
                e.ResultScore = true;
                e.AvaibleMessage = "Tamamlanmadı";
            }
            else if (e.StatusEnum == EnrollStatus.Completed)
            {
                // Completed reopens only when Repeat is 3, the same as Passed.
                if (e.Repeat == 3)
                    if (e.AttCount < e.RepeatMax)
                    {
                        e.StatusMessage = e.RepeatMax - e.AttCount + " hakkınız kaldı";
                        e.Avaible = true;
                        e.ResultScore = false;
                        goto SKIP;
                    }

                    e.Avaible = false;
                e.AvaibleMessage = "Tamamlandı";
                e.ResultScore = true;
            }
            else if (e.StatusEnum == EnrollStatus.Progress)
            {
                e.Avaible = true;
                e.AvaibleMessage = "Oturuma Devam Et";
            }
            else if (e.StatusEnum == EnrollStatus.Waiting)
            {
                // Unlike the StudentExam overload, the waiting retry depends on Repeat being 3,
                // not on RepeatMax exceeding 1.
                if (e.Repeat == 3)
                    if (e.AttCount < e.RepeatMax)
                    {
                        e.StatusMessage = e.RepeatMax - e.AttCount + " hakkınız kaldı";
                        e.Avaible = true;
                        e.ResultScore = false;
                        goto SKIP;
                    }

                e.Avaible = false;
                e.AvaibleMessage = "Hesaplama Bekleniyor";
                e.ResultScore = true;
            }
            else
            {
                // Unmatched statuses are open, with the end date shown as status when there is
                // one.
                e.Avaible = true;
                if (e.DateEnd != null)
                    e.StatusMessage = "Bitiş :" + ((DateTime)e.DateEnd).ToFDate(true);
            }

            SKIP:

            if (e.Avaible)
            {
                // A future start closes the exam. The start date is shown both as the button text
                // and in a status sentence.
                if (e.DateStart != null && e.DateStart > DateTime.Now)
                {
                    e.Avaible = false;
                    e.AvaibleMessage = ((DateTime)e.DateStart).ToFDate(true);
                    e.StatusMessage = ((DateTime)e.DateStart).ToFDate(true) + " tarihinde başlayacaktır !";
                }
                if (e.DateEnd != null && e.DateEnd < DateTime.Now)
                {
                    // A passed DateEnd is tolerated only while the exam is still open and SEndDate
                    // lies in the future. Otherwise it closes with the expired message.
                    if (e.Avaible && e.SEndDate != null && e.SEndDate > DateTime.Now)
                    {
                        e.Avaible = true;
                    }
                    else
                    {
                        e.Avaible = false;
                        e.AvaibleMessage = "Sınava tarihi geçti !";
                    }
                }

                // The excuse rule is the same as in the other overload: a request must exist and
                // be accepted, and null counts as missing.
                if (e.EnrollType == 2)
                    if (e.ExcuseRequest == null || e.ExcuseRequest == false)
                    {
                        e.Avaible = false;
                        e.AvaibleMessage = "Mazaret isteği oluşturun";
                    }
                    else if (e.ExcuseAccepted == null || e.ExcuseAccepted == false)
                    {
                        e.Avaible = false;
                        e.AvaibleMessage = "Mazaret isteği henüz onaylanmadı !";
                    }

                //IP
                if (e.Avaible && e.SecureIP && !e.SecureIPAllowed.Split(',').Any(t => t == IP))
                {
                    // This IP check is guarded by Avaible, so an earlier closing message is kept
                    // rather than replaced.
                    e.Avaible = false;
                    e.AvaibleMessage = "IP Kısıtlaması";

                    e.StatusMessage = "Aktivitede IP kısıtlaması vardır, lütfen ilgililerle iletişime geçin !";
                    e.ResultScore = false;
                }

                // Closes still-open exams when the module is disabled, then returns before the
                // result checks.
                if (e.Avaible && Options.DisableSessions)
                {
                    e.Avaible = false;
                    e.AvaibleMessage = "Kapalı";
                    e.StatusMessage = "Sınav modülü yeni girişlere kapatılmıştır, Lütfen daha sonra tekrar deneyin !";
                    e.ResultScore = false;
                    return;
                }
            }
            else if (e.Status > 1)
            {
                // For closed exams with Status above 1, a pending calculation hides the score and
                // stops. Unlike the other overload, StatusColor is not set.
                if (e.StatusEnum == EnrollStatus.Waiting)
                {
                    e.ResultScore = false;
                    e.AvaibleMessage = "";
                    e.StatusMessage = "Hesaplama Bekliyor";
                    return;
                }

                // Result 1 hides the score with no announced date.
                if (e.Result == 1)
                {
                    e.ResultScore = false;
                    e.AvaibleMessage = "";
                    e.StatusMessage = "Sonuçlar daha sonra açıklanacaktır !";
                    return;
                }

                // Result 3 hides the score only while ResultDate is in the future. The date goes
                // into AvaibleMessage and a full sentence.
                if (e.Result == 3)
                    if (e.ResultDate != null && e.ResultDate > DateTime.Now)
                    {
                        e.ResultScore = false;
                        e.AvaibleMessage = e.ResultDate.ToFDate(false);
                        e.StatusMessage = "Sonuçlar " + ((DateTime)e.ResultDate).ToString("dd MMMM yyyy HH:mm") + " tarihinde açıklanacaktır !";
                    }
            }
        }
    }
}
