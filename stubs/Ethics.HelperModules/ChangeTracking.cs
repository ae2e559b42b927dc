// Stand-in for the maker's Ethics.HelperModules.ChangeTracking (not available): markers read by change logging and the
// service that lists what changed between two versions of a record.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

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

    /// <summary>One changed property of a record.</summary>
    public class ChangeLog
    {
        public string PrimaryKey { get; set; }
        /// <summary>The property's DisplayName, else its name.</summary>
        public string PropertyName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public int UserId { get; set; }
    }

    public class ChangeLogService
    {
        private readonly int userId;

        public ChangeLogService(int userId)
        {
            this.userId = userId;
        }

        /// <summary>
        /// One entry per public property (not marked [IgnoreLogging]) whose value differs between the two versions;
        /// dates are compared and written in dateFormat when one is given. Properties are matched by name, so the
        /// versions may be of different types, and either may be null.
        /// </summary>
        public List<ChangeLog> GetChanges(object oldValue, object newValue, string dateFormat)
        {
            var changes = new List<ChangeLog>();
            var type = (newValue ?? oldValue)?.GetType();
            if (type == null)
                return changes;
            var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name).Select(g => g.First()).ToList();
            var key = properties.FirstOrDefault(p => p.IsDefined(typeof(LoggingPrimaryKeyAttribute), true));
            var primaryKey = key == null ? null : Text(newValue, key, dateFormat) ?? Text(oldValue, key, dateFormat);
            foreach (var property in properties.Where(p => !p.IsDefined(typeof(IgnoreLoggingAttribute), true)))
            {
                string before = Text(oldValue, property, dateFormat), after = Text(newValue, property, dateFormat);
                if (before != after)
                    changes.Add(new ChangeLog
                    {
                        PrimaryKey = primaryKey,
                        PropertyName = property.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? property.Name,
                        OldValue = before,
                        NewValue = after,
                        UserId = userId
                    });
            }
            return changes;
        }

        private static string Text(object record, PropertyInfo property, string dateFormat)
        {
            var value = record?.GetType().GetProperties().FirstOrDefault(p => p.Name == property.Name && p.GetIndexParameters().Length == 0)?.GetValue(record);
            if (value is DateTime && !string.IsNullOrEmpty(dateFormat))
                return ((DateTime)value).ToString(dateFormat);
            return value?.ToString();
        }
    }
}
