/*
 * Describes one exported enrollment row as a flat set of values, running from the faculty,
 * department and unit down through the course and group to the enrolled user's account fields.
 * Each exported property carries TExport with a column position and heading, plus a DisplayName
 * with the same heading, so export order follows the numbers rather than declaration order.
 * Canceled is kept as a raw flag and reaches the export only through its text form.
 */
using System.ComponentModel;
using Velvidor.Models;
using Velvidor.Web.TagHelpers;

namespace Velvidor.Campus;

public class EnrollmentExport
{

    /// <summary>
    /// Positions run from 1 to 22 with no gaps or repeats. A new column needs a fresh number and
    /// the same heading in both attributes.
    /// </summary>
    [TExport(1, "F.Anahtar"), DisplayName("F.Anahtar")]
    public string FacultyKey { get; set; }
    [TExport(2, "Fakülte"), DisplayName("Fakülte")]
    public string FacultyName { get; set; }
    [TExport(3, "B.Anahtar"), DisplayName("B.Anahtar")]
    public string DepartmentKey { get; set; }
    [TExport(4, "Bölüm"), DisplayName("Bölüm")]
    public string DepartmentName { get; set; }
    [TExport(5, "Birim.Anahtar"), DisplayName("Birim.Anahtar")]
    public string UnitKey { get; set; }
    [TExport(6, "Birim"), DisplayName("Birim")]
    public string UnitName { get; set; }

    [TExport(7, "E.Anahtar"), DisplayName("E.Anahtar")]
    public string CourseKey { get; set; }
    [TExport(8, "Kod"), DisplayName("Kod")]
    public string CourseCode { get; set; }
    [TExport(9, "Eğitim"), DisplayName("Eğitim")]
    public string CourseName { get; set; }
    [TExport(10, "Ş.Anahtar"), DisplayName("Ş.Anahtar")]
    public string GroupKey { get; set; }

    [TExport(11, "Şube"), DisplayName("Şube")]
    public string GroupName { get; set; }
    [TExport(12, "KullanıcıAdi"), DisplayName("KullanıcıAdi")]
    public string UName { get; set; }

    [TExport(13, "Ad"), DisplayName("Ad")]
    public string Name { get; set; }
    [TExport(14, "Soyad"), DisplayName("Soyad")]
    public string Surname { get; set; }

    [TExport(15, "Eposta"), DisplayName("Eposta")]
    public string Email { get; set; }
    [TExport(16, "Cinsiyet"), DisplayName("Cinsiyet")]
    public string Gender { get; set; }
    [TExport(17, "D.Tarihi"), DisplayName("D.Tarihi")]
    public DateTime? BirthDate { get; set; }
    [TExport(18, "Tel"), DisplayName("Tel")]
    public string PhoneNumber { get; set; }
    [TExport(19, "Numara"), DisplayName("Numara")]
    public string StudentNo { get; set; }
    [TExport(20, "Parola"), DisplayName("Parola")]
    public string Password { get; set; }

    [TExport(21, "Anahtar"), DisplayName("Anahtar")]
    public string ImportKey { get; set; }
    /// <summary>
    /// Has no TExport attribute, so it is never a column itself. CanceledText at position 22 stands
    /// in for it.
    /// </summary>
    public bool Canceled { get; set; }
    [TExport(22, "Durum"), DisplayName("Durum")]
    public string CanceledText
    {
        get
        {
            // Read-only. False gives "Aktif" and true gives "İptal Edildi", so the status column
            // only ever holds one of these two labels.
            return !Canceled ? "Aktif" : "İptal Edildi";
        }
    }
}
