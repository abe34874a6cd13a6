/*
 * Describes a portal service and the registration-form settings it hands out through RSettings.
 * RegisterSetttings is a plain property bag with no logic: each optional form part pairs an enable
 * flag, label or id with a required flag. Two mail templates each carry a subject, a body and a
 * send switch.
 */
namespace Velvidor.Services.Portal
{
    public class RegisterSetttings
    {
        public bool AddressEnable { get; set; }
        /// <summary>
        /// Nullable, so the country can be left unset while AddressEnable and AdressReq are set on
        /// their own.
        /// </summary>
        public int? CountryId { get; set; }
        public bool AdressReq { get; set; }
        public bool StudentEnable { get; set; }
        public bool StudentReq { get; set; }
        public bool CourseEnable { get; set; }
        public bool CourseReq { get; set; }
        /// <summary>
        /// Each of the three text fields has a display name, a key and a required flag; the file
        /// and list groups repeat this three-slot pattern.
        /// </summary>
        public string Text1Name { get; set; }
        public string Text1Key { get; set; }
        public bool Text1Req { get; set; }
        public string Text2Name { get; set; }
        public string Text2Key { get; set; }
        public bool Text2Req { get; set; }
        public string Text3Name { get; set; }
        public string Text3Key { get; set; }
        public bool Text3Req { get; set; }
        public string File1Name { get; set; }
        public bool File1Req { get; set; }
        public string File1Ext { get; set; }
        public string File2Name { get; set; }
        public bool File2Req { get; set; }
        public string File2Ext { get; set; }
        public string File3Name { get; set; }
        public bool File3Req { get; set; }
        public string File3Ext { get; set; }
        public int? List1InfoId { get; set; }
        public bool List1Req { get; set; }
        public int? List2InfoId { get; set; }
        public bool List2Req { get; set; }
        public int? List3InfoId { get; set; }
        public bool List3Req { get; set; }
        public string AfterMailSubject { get; set; }
        public string AfterMailBody { get; set; }
        public bool AfterMailSend { get; set; }
        public string ConfirmMailSubject { get; set; }
        public string ConfirmMailBody { get; set; }
        public bool ConfirmMailSend { get; set; }
    }


    /// <summary>
    /// Members only read state or report events: Clear has a keyed overload, and each page method
    /// takes the page id.
    /// </summary>
    public interface IPortalService
    {
        bool Enable { get; }
        bool Redirect { get; }
        void Clear();
        void Clear(string key);
        void PageUpdated(int id);
        void PageAdded(int id);
        void PageDeleted(int id);
        RegisterSetttings RSettings { get; }
    }
}
