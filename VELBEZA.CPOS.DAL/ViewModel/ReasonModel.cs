/*
 * Describes one reason entry with id, name, user and active flag; only IsActive carries a display
 * name instead of IgnoreLogging.
 */
using System.ComponentModel;
using Ethics.HelperModules.ChangeTracking;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class ReasonModel
    {
        [LoggingPrimaryKey]
        [IgnoreLogging]
        public long? Reason_Id { get; set; }
        [IgnoreLogging]
        public string ReasonName { get; set; }
        [IgnoreLogging]
        public int? UserId { get; set; }
        [DisplayName("IsActive")]
        public bool? IsActive { get; set; }
    }
}
