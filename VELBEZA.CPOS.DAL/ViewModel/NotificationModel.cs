/*
 * Describes one notification with its type, title, start date, user and active flag, the states,
 * stores and store types it targets, and its attached documents.
 */
using System;
using System.Collections.Generic;
using Ethics.HelperModules.ChangeTracking;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class NotificationModel
    {
        [LoggingPrimaryKey]
        [IgnoreLogging]
        public long? Notification_Id { get; set; }
        public int NotificationType_Id { get; set; }
        public string Notification_Type { get; set; }
        public string Title { get; set; }
        public DateTime? Startdate { get; set; }
        public int? UserId { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// Targets are plain strings rather than lists; the document list is marked IgnoreLogging,
        /// like the key.
        /// </summary>
        public string StateIds { get; set; }
        public string StateNames { get; set; }
        public string StoreCodes { get; set; }
        public string StoreTypes { get; set; }

        [IgnoreLogging]
        public List<NotificationDetailModel> NotificationDetails { get; set; }

    }
}
