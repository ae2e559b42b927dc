/*
 * Holds one store's sync status row; every date and the synced-today flag are strings, so they
 * pass through unparsed and need converting before any comparison.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class SyncDataReport
    {
        public string storeNo { get; set; }
        public string category { get; set; }
        public string backupUploadDate { get; set; }
        public string isDataSyncedToday { get; set; }
        public string salesSyncDate { get; set; }
        public string purchaseSyncDate { get; set; }
        public string salesReturnDate { get; set; }
        public string creditNoteDate { get; set; }
        public string debitNoteDate { get; set; }
        public string stockLastSyncDate { get; set; }
    }
}
