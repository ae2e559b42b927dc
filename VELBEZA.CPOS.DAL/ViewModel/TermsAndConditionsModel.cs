/*
 * Describes one terms and conditions entry with title, description, user, active flag and the
 * states, stores and store types it applies to. The key, title, description, user and state ids
 * are marked IgnoreLogging, while IsActive, StoreCodes, StoreTypes and StateNames carry display
 * names instead.
 */
using System.ComponentModel;
using Ethics.HelperModules.ChangeTracking;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class TermsAndConditionsModel
    {
        [LoggingPrimaryKey]
        [IgnoreLogging]
        public long? TermsAndConditions_Id { get; set; }
        [IgnoreLogging]
        public string Title { get; set; }
        [IgnoreLogging]
        public string Description { get; set; }
        [IgnoreLogging]
        public int? UserId { get; set; }
        [DisplayName("IsActive")]
        public bool? IsActive { get; set; }
        [IgnoreLogging]
        public string    StateIds { get; set; }
        [DisplayName("StoreCodes")]
        public string StoreCodes { get; set; }
        [DisplayName("StoreTypes")]
        public string StoreTypes { get; set; }
        [DisplayName("StateNames")]
        public string StateNames { get; set; }
    }
}
