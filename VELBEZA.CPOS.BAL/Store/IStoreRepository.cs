/*
 * Declares store operations covering stock search, store lists and details, OTP and SMS handling,
 * documents, notifications, backup, bank and cloud info, and store types. Most methods return an
 * untyped object; the rest return an ApiResponse, a string or a bool.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Store
{
    public interface IStoreRepository
    {
        Task<object> SearchStoreStockList(CposFilter filter);
        /// <summary>
        /// userid defaults to 0, so callers that omit it pass zero.
        /// </summary>
        Task<object> GetDefaultStoreData(int userid = 0);
        /// <summary>
        /// Paging uses a bare pageNo with no page size, unlike the CposFilter-based lists.
        /// </summary>
        Task<object> GetSearchStoreList(string searchText, int pageNo);
        Task<object> GetAdvanceSearchStoreList(StoreFilter storeFilter);
        Task<object> GetStoreByGstno(string gstno, string storecode);
        Task<object> GetStoreDetails(string storeCode);
        /// <summary>
        /// The store code, mobile number and OTP are checked in one call, and the result comes back
        /// as an untyped object.
        /// </summary>
        Task<object> VerifyCode(string storecode, string mobileNo, string OTP);
        /// <summary>
        /// This method and GetStoreCloudInfo are the only two that return a plain string.
        /// </summary>
        Task<string> ProcessSMS(string StoreCode);
        Task<ApiResponse> StoreMasterList(CposFilter filter);
        Task<object> LiveStoreList(CposFilter filter);
        Task<object> GetStoreInfoList(CposFilter filter);
        /// <summary>
        /// The only method here that returns a bool.
        /// </summary>
        Task<bool> ApproveDocument(StoreDocuments storDoc);
        Task<object> GetStoreDocumentsById(string storeCode);
        Task<object> SaveStore(StoreDeatailModel filter);
        Task<object> getAllStoreCodes();
        Task<object> GetPosStoreDetails(SyncStoreMaster detail);
        Task<string> GetStoreCloudInfo(string storecode);
        Task<object> GetStoreBackupDetail(string storeCode);
        Task<object> GetStoreBankDetails(string storeCode);
        Task<ApiResponse> GetStoreStatus(string storeCode);
        Task<ApiResponse> GetStoreNotification(string storeCode, long lastid);
        Task<object> GetNotificationStore();
        /// <summary>
        /// Takes drugCode before storeCode, and GetStoreStockStatusNew keeps the same parameter
        /// order.
        /// </summary>
        Task<object> GetStoreStockStatus(string drugCode, string storeCode);
        Task<object> GetStoreStockStatusNew(string drugCode, string storeCode);
        Task<ApiResponse> GetStoreListforMobileApp();
        Task<object> GetStoreTypeList();
        Task<ApiResponse> GetStoresByStoreType(string StoreType);
        Task<ApiResponse> GetOdooStoreDetail();
    }
}
