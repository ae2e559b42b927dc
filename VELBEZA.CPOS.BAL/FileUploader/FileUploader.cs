/*
 * Serves store clients their publish data through the Entity Framework context held in
 * _objContext: the assigned executable and database-script records, sync confirmation, auto-update
 * settings, quick-query entries and document file paths. Insert methods map incoming models to
 * entities, stamp both dates and save them. GetLatestPosFiles runs inside a transaction. It clears
 * the current flag on every row for the store, sets it on the row matching the given ids, commits,
 * and then reads an executable record. Most methods log and rethrow any exception. GetFileByItemId
 * instead logs and returns an empty string, and it reads through the Dapper helpers of the base
 * class.
 */
#region USING REGION
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Ethics.HelperModules.Logging;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.BAL.Mapper;
using VELBEZA.CPOS.DAL.ViewModel;
using Newtonsoft.Json;
using System.Data.Entity;
using Dapper;
using System.Data;
using System.IO;
using VELBEZA.CPOS.DAL;
using System.Net.Http;
using System.Net.Http.Headers;
using VELBEZA.CPOS.BAL.Configuration;
#endregion
namespace VELBEZA.CPOS.BAL.FileUploader
{
    public class FileUploader : CPOSDapperCommon, IFileUploader
    {
        #region DECLARATION
        /// <summary>
        /// Context used by every method; it comes from the constructor and is not disposed here.
        /// </summary>
        private readonly CPOSEntities _objContext;

        #endregion

