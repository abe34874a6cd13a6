/*
 * Turkish user messages for student enrollment outcomes: record not found, undo, cancel and add.
 * Most outcomes have a success text and an error text that asks the user to try again later.
 */
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Velvidor.Extensions;
using Velvidor.Models;

namespace Velvidor.Campus
{
    /// <summary>
    /// These are const fields, so their values are compiled into calling assemblies, and changing a
    /// text requires rebuilding those callers.
    /// </summary>
    public class EnrollmentResources
    {
        public const string notfound = "Öğrenci kaydı bulunamadı !";
        public const string return_sucess = "Öğrenci kaydı  geri alındı!";
        public const string return_error = "Öğrenci kaydı geri alınırken hata oluştu, lütfen daha sonra tekrar deneyin !";
        public const string cancel_sucess = "Öğrenci kaydı iptal edildi !";
        public const string cancel_error = "Öğrenci kaydı iptal edilirken hata oluştu, lütfen daha sonra tekrar deneyin !";
        public const string add_success = "Öğrenci kaydı eklendi";
        public const string add_returned = "Öğrenci kaydı geri alındı";
        public const string add_exist = "Öğrenci kaydı zaten var !";
        public const string add_error = "Öğrenci kaydı eklenirken hata oluştu, lütfen daha sonra tekrar deneyin !";

    }
}
