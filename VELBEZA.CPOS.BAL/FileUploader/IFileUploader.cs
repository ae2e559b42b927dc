/*
 * Contract for publishing POS executable and database script versions and serving them to stores.
 * It records new versions, looks up the latest ones for a store, synchronises a store's recorded
 * versions, and fetches QUICK_QURY_UPDATE entries and auto-update data. Most calls return raw
 * entities, strings or ints; only GetAutoUpdateURL wraps its result in an ApiResponse.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;

namespace VELBEZA.CPOS.BAL.FileUploader
{
    public interface IFileUploader
    {
        Task<tblPublish_Exe> GetLatestPosFiles(string storeCode, int exeId, int dbId);
        Task<tblPublish_Db> GetLatestDatabaseScriptFile(string storeCode);
        Task<int> InsertNewFileVersion(PosFilePublishedModel model);
        Task<int> InsertNewDBFileVersion(PosDbFilePublishedModel model);
        Task<int> SyncronizeStoreVersion(string storeCode, int exeId, int dbId);
        Task<tblAutoUpdateVersion> GetAutoUpgradeInfo(string storeCode);
        Task<List<QUICK_QURY_UPDATE>> GetQuickQueryList(string storeCode);
        Task<QUICK_QURY_UPDATE> GetQuickQuerypath(long qryid);
        Task<String> GetFileByItemId(string storeCode, int docId);
        Task<ApiResponse> GetAutoUpdateURL(string storeCode);
    }
}