        #region CONSTRUCTOR
        public FileUploader(CPOSEntities objContext)
        {
            _objContext = objContext;
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Example: a store with rows (exe 5, db 2) and (exe 6, db 3), called with 6 and 3, ends
        /// with only the second row current. The returned record is picked by an active store row,
        /// not by the current flag, so it need not be exe 6, and it is null when the store has no
        /// active row.
        /// </summary>
        public async Task<tblPublish_Exe> GetLatestPosFiles(string storeCode, int exeId, int dbId)
        {
            // The reset and the new flag commit together; a failure rolls both back and leaves the
            // earlier flags in place.
            using (var dbContextTransaction = _objContext.Database.BeginTransaction())
            {
                try
                {
                    // Reset 
                    await _objContext.tblPublish_Store.Where(x => x.StoreNo == storeCode)
                        .AsQueryable().ForEachAsync(x => x.IsCurrent = false);
                    // LETS FIND AVAILBLE STORE AND UPDATE 
                    var currentStore = await _objContext.tblPublish_Store.
                        FirstOrDefaultAsync(x => x.StoreNo == storeCode && x.ExeId == exeId && x.DbId == dbId);
                    // With no matching row, every row for the store stays reset, and the save
                    // below persists that.
                    if (currentStore != null)
                    {
                        currentStore.IsCurrent = true;
                        await _objContext.SaveChangesAsync();

                    }

                    await _objContext.SaveChangesAsync();

                    dbContextTransaction.Commit();
                    // Runs after the commit, so this read is outside the transaction.
                    return await _objContext.tblPublish_Exe.FirstOrDefaultAsync(x => _objContext.tblPublish_Store
                        .Any(y => y.ExeId == x.id && y.IsActive == true && y.StoreNo == storeCode));

                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    dbContextTransaction.Rollback();
                    throw ex;
                }
            }
        }

        public async Task<tblPublish_Db> GetLatestDatabaseScriptFile(string storeCode)
        {
            try
            {
                // A null storeCode is sent as DBNull; TOP 1 has no ORDER BY, so which matching
                // script comes back is not fixed.
                var query = await _objContext.Database.SqlQuery<tblPublish_Db>
                    ("SELECT Top 1 * FROM [tblPublish_Db] where id in (select dbid from tblPublish_Store where isactive = 1  and storeNo=@storeCode)",
                    new SqlParameter("@storeCode", (object)storeCode ?? DBNull.Value)).ToListAsync();
                // An empty result gives null.
                return query?.FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }

        public async Task<int> InsertNewFileVersion(PosFilePublishedModel model)
        {
            try
            {
                var mapper = new PosFilePublishedModelMapper();
                var entity = mapper.Map(model);
                // Both timestamps take the server's local time.
                entity.CreatedDate = DateTime.Now;
                entity.UpdateDate = DateTime.Now;
                _objContext.tblPublish_Exe.Add(entity);
                // Returns the count that SaveChangesAsync reports.
                return await _objContext.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }

        public async Task<int> InsertNewDBFileVersion(PosDbFilePublishedModel model)
        {
            try
            {
                var mapper = new PosDbFilePublishedModelMapper();
                var entity = mapper.Map(model);
                entity.CreatedDate = DateTime.Now;
                entity.UpdateDate = DateTime.Now;
                _objContext.tblPublish_Db.Add(entity);
                return await _objContext.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Marks the matching store row as synced and returns the save count; returns -1 when no
        /// row matches, keeping that case apart from a real count.
        /// </summary>
        public async Task<int> SyncronizeStoreVersion(string storeCode, int exeId, int dbId)
        {
            try
            {
                var entity = await _objContext.tblPublish_Store.
                    FirstOrDefaultAsync(x => x.StoreNo == storeCode && x.ExeId == exeId && x.DbId == dbId);
                if (entity != null)
                {
                    entity.IsSync = true;
                    entity.SyncDate = DateTime.Now;
                    return await _objContext.SaveChangesAsync();
                }

                return -1;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }



        public async Task<tblAutoUpdateVersion> GetAutoUpgradeInfo(string storeCode)
        {
            try
            {
                // Returns the first active auto-update row, or null when none is active.
                var result = await _objContext.tblAutoUpdateVersions.FirstOrDefaultAsync(x => x.AU_IsActive == true);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }
        public  async Task<List<QUICK_QURY_UPDATE>> GetQuickQueryList( string storeCode)
        {
            try
            {
               // Only rows whose active flag is true are returned; the list is empty when none
               // are.
               var result= await _objContext.QUICK_QURY_UPDATE.Where(x=>x.QRY_IS_ACTIVE.Value == true).ToListAsync();
                return  result;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }
        public  async Task<QUICK_QURY_UPDATE> GetQuickQuerypath(long  qryid)
        {
            try
            {
               // Null when no entry has this id.
               var  list=   await  _objContext.QUICK_QURY_UPDATE.Where(x => x.QRY_ID == qryid).FirstOrDefaultAsync();
                return  list;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the full path only when the named file exists under the application base
        /// directory, otherwise an empty string. Errors are logged, not rethrown. Example: a stored
        /// name of doc.pdf yields BaseDirectory + "\" + "doc.pdf".
        /// </summary>
        public async Task<string> GetFileByItemId(string storeCode, int docId)
        {
            try
            {
                Logger.Log(String.Format("{0} StoreRequest  for  ID:{1}", storeCode, docId), LogType.Info);


                // storeCode travels as the procedure's @Doc_Name argument, and the status value
                // selects the lookup.
                var filename = await this.FirstOrDefaultQueryAsync<string>(
                    "[USP_DocumentLibrary] @Doc_Id=@DocId,@Doc_Name=@DocName,@SP_STATUS='GetFileByItemId'",
                    new { DocId = docId, DocName = storeCode }, CommandType.Text);
                string filepath = AppDomain.CurrentDomain.BaseDirectory + @"\" + filename;
                if (File.Exists(filepath))
                {
                    return filepath;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return string.Empty;
        }
        public async Task<ApiResponse> GetAutoUpdateURL(string storeCode)
        {
            ApiResponse result = new ApiResponse();
            try
            {
                // Runs synchronously and keeps only the first row the procedure returns.
                var obj = _objContext.Database.SqlQuery<PosAutoUpdateDownloadURL>(
                     "SP_GET_AUTO_UPDATE_URL @STORE_CODE",
                     new SqlParameter("@STORE_CODE", storeCode)
                     ).FirstOrDefault();
                // A missing row serializes to the JSON text null, which is still compressed and
                // returned.
                string response = JsonConvert.SerializeObject(obj);
                response = VELBEZA.CPOS.DAL.APIHelper.CompressString(response);
                result.Data = new { enResponse = response };
                // Set only after serialization and compression succeed; otherwise the exception
                // propagates and no result is returned.
                result.Status = true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                throw ex;
            }
            return result;
        }
        #endregion

    }
}
