/*
 * Holds per-tenant on/off switches for each campus module under the name "Module".
 */
using System.ComponentModel.DataAnnotations;
using Velvidor;

namespace Velvidor
{
    public class ModuleOptions : TenancyOption
    {
        public override string Name => "Module";
        public override bool IsClientBase => false;

        /// <summary>
        /// All nine module flags start as true rather than the bool default of false, so a module
        /// is off only when its flag is set to false.
        /// </summary>
        public bool CourseEnable { get; set; } = true;
        public bool AssignmentEnable { get; set; } = true;
        public bool ExamEnable { get; set; } = true;
        public bool ContentEnable { get; set; } = true;
        public bool VClassEnable { get; set; } = true;
        public bool AnnounceEnable { get; set; } = true;
        public bool SupportEnable { get; set; } = true;
        public bool FaqEnable { get; set; } = true;
        public bool HelpEnable { get; set; } = true;

    }
}
