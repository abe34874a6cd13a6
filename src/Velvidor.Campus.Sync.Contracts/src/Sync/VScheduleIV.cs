/*
 * One row of a schedule import, with its column labels given by TImport attributes. Validate trims
 * the text fields and reports each missing or unreadable value through OnMessage under the
 * property's name. It converts the day text to SDay and the time text to STime, so those two typed
 * fields are filled only after Validate runs.
 */
using System;
namespace Velvidor.Campus.Sync;
public class VScheduleIV : UImportBase
{
    #region Tartışmasız
    public int? FacultyId { get; set; }
    /// <summary>
    /// Only the properties marked with TImport carry a column label. The ids, SDay, STime and
    /// Shared have no attribute.
    /// </summary>
    [TImport("Fakülte")] public string FacultyName { get; set; }
    public int? DepartmentId { get; set; }
    [TImport("Bölüm")] public string DepartmentName { get; set; }
    public int? UnitId { get; set; }
    [TImport("Birim")] public string UnitName { get; set; }
    public int? CourseId { get; set; }
    [TImport("Kod")] public string CourseCode { get; set; }
    [TImport("Eğitim")] public string CourseName { get; set; }
    [TImport("Sağlayıcı")] public string ProviderName { get; set; }
    public int? ProviderId { get; set; }
    [TImport("Başlık")] public string Title { get; set; }
    public byte? SDay { get; set; }
    [TImport("Gün")] public string SDayName { get; set; }
    public TimeSpan? STime { get; set; }
    [TImport("Saat")] public string STimeName { get; set; }
    [TImport("Süre")] public int? Duration { get; set; }
    public int? GroupId { get; set; }
    public int Shared { get; set; }
    [TImport("Şubeler")] public string GroupNames { get; set; }
    [TImport("Anahtar")] public string ImportKey { get; set; }
    [TImport("Id")] public int? ScheduleId { get; set; }
    /// <summary>
    /// Each failed check reports a message and moves on, so one row can collect several messages.
    /// </summary>
    public override void Validate()
    {
        // Faculty, department and unit names are required only when their id is missing. When an
        // id is present the name is left as it is.
        if (!FacultyId.HasValue)
        {
            if (string.IsNullOrEmpty(FacultyName)) OnMessage("FacultyName", "Fakülte alanı boş olamaz !");
            else FacultyName = FacultyName.Trim();
        }
        if (!DepartmentId.HasValue)
        {
            if (string.IsNullOrEmpty(DepartmentName)) OnMessage("DepartmentName", "Bölüm alanı boş olamaz !");
            else DepartmentName = DepartmentName.Trim();
        }
        if (!UnitId.HasValue)
        {
            if (string.IsNullOrEmpty(UnitName)) OnMessage("UnitName", "Birim alanı boş olamaz !");
            else UnitName = UnitName.Trim();
        }

        if (string.IsNullOrEmpty(CourseCode)) OnMessage("CourseCode", "Kod alanı boş olamaz !");
        else CourseCode = CourseCode.Trim();

        if (string.IsNullOrEmpty(CourseName)) OnMessage("CourseName", "Eğitim alanı boş olamaz !");
        else CourseName = CourseName.Trim();

        if (string.IsNullOrEmpty(Title)) OnMessage("Title", "Başlık alanı boş olamaz !");
        else Title = Title.Trim();

        // An empty day name leaves SDay unset, so the check after it also reports for SDayName.
        // That gives two messages for one empty field.
        if (string.IsNullOrEmpty(SDayName)) OnMessage("SDayName", "Gün alanı boş olamaz !");
        else { SDayName = SDayName.Trim(); SDay = DaysHelper.DaysKey(SDayName); }
        if (!SDay.HasValue) OnMessage("SDayName", "Gün alanı okunamadı !");

        if (string.IsNullOrEmpty(STimeName)) OnMessage("STimeName", "Saat alanı boş olamaz !");
        else
        {
            STimeName = STimeName.Trim();
            TimeSpan st;
            // TimeSpan.TryParse is used with the current culture. For example, "09:30" gives nine
            // hours thirty minutes, and unreadable text leaves STime null.
            if (TimeSpan.TryParse(STimeName, out st)) STime = st;
            else OnMessage("STimeName", "Saat alanı okunamadı !");
        }

        if (string.IsNullOrEmpty(ProviderName))
            OnMessage("ProviderName", "Sağlayıcı alanı boş olamaz !");
        else ProviderName = ProviderName.Trim();

        // GroupNames is only trimmed here and is not split into separate groups. Duration,
        // ImportKey and ScheduleId are never checked.
        if (string.IsNullOrEmpty(GroupNames)) OnMessage("GroupNames", "Şubeler alanı boş olamaz");
        else GroupNames = GroupNames.Trim();
    }
    #endregion
    public object Added { get; set; }
}
