/*
 * Holds the states an entry covers as id and name strings, keyed by a nullable Id marked as the
 * logging key.
 */
using System.ComponentModel;
using Ethics.HelperModules.ChangeTracking;
using Ethics.HelperModules.DataContext;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class ReturnPolicyStoreDetail
    {
        [LoggingPrimaryKey]
        [IgnoreLogging]
        public long? Id { get; set; }
        [IgnoreLogging]
        public string StateIds { get; set; }
        [DisplayName("State Name")]
        [IgnoreLogging]
        public string StateNames { get; set; }

    }
}
