/*
 * Describes one document attached to a notification: its order number, file name, path, size and a
 * string form of the file, linked back by Notification_Id.
 */
using Ethics.HelperModules.ChangeTracking;

namespace VELBEZA.CPOS.DAL.ViewModel
{
   public class NotificationDetailModel
    {
        [LoggingPrimaryKey]
        [IgnoreLogging]
        public long? NotificationDocument_Id { get; set; }
        [IgnoreLogging]
        public long? Notification_Id { get; set; }
        public int Srno { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string FileSize { get; set; }
        public string stringFile { get; set; }

    }
}
