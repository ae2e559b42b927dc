/*
 * Reads and saves which vendors are mapped to a store through one stored procedure, with an
 * @sp_status value choosing the operation, and writes detected mapping changes to a ChangeLog
 * table. Most reads build their parameters with CreateParameters, which also reads the user id
 * from the session, so the session must be set. For auditing, GetOldValue takes a snapshot of the
 * current selection before SaveVendorMapping, and ChangeLog then compares old and new and inserts
 * a row only when it finds differences.
 */
using VELBEZA.CPOS.DAL.Models;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.ExtensionMethods;
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using SELSALIN.CPOS.BAL.Core;
using StoreVendorMappingModel = VELBEZA.CPOS.DAL.ViewModel.StoreVendorMapping;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.StoreVendorMapping
{
    public class StoreVendorMappingRepository : SyncRepository
    {
        private string sp_Name = "Usp_Store_Vendor_Mapping";
        private int UserId = 0;
        public StoreVendorMappingRepository(SELSALIN.CPOS.BAL.Core.UnitFactory.UnitOfWork _sync) : base(_sync)
        {

        }
        public async System.Threading.Tasks.Task<ApiResponse> GetStoreList()
        {

            try
            {

                // A fresh model is passed, so @StoreCode takes the model's default store code and
                // the search text is empty.
                var data = await SqlQueryToListAsync<StoreVendorMappingModel>(sp_Name, CreateParameters("GetStoreList", new StoreVendorMappingModel(), ""), commandType: CommandType.StoredProcedure);
                var storeList = data;
                response.Data = storeList.ToList();
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        public async System.Threading.Tasks.Task<ApiResponse> GetVendorList(string storeCode, string searchtext = "")
        {
            try
            {

                // The procedure must return two result sets in order: first all vendors, then the
                // codes already selected for the store. The two Read calls must follow that same
                // order.
                var reader = await QueryMultiple(sp_Name, CreateParameters("GetAllVendors", new StoreVendorMappingModel { storeCode = storeCode }, searchtext), commandType: CommandType.StoredProcedure);
                var allvendors = reader.Read<AllVendorsForStoreCode>().ToList();
                var selectedVendors = reader.Read<string>().ToList();
                // Both lists are returned together in one anonymous object.
                response.Data = new { allvendors, selectedVendors };
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Builds a SaveMapping snapshot of the store's current selection for comparison in
        /// ChangeLog. Nothing is caught here, so failures reach the caller.
        /// </summary>
        public async System.Threading.Tasks.Task<SaveMapping> GetOldValue(string storecode)
        {
            SaveMapping objSaveMapping = new SaveMapping();
            objSaveMapping.storeCode = storecode;
            var data = await SqlQueryToListAsync<string>(sp_Name, CreateParameters("GetOldValue", new StoreVendorMappingModel { storeCode = storecode }, ""), commandType: CommandType.StoredProcedure);
            var storeList = data;
            objSaveMapping.aryselectedVendors = storeList.ToArray<string>();
            return objSaveMapping;
        }
        public async System.Threading.Tasks.Task<ApiResponse> SaveVendorMapping(SaveMapping objSaveMapping)
        {
            try
            {
                var para = new DynamicParameters();
                para.Add("@sp_status", "SaveMapping");
                para.Add("@StoreCode", objSaveMapping.storeCode);
                para.Add("@userId", UOW.session.UserId);
                // The selection is sent as one parameter, in whatever form selectedVendors holds
                // it.
                para.Add("@SelectedVendors", objSaveMapping.selectedVendors);
                response.Data = await ExecuteScalarQueryAsync<long>(sp_Name, para, commandType: CommandType.StoredProcedure);
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        public async System.Threading.Tasks.Task<bool> ChangeLog(SaveMapping newvalue, SaveMapping oldvalue)
        {
            var changeLog = new Ethics.HelperModules.ChangeTracking.ChangeLogService(Convert.ToInt32(UOW.session.UserId));
            // The comparison runs from the old value to the new one. An empty list means nothing
            // changed, and no row is written.
            var log = changeLog.GetChanges(oldvalue, newvalue, "");
            if (log.Count > 0)
            {
                var para = new DynamicParameters();
                para.Add("@TableName", "StoreVendorMapping");
                para.Add("@PrimaryKey", oldvalue.storeCode);
                para.Add("@userId", UOW.session.UserId);
                para.Add("@ChangeJSON", log.ToSerialize());
                // A text command, not the procedure: the store code becomes the row's key, and the
                // change list is serialized into the JSON column.
                await ExecuteScalarQueryAsync<long>("INSERT INTO [dbo].[ChangeLog]([TableName],[PrimaryKey],[ChangeJSON],[UpdateOn],[UpdatedBy])VALUES(@TableName,@PrimaryKey,@ChangeJSON,GETDATE(),@UserId)", para, commandType: CommandType.Text);
            }
            // Returns true whether or not a row was written.
            return true;
        }
        #region helpers
        /// <summary>
        /// Every call built here sends the same four parameters, so the procedure sees a store code
        /// and search text even for operations that ignore them.
        /// </summary>
        private DynamicParameters CreateParameters(string sp_status, StoreVendorMappingModel objStoreVendorMapping, string searchtext = "")
        {
            var parameters = new DynamicParameters();
            parameters.Add("@sp_status", sp_status);
            parameters.Add("@StoreCode", objStoreVendorMapping.storeCode);
            parameters.Add("@userId", UOW.session.UserId);
            parameters.Add("@searchtext", searchtext);
            return parameters;
        }
        #endregion
    }
}
