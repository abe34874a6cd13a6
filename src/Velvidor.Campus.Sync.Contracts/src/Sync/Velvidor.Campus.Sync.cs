/*
 * Defines the rows for importing and exporting campus structure: faculties, departments, units,
 * courses, groups, lessons, enrollments and lesson-to-course maps. Import rows such as CourseIV
 * and GroupIV derive from UImportBase, and most of them name their spreadsheet columns with
 * Turkish TImport labels. They override Validate, which calls OnMessage with a property name and a
 * Turkish error for each missing required value. Each IR class wraps one import row type through
 * ImportVMBase, and most add upload metadata such as the date, the uploader and resolved faculty,
 * unit or term ids. The EV classes carry matching fields for export, with numbered TExport
 * columns, and several checks accept either a resolved numeric id or the matching name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using Velvidor;

namespace Velvidor.Campus.Sync
{
	/// <summary>
	/// Imported course row. The status, integration, audit, scoring and three type columns are kept
	/// as raw text. The typed values (Enable, SyncEnable, CTypeId and the rest) are computed from
	/// that text on every read, so they always follow the current import strings.
	/// </summary>
	public class CourseIV : UImportBase
	{
	  /// <summary>
	  /// Resolved faculty id. When it has a value, Validate no longer requires FacultyName.
	  /// </summary>
	  public int? FacultyId { get; set; }

	  [TImport("FakülteID")]
	  public string FacultyKey { get; set; }

	  [TImport("Fakülte")]
	  public string FacultyName { get; set; }

	  public int? UnitId { get; set; }

	  [TImport("BirimID")]
	  public string UnitKey { get; set; }

	  [TImport("Birim")]
	  public string UnitName { get; set; }

	  public int? CourseId { get; set; }

	  [TImport("ID")]
	  public string ImportKey { get; set; }

	  [TImport("Kod")]
	  public string CourseCode { get; set; }

	  [TImport("Eğitim")]
	  public string CourseName { get; set; }

	  /// <summary>
	  /// DataExportHelper.FromActivePasive converts the Durum text. The property has no setter or
	  /// stored value, so assigning EnableImport changes what Enable returns.
	  /// </summary>
	  public bool? Enable => DataExportHelper.FromActivePasive(this.EnableImport);

	  [TImport("Durum")]
	  public string EnableImport { get; set; }

	  /// <summary>
	  /// SyncEnable, AuditEnable and ScoringEnable use FromOnOff, a different converter from the
	  /// one Enable uses.
	  /// </summary>
	  public bool? SyncEnable => DataExportHelper.FromOnOff(this.SyncEnableImport);

	  [TImport("Entegrasyon")]
	  public string SyncEnableImport { get; set; }

	  public bool? AuditEnable => DataExportHelper.FromOnOff(this.AuditEnableImport);

	  [TImport("Denetim")]
	  public string AuditEnableImport { get; set; }

	  public bool? ScoringEnable => DataExportHelper.FromOnOff(this.ScoringEnablImport);

	  /// <summary>
	  /// ScoringEnable reads the Skorlama text from this property, so the two must stay paired if
	  /// either is renamed.
	  /// </summary>
	  [TImport("Skorlama")]
	  public string ScoringEnablImport { get; set; }

	  /// <summary>
	  /// Maps the Eğitim Türü text to a number by exact, case-sensitive match: Sertifika gives 1,
	  /// Ders gives 2, Açık Ders gives 3. Any other text, including null or a different casing such
	  /// as ders, falls to default and yields null.
	  /// </summary>
	  public int? CTypeId
	  {
		get
		{
		  switch (this.CTypeImport)
		  {
			case "Sertifika":
			  return new int?(1);
			case "Ders":
			  return new int?(2);
			case "Açık Ders":
			  return new int?(3);
			default:
			  return new int?();
		  }
		}
	  }

	  [TImport("Eğitim Türü")]
	  public string CTypeImport { get; set; }

	  /// <summary>
	  /// Follows the same pattern for Takvim Türü, but the numbering differs from CTypeId: Açık
	  /// Ders gives 1 here, Takvime Bağlı gives 2 and Döneme Bağlı gives 3. The label Açık Ders
	  /// therefore gives 3 in CTypeId and 1 here.
	  /// </summary>
	  public int? CalTypeId
	  {
		get
		{
		  switch (this.CalTypeImport)
		  {
			case "Takvime Bağlı":
			  return new int?(2);
			case "Döneme Bağlı":
			  return new int?(3);
			case "Açık Ders":
			  return new int?(1);
			default:
			  return new int?();
		  }
		}
	  }

	  [TImport("Takvim Türü")]
	  public string CalTypeImport { get; set; }

	  /// <summary>
	  /// Maps the Görünüm text: Genel gives 1, Ünite gives 2, Hafta gives 3. Any other value, null
	  /// included, returns null.
	  /// </summary>
	  public int? CModeId
	  {
		get
		{
		  switch (this.CModeImport)
		  {
			case "Genel":
			  return new int?(1);
			case "Ünite":
			  return new int?(2);
			case "Hafta":
			  return new int?(3);
			default:
			  return new int?();
		  }
		}
	  }

	  [TImport("Görünüm")]
	  public string CModeImport { get; set; }

	  /// <summary>
	  /// Validate checks neither CalendarId and TermId nor their names, so a row may leave all four
	  /// empty.
	  /// </summary>
	  public int? CalendarId { get; set; }

	  [TImport("Takvim")]
	  public string CalendarName { get; set; }

	  public int? TermId { get; set; }

	  [TImport("Dönem")]
	  public string TermName { get; set; }

	  /// <summary>
	  /// Every check runs in turn and each failure adds its own OnMessage entry, so one row can
	  /// collect up to four messages. Faculty and unit pass with either a resolved id or a
	  /// non-empty name. For example, FacultyId 7 with an empty FacultyName adds no faculty
	  /// message. Course name and code are required whatever ids are set.
	  /// </summary>
	  public override void Validate()
	  {
		if (!this.FacultyId.HasValue && string.IsNullOrEmpty(this.FacultyName))
		  this.OnMessage("FacultyName", "Fakülte alanı boş olamaz !");
		if (!this.UnitId.HasValue && string.IsNullOrEmpty(this.UnitName))
		  this.OnMessage("UnitName", "Birim alanı boş olamaz !");
		if (string.IsNullOrEmpty(this.CourseName))
		  this.OnMessage("CourseName", "Eğitim alanı boş olamaz !");
		// The last check is written as an early return. A non-empty code simply ends the method,
		// and no check follows it.
		if (!string.IsNullOrEmpty(this.CourseCode))
		  return;
		this.OnMessage("CourseCode", "Kod alanı boş olamaz !");
	  }
	}

	/// <summary>
	/// Department export row. The three nullable ids have no TExport attribute, while the five
	/// string columns are numbered 1 to 5 in TExport with matching display names.
	/// </summary>
	public class DepartmentEV
	{
	  public int? CalendarId { get; set; }

	  public int? FacultyId { get; set; }

	  public int? DepartmentId { get; set; }

	  [TExport(1, "F.Anahtar")]
	  [DisplayName("F.Anahtar")]
	  public string FacultyKey { get; set; }

	  [TExport(2, "Fakülte")]
	  [DisplayName("Fakülte")]
	  [TColumn(SortProperty = "Faculty.FacultyName")]
	  public string FacultyName { get; set; }

	  [TExport(3, "Anahtar")]
	  [DisplayName("Anahtar")]
	  public string ImportKey { get; set; }

	  [TExport(4, "Kod")]
	  [DisplayName("Kod")]
	  public string DepartmentCode { get; set; }

	  [TExport(5, "Bölüm")]
	  [DisplayName("Bölüm")]
	  public string DepartmentName { get; set; }
	}

	/// <summary>
	/// Upload record that wraps DepartmentIV rows through ImportVMBase and adds the upload date,
	/// the uploader and a faculty id and name.
	/// </summary>
	public class DepartmentIR : ImportVMBase<DepartmentIV>
	{
	  [Display(Name = "Tarih")]
	  public DateTime Date { get; set; }

	  [Display(Name = "Tarih")]
	  public string DateFormat => VelvidorDateTimeExtensions.ToFDate(this.Date, true);

	  [Display(Name = "Yükleyen")]
	  public string User { get; set; }

	  public int? FacultyId { get; set; }

	  [Display(Name = "Fakülte")]
	  public string FacultyName { get; set; }
	}

	  public class DepartmentIV : UImportBase
	  {
		public int? FacultyId { get; set; }

		[TImport("F.Anahtar")]
		public string FacultyKey { get; set; }

		[TImport("Fakülte")]
		public string FacultyName { get; set; }

		public int? DepartmentId { get; set; }

		[TImport("Anahtar")]
		public string ImportKey { get; set; }

		[TImport("Kod")]
		public string DepartmentCode { get; set; }

		[TImport("Bölüm")]
		public string DepartmentName { get; set; }

		/// <summary>
		/// Faculty passes with an id or a name, while DepartmentName is always required. A row
		/// missing both gets two messages. DepartmentId and ImportKey are not checked.
		/// </summary>
		public override void Validate()
		{
		  if (!this.FacultyId.HasValue && string.IsNullOrEmpty(this.FacultyName))
			  this.OnMessage("FacultyName", "Fakülte alanı boş olamaz !");
			if (!string.IsNullOrEmpty(this.DepartmentName))
				return;
		  this.OnMessage("DepartmentName", "Bölüm alanı boş olamaz !");
		}
	  }

	    /// <summary>
	    /// Upload record for enrollment rows. Beyond the upload date and uploader, it holds
	    /// resolved ids and names, import keys, Year, TermNo and the Iteration and Next flags.
	    /// </summary>
	    public class EnrollmentIR : ImportVMBase<EnrollmentIV>
	    {
	      [Display(Name = "Tarih")]
	      public DateTime Date { get; set; }

	      [Display(Name = "Tarih")]
	      public string DateFormat => VelvidorDateTimeExtensions.ToFDate(this.Date, true);

	      [Display(Name = "Yükleyen")]
	      public string User { get; set; }

	      [Display(Name = "Fakülte")]
	      public string FacultyName { get; set; }

	      [Display(Name = "Bölüm")]
	      public string DepartmentName { get; set; }

	      [Display(Name = "Birim")]
	      public string UnitName { get; set; }

	      [Display(Name = "Dönem")]
	      public string TermName { get; set; }

	      public int? FacultyId { get; set; }

	      public int? DepartmentId { get; set; }

	      public int? UnitId { get; set; }

	      public int? TermId { get; set; }

	      public int Year { get; set; }

	      public int TermNo { get; set; }

	      public bool Iteration { get; set; }

	      public bool Next { get; set; }

	      public string FacultyKey { get; set; }

	      public string DepartmentKey { get; set; }

	      public string UnitKey { get; set; }

	      public string LessonKey { get; set; }
	    }

	    /// <summary>
	    /// Enrollment row joining a course group with one student. The student's Name and Surname
	    /// are checked by ValidateUser, not by Validate.
	    /// </summary>
	    public class EnrollmentIV : UImportBase
	    {
	      public int? FacultyId { get; set; }

	      [TImport("F.Anahtar")]
	      public string FacultyKey { get; set; }

	      [TImport("Fakülte")]
	      public string FacultyName { get; set; }

	      public int? UnitId { get; set; }

	      [TImport("Birim.Anahtar")]
	      public string UnitKey { get; set; }

	      [TImport("Birim")]
	      public string UnitName { get; set; }

	      public int? CourseId { get; set; }

	      [TImport("E.Anahtar")]
	      public string CourseKey { get; set; }

	      [TImport("Kod")]
	      public string CourseCode { get; set; }

	      [TImport("Eğitim")]
	      public string CourseName { get; set; }

	      public int? GroupId { get; set; }

	      [TImport("Şube")]
	      public string GroupName { get; set; }

	      [TImport("D.Anahtar")]
	      public string LessonKey { get; set; }

	      [TImport("D.Kod")]
	      public string LessonCode { get; set; }

	      [TImport("Ders")]
	      public string LessonName { get; set; }

	      /// <summary>
	      /// The KId column fills a nullable int, unlike the string columns around it.
	      /// </summary>
	      [TImport("KId")]
	      public int? UserId { get; set; }

	      [TImport("KAnahtar")]
	      public string UserKey { get; set; }

	      [TImport("Öğrenci")]
	      public string UName { get; set; }

	      [TImport("Kimlik")]
	      public string IdentityNo { get; set; }

	      [TImport("Numara")]
	      public string StudentNo { get; set; }

	      [TImport("Ad")]
	      public string Name { get; set; }

	      [TImport("Soyad")]
	      public string Surname { get; set; }

	      [TImport("Cinsiyet")]
	      public string Gender { get; set; }

	      [TImport("Eposta")]
	      public string Email { get; set; }

	      [TImport("Fotoğraf")]
	      public string PhotoUrl { get; set; }

	      [TImport("Telefon")]
	      public string PhoneNumber { get; set; }

	      [TImport("Parola")]
	      public string Password { get; set; }

	      /// <summary>
	      /// Unlike CourseIV and GroupIV, these checks ignore resolved ids: FacultyName and
	      /// UnitName are required even when FacultyId or UnitId is set. All seven checks run
	      /// before Valid is read.
	      /// </summary>
	      public override void Validate()
	      {
	        if (string.IsNullOrEmpty(this.FacultyName))
	          this.OnMessage("FacultyName", "Fakülte alanı boş olamaz !");
	        if (string.IsNullOrEmpty(this.UnitName))
	          this.OnMessage("UnitName", "Birim alanı boş olamaz !");
	        if (string.IsNullOrEmpty(this.CourseCode))
	          this.OnMessage("CourseCode", "Kod alanı boş olamaz !");
	        if (string.IsNullOrEmpty(this.CourseName))
	          this.OnMessage("CourseName", "Eğitim alanı boş olamaz !");
	        if (string.IsNullOrEmpty(this.GroupName))
	          this.OnMessage("GroupName", "Şube alanı boş olamaz !");
	        if (string.IsNullOrEmpty(this.UName))
	          this.OnMessage("UName", "Kullanıcı alanı boş olamaz !");
	        if (string.IsNullOrEmpty(this.StudentNo))
	          this.OnMessage("StudentNo", "Numara alanı boş olamaz !");
	        // When the row is not Valid after the checks, Import is overwritten with the combined
	        // Update and Validate flags. A valid row keeps whatever Import value it already had.
	        if (this.Valid)
	          return;
	        this.Import = ImportMode.Update | ImportMode.Validate;
	      }

	      /// <summary>
	      /// Separate user check that adds messages for a missing Name or Surname and returns Valid
	      /// as read afterwards. Unlike Validate, it never changes Import.
	      /// </summary>
	      public bool ValidateUser()
	      {
	        if (string.IsNullOrEmpty(this.Name))
	          this.OnMessage("Name", "Ad alanı boş olamaz !");
	        if (string.IsNullOrEmpty(this.Surname))
	          this.OnMessage("Surname", "Soyad alanı boş olamaz !");
	        return this.Valid;
	      }
	    }

	    /// <summary>
	    /// Student enrollment row based on ImportBase rather than UImportBase, with no Validate
	    /// override here. Year and Term are nullable, so a missing value stays null instead of 0.
	    /// </summary>
	    public class StudentImport : ImportBase
	    {
	      public string FacultyKey { get; set; }

	      public string FacultyName { get; set; }

	      public string DepartmentKey { get; set; }

	      public string DepartmentName { get; set; }

	      public int? Year { get; set; }

	      public int? Term { get; set; }

	      public string LessonKey { get; set; }

	      public string LessonCode { get; set; }

	      public string LessonName { get; set; }

	      public string Branch { get; set; }

	      public string GroupName { get; set; }

	      public string UserKey { get; set; }

	      public string StudentNo { get; set; }

	      public string IdentityNo { get; set; }

	      public string Name { get; set; }

	      public string Surname { get; set; }

	      public string Gender { get; set; }

	      public string Email { get; set; }

	      public string EnrollmentKey { get; set; }

	      public string EnrollmentDate { get; set; }

	      /// <summary>
	      /// EnrollmentId, UserId, the two New flags and GroupName2 are JsonIgnore, so
	      /// Newtonsoft.Json neither writes nor reads them. They can only be filled in code.
	      /// </summary>
	      [JsonIgnore]
	      public int? EnrollmentId { get; set; }

	      [JsonIgnore]
	      public int? UserId { get; set; }

	      [JsonIgnore]
	      public bool UserNew { get; set; }

	      [JsonIgnore]
	      public bool EnrollmentNew { get; set; }

	      [JsonIgnore]
	      public string GroupName2 { get; set; }
	    }

	    /// <summary>
	    /// Faculty export row with DataAnnotations rules. Required with AllowEmptyStrings false
	    /// fails validation for null, empty or whitespace-only calendar, key and faculty name,
	    /// while FacultyCode may be left empty.
	    /// </summary>
	    public class FacultyEV
	    {
	      [TExport(1, "Takvim")]
	      [DisplayName("Takvim")]
	      [Required(AllowEmptyStrings = false, ErrorMessage = "Takvim alanı boş olamaz !")]
	      public string CalendarName { get; set; }

	      [TExport(2, "Anahtar")]
	      [DisplayName("Anahtar")]
	      [Required(AllowEmptyStrings = false, ErrorMessage = "Anahtar alanı boş olamaz !")]
	      public string ImportKey { get; set; }

	      [TExport(3, "Kod")]
	      [DisplayName("Kod")]
	      public string FacultyCode { get; set; }

	      /// <summary>
	      /// Only FacultyName also carries TImport, so this one property maps the Fakülte column on
	      /// import as well as on export.
	      /// </summary>
	      [TImport("Fakülte")]
	      [TExport(4, "Fakülte")]
	      [DisplayName("Fakülte")]
	      [Required(AllowEmptyStrings = false, ErrorMessage = "Fakülte alanı boş olamaz !")]
	      public string FacultyName { get; set; }
	    }

	    public class FacultyIR : ImportVMBase<FacultyIV>
	    {
	      [Display(Name = "Tarih")]
	      public DateTime Date { get; set; }

	      [Display(Name = "Tarih")]
	      public string DateFormat => VelvidorDateTimeExtensions.ToFDate(this.Date, true);

	      [Display(Name = "Yükleyen")]
	      public string User { get; set; }
	    }

	    public class FacultyIV : UImportBase
	    {
	      public int? CalendarId { get; set; }

	      public int? FacultyId { get; set; }

	      [TImport("Takvim")]
	      public string CalendarName { get; set; }

	      [TImport("Anahtar")]
	      public string ImportKey { get; set; }

	      [TImport("Kod")]
	      public string FacultyCode { get; set; }

	      [TImport("Fakülte")]
	      public string FacultyName { get; set; }

	      /// <summary>
	      /// Calendar and faculty are required by name only. CalendarId and FacultyId are not
	      /// consulted, and ImportKey and FacultyCode may be empty.
	      /// </summary>
	      public override void Validate()
	      {
		if (string.IsNullOrEmpty(this.CalendarName))
		  this.OnMessage("CalendarName", "Takvim alanı boş olamaz !");
		if (!string.IsNullOrEmpty(this.FacultyName))
		  return;
		this.OnMessage("FacultyName", "Fakülte alanı boş olamaz !");
	  }
	}

	/// <summary>
	/// TExport numbers here start at 2, skip 3 to 5, and run from 6 to 12. GroupId is the only
	/// nullable int column and takes the highest number.
	/// </summary>
	public class GroupEV
	{
	  [TExport(2, "Fakülte")]
	  [DisplayName("Fakülte")]
	  public string FacultyName { get; set; }

	  [TExport(6, "Birim")]
	  [DisplayName("Birim")]
	  public string UnitName { get; set; }

	  [TExport(7, "E.Anahtar")]
	  [DisplayName("E.Anahtar")]
	  public string CourseKey { get; set; }

	  [TExport(8, "E.Kod")]
	  [DisplayName("E.Kod")]
	  public string CourseCode { get; set; }

	  [TExport(9, "Eğitim")]
	  [DisplayName("Eğitim")]
	  public string CourseName { get; set; }

	  [TExport(10, "Anahtar")]
	  [DisplayName("Anahtar")]
	  public string ImportKey { get; set; }

	  [TExport(11, "Şube")]
	  [DisplayName("Şube")]
	  public string GroupName { get; set; }

	  [TExport(12, "Id")]
	  [DisplayName("Id")]
	  public int? GroupId { get; set; }
	}

	/// <summary>
	/// Upload record for group rows, adding resolved ids and names for faculty, department, unit
	/// and course.
	/// </summary>
	public class GroupIR : ImportVMBase<GroupIV>
	{
	  [Display(Name = "Tarih")]
	  public DateTime Date { get; set; }

	  [Display(Name = "Tarih")]
	  public string DateFormat => VelvidorDateTimeExtensions.ToFDate(this.Date, true);

	  [Display(Name = "Yükleyen")]
	  public string User { get; set; }

	  public int? FacultyId { get; set; }

	  [Display(Name = "Fakülte")]
	  public string FacultyName { get; set; }

	  public int? DepartmentId { get; set; }

	  [Display(Name = "Bölüm")]
	  public string DepartmentName { get; set; }

	  public int? UnitId { get; set; }

	  [Display(Name = "Birim")]
	  public string UnitName { get; set; }

	  public int? CourseId { get; set; }

	  [Display(Name = "Eğitim")]
	  public string CourseName { get; set; }
	}

	public class GroupIV : UImportBase
	{
	  public int? FacultyId { get; set; }

	  [TImport("F.Anahtar")]
	  public string FacultyKey { get; set; }

	  [TImport("Fakülte")]
	  public string FacultyName { get; set; }

	  public int? UnitId { get; set; }

	  [TImport("Birim.Anahtar")]
	  public string UnitKey { get; set; }

	  [TImport("Birim")]
	  public string UnitName { get; set; }

	  public int? CourseId { get; set; }

	  [TImport("E.Anahtar")]
	  public string CourseKey { get; set; }

	  [TImport("E.Kod")]
	  public string CourseCode { get; set; }

	  [TImport("Eğitim")]
	  public string CourseName { get; set; }

	  public int? GroupId { get; set; }

	  [TImport("Şube")]
	  public string GroupName { get; set; }

	  [TImport("Anahtar")]
	  public string ImportKey { get; set; }

	  /// <summary>
	  /// Added is BsonIgnore, so the MongoDB driver leaves it out when it maps this row to BSON. It
	  /// is typed object, and nothing in this class reads it.
	  /// </summary>
	  [BsonIgnore]
	  public object Added { get; set; }

	  public int? LessonId { get; set; }

	  /// <summary>
	  /// Faculty and unit accept an id or a name. For the course, either CourseKey or CourseCode is
	  /// enough: a row with an empty key and code ABC passes. Only when both are empty is a message
	  /// added, filed under CourseKey. CourseName and GroupName are always required.
	  /// </summary>
	  public override void Validate()
	  {
		if (!this.FacultyId.HasValue && string.IsNullOrEmpty(this.FacultyName))
		  this.OnMessage("FacultyName", "Fakülte alanı boş olamaz !");
		if (!this.UnitId.HasValue && string.IsNullOrEmpty(this.UnitName))
		  this.OnMessage("UnitName", "Birim alanı boş olamaz !");
		if (string.IsNullOrEmpty(this.CourseKey) && string.IsNullOrEmpty(this.CourseCode))
		  this.OnMessage("CourseKey", "E.Anahtar ve E.Kod alanlarından en az birinin dolu olması gerekli !");
		if (string.IsNullOrEmpty(this.CourseName))
		  this.OnMessage("CourseName", "Eğitim alanı boş olamaz !");
		if (!string.IsNullOrEmpty(this.GroupName))
		  return;
		this.OnMessage("GroupName", "Şube alanı boş olamaz !");
	  }
	}

	/// <summary>
	/// Schedule export row with five plain strings and no attributes. Day, Time and Duration are
	/// kept as text, so nothing here parses them or checks their range.
	/// </summary>
	public class GroupScheduleEV
	{
	  public string Name { get; set; }

	  public string Teacher { get; set; }

	  public string Day { get; set; }

	  public string Time { get; set; }

	  public string Duration { get; set; }
	}

	/// <summary>
	/// Upload record for lesson rows, with resolved ids and names, Year, TermNo and the Iteration
	/// and Next flags.
	/// </summary>
	public class LessonIR : ImportVMBase<LessonIV>
	{
	  [Display(Name = "Tarih")]
	  public DateTime Date { get; set; }

	  [Display(Name = "Tarih")]
	  public string DateFormat => VelvidorDateTimeExtensions.ToFDate(this.Date, true);

	  [Display(Name = "Yükleyen")]
	  public string User { get; set; }

	  [Display(Name = "Fakülte")]
	  public string FacultyName { get; set; }

	  [Display(Name = "Bölüm")]
	  public string DepartmentName { get; set; }

	  [Display(Name = "Birim")]
	  public string UnitName { get; set; }

	  [Display(Name = "Dönem")]
	  public string TermName { get; set; }

	  public int? FacultyId { get; set; }

	  public int? DepartmentId { get; set; }

	  public int? UnitId { get; set; }

	  public int? TermId { get; set; }

	  public int Year { get; set; }

	  public int TermNo { get; set; }

	  public bool Iteration { get; set; }

	  public bool Next { get; set; }
	}

	/// <summary>
	/// Lesson row with no TImport labels, unlike the other import rows here. It carries ids and
	/// keys for faculty, department, unit, term, course, lesson, group and teacher, plus lesson
	/// details such as ECTS, credit and schedule.
	/// </summary>
	public class LessonIV : UImportBase
	{
	  public int? FacultyId { get; set; }

	  public string FacultKey { get; set; }

	  public string FacultyName { get; set; }

	  public int? DepartmentId { get; set; }

	  public string DepartmentKey { get; set; }

	  public string DepartmentName { get; set; }

	  public int? UnitId { get; set; }

	  public string UnitKey { get; set; }

	  public string UnitName { get; set; }

	  public int? TermId { get; set; }

	  /// <summary>
	  /// Year, Term and Limit are plain ints, and Uzem is a plain bool, so unset values read as 0
	  /// or false rather than null.
	  /// </summary>
	  public int Year { get; set; }

	  public int Term { get; set; }

	  public string CourseKey { get; set; }

	  public int? CourseId { get; set; }

	  public int? LessonId { get; set; }

	  public int? GroupId { get; set; }

	  public string LessonKey { get; set; }

	  public string LessonCode { get; set; }

	  public string LessonName { get; set; }

	  public string Branch { get; set; }

	  public int? Semester { get; set; }

	  public bool? Necessary { get; set; }

	  public int? ECTS { get; set; }

	  public int? Credit { get; set; }

	  public int? TeacherId { get; set; }

	  public string TeacherMessage { get; set; }

	  public string Teacher { get; set; }

	  public string TeacherName { get; set; }

	  public string Schedule { get; set; }

	  public bool Uzem { get; set; }

	  public bool? IsFinalExamOnline { get; set; }

	  public int Limit { get; set; }

	  [BsonIgnore]
	  public object Added { get; set; }

	  /// <summary>
	  /// Each message names the English property and its Turkish label. Faculty, department and
	  /// unit each accept an id or a name, while LessonCode, LessonName and Branch are always
	  /// required. Year, Term, LessonKey and the teacher fields are not checked.
	  /// </summary>
	  public override void Validate()
	  {
		if (!this.FacultyId.HasValue && string.IsNullOrEmpty(this.FacultyName))
		  this.OnMessage("FacultyName", "FacultyName (Fakülte Adı) alanı boş olamaz !");
		if (!this.DepartmentId.HasValue && string.IsNullOrEmpty(this.DepartmentName))
		  this.OnMessage("DepartmentName", "DepartmentName (Bölüm Adı) alanı boş olamaz !");
		if (!this.UnitId.HasValue && string.IsNullOrEmpty(this.UnitName))
		  this.OnMessage("UnitName", "UnitName (Program Adı) alanı boş olamaz !");
		if (string.IsNullOrEmpty(this.LessonCode))
		  this.OnMessage("LessonCode", "LessonCode (Ders Kod) alanı boş olamaz !");
		if (string.IsNullOrEmpty(this.LessonName))
		  this.OnMessage("LessonName", "LessonName (Ders Adı) alanı boş olamaz !");
		if (!string.IsNullOrEmpty(this.Branch))
		  return;
		this.OnMessage("Branch", "Branch (Şube) alanı boş olamaz !");
	  }
	}

	/// <summary>
	/// Upload record for map rows. It matches LessonIR and adds a CourseId.
	/// </summary>
	public class MapIR : ImportVMBase<MapIV>
	{
	  [Display(Name = "Tarih")]
	  public DateTime Date { get; set; }

	  [Display(Name = "Tarih")]
	  public string DateFormat => VelvidorDateTimeExtensions.ToFDate(this.Date, true);

	  [Display(Name = "Yükleyen")]
	  public string User { get; set; }

	  [Display(Name = "Fakülte")]
	  public string FacultyName { get; set; }

	  [Display(Name = "Bölüm")]
	  public string DepartmentName { get; set; }

	  [Display(Name = "Birim")]
	  public string UnitName { get; set; }

	  [Display(Name = "Dönem")]
	  public string TermName { get; set; }

	  public int? FacultyId { get; set; }

	  public int? DepartmentId { get; set; }

	  public int? UnitId { get; set; }

	  public int? TermId { get; set; }

	  public int? CourseId { get; set; }

	  public int Year { get; set; }

	  public int TermNo { get; set; }

	  public bool Iteration { get; set; }

	  public bool Next { get; set; }
	}

	/// <summary>
	/// Row linking a lesson branch to a course. CourseId is a non-nullable int, so it reads 0 until
	/// assigned.
	/// </summary>
	public class MapIV : UImportBase
	{
	  public int CourseId { get; set; }

	  [TImport("Şube")]
	  public string GroupName { get; set; }

	  [TImport("Fakülte")]
	  public string FacultyName { get; set; }

	  [TImport("Birim")]
	  public string UnitName { get; set; }

	  [TImport("Ders.Anahtar")]
	  public string LessonKey { get; set; }

	  [TImport("Ders.Kod")]
	  public string LessonCode { get; set; }

	  [TImport("Ders")]
	  public string LessonName { get; set; }

	  [TImport("Ders.Şube")]
	  public string Branch { get; set; }

	  public int? FacultyId { get; set; }

	  public int? UnitId { get; set; }

	  public int? Year { get; set; }

	  public int? Term { get; set; }

	  public int? TermId { get; set; }

	  public int? LessonId { get; set; }

	  public int? GroupId { get; set; }

	  /// <summary>
	  /// Every field is checked by name here, so FacultyId and UnitId don't excuse an empty
	  /// FacultyName or UnitName. The messages use the column labels Ders.Kod and Ders.Şube.
	  /// LessonKey, GroupName and the ids are not required.
	  /// </summary>
	  public override void Validate()
	  {
		if (string.IsNullOrEmpty(this.FacultyName))
		  this.OnMessage("FacultyName", "Fakülte alanı boş olamaz !");
		if (string.IsNullOrEmpty(this.UnitName))
		  this.OnMessage("UnitName", "Birim alanı boş olamaz !");
		if (string.IsNullOrEmpty(this.LessonCode))
		  this.OnMessage("LessonCode", "Ders.Kod alanı boş olamaz !");
		if (string.IsNullOrEmpty(this.LessonName))
		  this.OnMessage("LessonName", "Ders alanı boş olamaz !");
		if (!string.IsNullOrEmpty(this.Branch))
		  return;
		this.OnMessage("Branch", "Ders.Şube alanı boş olamaz !");
	  }
	}

	/// <summary>
	/// Upload record for OrgIV rows with no members of its own. Everything comes from
	/// ImportVMBase&lt;OrgIV&gt;, so it lacks the Date and User fields the other IR classes add.
	/// </summary>
	public class OrgIR : ImportVMBase<OrgIV>
	{
	}
}
