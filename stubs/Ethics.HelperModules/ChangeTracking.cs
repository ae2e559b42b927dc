// Stand-in for the maker's Ethics.HelperModules.ChangeTracking (not available): markers read by change logging.
using System;

namespace Ethics.HelperModules.ChangeTracking
{
    /// <summary>Leaves the member out of change logging.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Constructor)]
    public class IgnoreLoggingAttribute : Attribute
    {
    }

    /// <summary>Marks the key that identifies a logged record.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class LoggingPrimaryKeyAttribute : Attribute
    {
    }
}
