/*
 * Repository for scheme master data that runs stored procedures through Dapper helpers inherited
 * from SyncRepository and returns results in the inherited `response` object. Most calls go to one
 * procedure, and a `@SP_STATUS` text picks the operation inside it. Saving a scheme follows a
 * fixed order. For an existing scheme, the stored header, details and store mapping are read
 * first. The header is then saved, the old details are deleted, and each detail is saved again
 * with the new header id, all inside a transaction. Last, before-and-after change logs are written
 * for the header and for each slab.
 */
using System;
using System.Collections.Generic;
using VELBEZA.CPOS.BAL.Common;
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules.CommonClass;
using Dapper;
using SELSALIN.CPOS.BAL.Core;
using Ethics.HelperModules.DataContext;
using VELBEZA.CPOS.DAL.Extension;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;


namespace VELBEZA.CPOS.BAL.Scheme
{
    public class SchemeMaster_NewDapperRepository : SyncRepository
    {
        #region Declaration
        private string spName = "USP_Scheme_Operations";
        private int UserId = 0;
        #endregion

        #region Constructor
        /// <summary>
        /// The user id is read once, here. Calls made later through the same instance keep this
        /// value even if the session changes.
        /// </summary>
        public SchemeMaster_NewDapperRepository(SELSALIN.CPOS.BAL.Core.UnitFactory.UnitOfWork _sync) : base(_sync)
        {
            if (this.UOW != null && this.UOW.session != null)
            {
                UserId = Convert.ToInt32(this.UOW.session.UserId);
            }
        }
        #endregion

        #region Methods

        public async Task<ApiResponse> GetStoreTypeList(string StateNames)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetStoreTypeList");
            param.Add("@StateNames", StateNames);
            response.Data = await SqlQueryToListAsync<PosStoreTypeMaster>(spName, param, commandType: CommandType.StoredProcedure);
            return response;
        }
        /// <summary>
        /// Uses the same procedure as the store-type list with a different status. State and
        /// store-type filters are passed as they are, and rows come back untyped as `object`.
        /// </summary>
        public async Task<ApiResponse> GetStoreCodeList(StoreCodeFilter storeCodeFilter)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetStoreCodeList");
            param.Add("@StateNames", storeCodeFilter.StateNames);
            param.Add("@StoreTypes", storeCodeFilter.StoreTypes);
            response.Data = await SqlQueryToListAsync<object>(spName, param, commandType: CommandType.StoredProcedure);
            return response;
        }

        /// <summary>
        /// Returns the new or existing scheme id in `response.Data`. A SchemeID of null or 0 or
        /// less is treated as an insert; a positive value is treated as an update and triggers the
        /// snapshot and change-log steps.
        /// </summary>
        public async Task<ApiResponse> SaveOrUpdateSchemeHeader(SchemeHeaderViewModel schemeHeaderViewModel)
        {
            DynamicParameters param = new DynamicParameters();
            SchemeHeaderViewModel Header = new SchemeHeaderViewModel();
            List<SchemeDetailViewModel> Details = new List<SchemeDetailViewModel>();
            List<SchemeStoreMappingViewModel> StoreMapping = new List<SchemeStoreMappingViewModel>();
            // The previous header, details and mapping are loaded before the transaction starts
            // and before any write. This order is needed so the change log compares against the
            // stored state rather than the state just written.
            if (schemeHeaderViewModel.SchemeID != null && (long)schemeHeaderViewModel.SchemeID > 0)
            {
                param = new DynamicParameters();
                param.Add("@Id", schemeHeaderViewModel.SchemeID);
                param.Add("@Sp_Status", "GetSchemeHeader");
                Header = await FirstOrDefaultQueryAsync<SchemeHeaderViewModel>("USP_Get_Scheme_Header", param, commandType: CommandType.StoredProcedure);
                
                param = new DynamicParameters();
                param.Add("@Id", schemeHeaderViewModel.SchemeID);
                param.Add("@Sp_Status", "GetSchemeDetail");
                List<SchemeDetailViewModel> Detail = await SqlQueryToListAsync<SchemeDetailViewModel>("USP_Get_Scheme_Header", param, commandType: CommandType.StoredProcedure);
                Details = Detail.ToList();

                param = new DynamicParameters();
                param.Add("@Id", schemeHeaderViewModel.SchemeID);
                param.Add("@Sp_Status", "GetSchemeMapping");
                List<SchemeStoreMappingViewModel> StoreMap = await SqlQueryToListAsync<SchemeStoreMappingViewModel>("USP_Get_Scheme_Header", param, commandType: CommandType.StoredProcedure);
                StoreMapping = StoreMap.ToList();
            }
            try
            {

                // Transaction state is set on the base repository. The helper calls below run
                // under it until Commit, Rollback or Off is set.
                SetTransaction = Transaction.On;
                param = new DynamicParameters();
                param.Add("@SP_STATUS", "SaveUpdateSchemeHeader");
                param.Add("@UserID", UserId);
                param.Add("@SchemeID", schemeHeaderViewModel.SchemeID);
                param.Add("@SchemeName", schemeHeaderViewModel.SchemeName);
                param.Add("@SchemeDesc", schemeHeaderViewModel.SchemeDesc);
                param.Add("@SchemeFromDate", schemeHeaderViewModel.SchemeFromDate);
                param.Add("@SchemeToDate", schemeHeaderViewModel.SchemeToDate);
                param.Add("@SchemeStatus", schemeHeaderViewModel.SchemeStatus);
                param.Add("@SchemeTypeID", schemeHeaderViewModel.SchemeTypeID);
                param.Add("@CustApponlyoneTime", schemeHeaderViewModel.CustApponlyoneTime);
                param.Add("@IncrementalCount", schemeHeaderViewModel.IncrementalCount);
                param.Add("@TotalBasketQty", schemeHeaderViewModel.TotalBasketQty);
                param.Add("@UniqueMatCount", schemeHeaderViewModel.UniqueMatCount);
                param.Add("@StateNames", schemeHeaderViewModel.StateNames);
                param.Add("@StoreCodes", schemeHeaderViewModel.StoreCodes);
                param.Add("@StoreTypes", schemeHeaderViewModel.StoreTypes);
                param.Add("@SchemeMandatory", schemeHeaderViewModel.SchemeMandatory);
                // The scalar returned by the procedure becomes the scheme id used for every detail
                // row. For an update it should match the incoming SchemeID.
                long schemeId = await ExecuteScalarQueryAsync<long>(spName, param, commandType: CommandType.StoredProcedure);
                // On update, all existing detail rows for the scheme are removed, so the request's
                // SchemeDetails list fully replaces the stored slabs. A slab left out of the
                // request is gone after commit.
                if (schemeHeaderViewModel.SchemeID != null && (long)schemeHeaderViewModel.SchemeID > 0)
                {

                    param = new DynamicParameters();
                    param.Add("@SP_STATUS", "DeleteSchemeDetail");
                    param.Add("@UserID", UserId);
                    param.Add("@SCHeaderID", schemeHeaderViewModel.SchemeID);
                    long delid = await ExecuteScalarQueryAsync<long>("USP_Scheme_Details_Operations", param, commandType: CommandType.StoredProcedure);
                }
                // Details are saved only when the header call returned a positive id. A null
                // SchemeDetails list saves no details, and on update it leaves the scheme with
                // none, because the delete above has already run.
                if (schemeId > 0 && schemeHeaderViewModel.SchemeDetails != null)
                {
                    for (int i = 0; i < schemeHeaderViewModel.SchemeDetails.Count; i++)
                    {
                        // Each detail is stamped with the header id before saving. This also sets
                        // SCHeaderID on the request objects that the change log reads later.
                        schemeHeaderViewModel.SchemeDetails[i].SCHeaderID = schemeId;
                        // Each call writes into the same shared `response`. The lines after the
                        // loop overwrite Status and Data, so the caller gets the header id, not
                        // the last detail id.
                        ApiResponse res = await SaveOrUpdateSchemeDetails(schemeHeaderViewModel.SchemeDetails[i]);
                    }
                }

                response.Status = true;
                response.Data = schemeId;
                if (schemeHeaderViewModel.SchemeID != null && (long)schemeHeaderViewModel.SchemeID > 0)
                {
                    #region Log SaveChangeLog for Update

                    CommonRepositories commonRepo = new CommonRepositories(UserId);

                    // Builds the old comma lists from the stored mapping rows so they can be
                    // compared. Nulls are dropped, rows are sorted case-insensitively, original
                    // casing is kept, and repeats are removed; for example, states
                    // "Goa","assam","Goa" become "assam,Goa".
                    Header.StateNames = string.Join(",", StoreMapping.Where(e => e.StateName != null).OrderBy(e => e.StateName.ToLower()).Select(e => e.StateName).Distinct());
                    Header.StoreCodes = string.Join(",", StoreMapping.Where(e => e.StoreCode != null).OrderBy(e => e.StoreCode.ToLower()).Select(e => e.StoreCode).Distinct());
                    Header.StoreTypes = string.Join(",", StoreMapping.Where(e => e.StoreType != null).OrderBy(e => e.StoreType.ToLower()).Select(e => e.StoreType).Distinct());
                    
                    // Normalizes the incoming list after the save, so only the logged copy
                    // changes. The text is split on commas, exact repeats are removed, each item
                    // is lowercased and the items are sorted; for example, "Goa,Assam,Goa" becomes
                    // "assam,goa". A null value becomes an empty string.
                    schemeHeaderViewModel.StateNames = string.Join(",", (schemeHeaderViewModel.StateNames ?? "").Split(',').ToArray().Distinct().Select(e => e.ToString().ToLower()).OrderBy(e => e));
                    schemeHeaderViewModel.StoreCodes = string.Join(",", (schemeHeaderViewModel.StoreCodes ?? "").Split(',').ToArray().Distinct().Select(e => e.ToString().ToLower()).OrderBy(e => e));
                    schemeHeaderViewModel.StoreTypes = string.Join(",", (schemeHeaderViewModel.StoreTypes ?? "").Split(',').ToArray().Distinct().Select(e => e.ToString().ToLower()).OrderBy(e => e));

                    // Logs header changes against the existing scheme id. Old values come from the
                    // pre-save snapshot and new values from the request model.
                    await commonRepo.SaveChangeLog(Header, schemeHeaderViewModel, Convert.ToInt64(schemeHeaderViewModel.SchemeID), "Scheme_Header", "");
                    // Slabs are compared by SlabName. A null detail list is replaced by an empty
                    // one so every old slab is logged as deleted.
                    await SaveSchemeDetailChangeLog(Details, schemeHeaderViewModel.SchemeDetails ?? new List<SchemeDetailViewModel>());
                    response.message = "Scheme has been updated successfully.";
                    #endregion
                }
                else
                {
                    response.message = "Scheme has been saved successfully.";
                }
                SetTransaction = Transaction.Commit;
            }
            catch (Exception)
            {
                // Undoes the header save, the detail delete and the detail inserts together. The
                // exception is then rethrown so the caller sees the failure.
                SetTransaction = Transaction.Rollback;
                throw;
            }
            finally
            {
                // Runs on both success and failure, so the shared repository leaves transaction
                // mode before the next call.
                SetTransaction = Transaction.Off;
            }
            return response;
        }
        /// <summary>
        /// Inserts one slab row through the details procedure; the header id must already be set on
        /// the model. It can be called on its own and also from the header save loop, and it leaves
        /// the returned row id in `response.Data`.
        /// </summary>
        public async Task<ApiResponse> SaveOrUpdateSchemeDetails(VELBEZA.CPOS.DAL.ViewModel.SchemeDetailViewModel schemeDetailViewModel)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_STATUS", "SaveSchemeDetail");
            param.Add("@UserID", UserId);
            param.Add("@SCHeaderID", schemeDetailViewModel.SCHeaderID);
            param.Add("@SlabNo", schemeDetailViewModel.SlabNo);
            param.Add("@SlabName", schemeDetailViewModel.SlabName);
            param.Add("@BillFrom_Value", schemeDetailViewModel.BillFrom_Value);
            param.Add("@BillTo_Value", schemeDetailViewModel.BillTo_Value);
            param.Add("@BuyItemCode", schemeDetailViewModel.BuyItemCode);
            param.Add("@BuyItemQty", schemeDetailViewModel.BuyItemQty);
            param.Add("@FreeItemCode", schemeDetailViewModel.FreeItemCode);
            param.Add("@FreeItemQty", schemeDetailViewModel.FreeItemQty);
            param.Add("@MinItemDiscQty", schemeDetailViewModel.MinItemDiscQty);
            param.Add("@IsMatMandatory", schemeDetailViewModel.IsMatMandatory);
            param.Add("@DiscAmt", schemeDetailViewModel.DiscAmt);
            param.Add("@DiscPerc", schemeDetailViewModel.DiscPerc);
            param.Add("@IsIncrementalScheme", schemeDetailViewModel.IsIncrementalScheme);
            param.Add("@CustApponlyoneTime", schemeDetailViewModel.CustApponlyoneTime);
            param.Add("@freeValueMrp", schemeDetailViewModel.freeValueMrp);
            param.Add("@freeItemBatch", schemeDetailViewModel.freeItemBatch);
            param.Add("@BuyItemBatch", schemeDetailViewModel.BuyItemBatch);
            param.Add("@IsBatchWise", schemeDetailViewModel.isBatchWise);

            response.Data = await ExecuteScalarQueryAsync<long>("USP_Scheme_Details_Operations", param, commandType: CommandType.StoredProcedure);
            response.Status = true;
            return response;
        }
        
        /// <summary>
        /// Writes one change-log entry per incoming slab and one per removed slab, matching old and
        /// new by SlabName. For a repeated name, the first stored match is used.
        /// </summary>
        private async Task<bool> SaveSchemeDetailChangeLog(List<SchemeDetailViewModel> oldList, List<SchemeDetailViewModel> newList)
        {
            // Old slabs whose SlabName does not appear in the new list; these are logged as
            // deletions after the main loop.
            List<SchemeDetailViewModel> deleteitem = oldList.Where(n => !newList.Select(n1 => n1.SlabName).Contains(n.SlabName)).ToList();
            foreach (var detail in newList)
            {
                // When no stored slab has this name, the comparison base stays an empty model, so
                // the slab is logged as newly added.
                SchemeDetailViewModel preDetail = new SchemeDetailViewModel();
                if (oldList.Where(t => t.SlabName == detail.SlabName).Any())
                {
                    preDetail = oldList.Where(t => t.SlabName == detail.SlabName).FirstOrDefault();
                    // Empty incoming fields are filled from the stored slab before logging, so the
                    // log call receives the stored value rather than null. This changes the
                    // request objects, but only after they have been saved to the database.
                    if (detail.BillFrom_Value == null)
                    {
                        detail.BillFrom_Value = preDetail.BillFrom_Value;
                    }
                    if (detail.BillTo_Value == null)
                    {
                        detail.BillTo_Value = preDetail.BillTo_Value;
                    }
                    if (string.IsNullOrEmpty(detail.BuyItemCode))
                    {
                        detail.BuyItemCode = preDetail.BuyItemCode;
                    }
                    if (detail.BuyItemQty == null)
                    {
                        detail.BuyItemQty = preDetail.BuyItemQty;
                    }
                    if (string.IsNullOrEmpty(detail.FreeItemCode))
                    {
                        detail.FreeItemCode = preDetail.FreeItemCode;
                    }
                    if (detail.FreeItemQty == null)
                    {
                        detail.FreeItemQty = preDetail.FreeItemQty;
                    }
                    if (detail.IsMatMandatory == null)
                    {
                        detail.IsMatMandatory = preDetail.IsMatMandatory;
                    }
                    if (detail.DiscAmt == null)
                    {
                        detail.DiscAmt = preDetail.DiscAmt;
                    }
                    if (detail.DiscPerc == null)
                    {
                        detail.DiscPerc = preDetail.DiscPerc;
                    }
                    if (detail.MinItemDiscQty == null)
                    {
                        detail.MinItemDiscQty = preDetail.MinItemDiscQty;
                    }
                    if (detail.IsIncrementalScheme == null)
                    {
                        detail.IsIncrementalScheme = preDetail.IsIncrementalScheme;
                    }
                    if (detail.CustApponlyoneTime == null)
                    {
                        detail.CustApponlyoneTime = preDetail.CustApponlyoneTime;
                    }

                    if (preDetail == null)
                    {
                        preDetail = new SchemeDetailViewModel();
                    }
                }
                #region Log Update SchemeDetail
                CommonRepositories commonRepo = new CommonRepositories(UserId);
                // Entries are written under the header table name with the slab's header id as the
                // key, so slab changes are grouped with the scheme's header changes.
                await commonRepo.SaveChangeLog(preDetail, detail, Convert.ToInt64(detail.SCHeaderID), "Scheme_Header", "");
                #endregion

            }

            if (deleteitem.Count > 0)
            {
                foreach (var detail in deleteitem)
                {
                    #region Log Update SchemeDetail
                    CommonRepositories commonRepo = new CommonRepositories(UserId);
                    SchemeDetailViewModel preDetail = new SchemeDetailViewModel();
                    // The argument order is reversed compared with the loop above: the stored slab
                    // is the old value and an empty model is the new value, which records the
                    // slab's removal.
                    await commonRepo.SaveChangeLog(detail, preDetail, Convert.ToInt64(detail.SCHeaderID), "Scheme_Header", "");
                    #endregion
                }
            }
            return true;
        }


        /// <summary>
        /// The scalar result is not checked. Success is reported whenever the procedure call
        /// returns without throwing.
        /// </summary>
        public async Task<ApiResponse> DeleteScheme(long? Id)
        {
            DynamicParameters param = new DynamicParameters();

            {
                param.Add("@SP_STATUS", "DeleteScheme");
                param.Add("@UserID", UserId);
                param.Add("@SchemeID", Id);
                long schemeId = await ExecuteScalarQueryAsync<long>(spName, param, commandType: CommandType.StoredProcedure);
            }
            response.Status = true;
            response.message = "Scheme has been deleted successfully."; ;
            return response;
        }
        /// <summary>
        /// Fetches every part of a scheme with one procedure call that returns several result sets.
        /// The caller receives the header row plus the detail, state, store-code and store-type
        /// lists.
        /// </summary>
        public async Task<ApiResponse> GetSchemeById(int Id)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@Id", Id);
            param.Add("@Sp_Status", "GetSchemeData");
            // A Dapper GridReader reads result sets only in order, so each Read below must match
            // the position of a set returned by the procedure. Removing or reordering a Read
            // shifts the sets that follow it.
            SqlMapper.GridReader reader = await QueryMultiple("USP_Get_Scheme_Header", param, commandType: CommandType.StoredProcedure);
            // FirstOrDefault makes Header null when the id matches no scheme, and no error is
            // raised.
            var Header = reader.Read<object>().FirstOrDefault();
            var Details = reader.Read<object>().ToList();
            var StoreMappings = reader.Read<object>().ToList();
            var StateId = reader.Read<object>().ToList();
            var StoreCode = reader.Read<object>().ToList();
            var StoreType = reader.Read<object>().ToList();
            var schemeData = reader.Read<object>().ToList();
            response.Data = new { Header, Details, StateId, StoreCode, StoreType };
            response.Status = true;
            response.message = "Scheme Detail";
            return response;
        }
        /// <summary>
        /// Paged, filtered scheme search. Paging and ordering values are passed to the procedure as
        /// given, and the multi-filter flag is always 0 here.
        /// </summary>
        public async Task<ApiResponse> GetSchemeList(SchemeSearchVM schemeSearchVM)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@UserID", UserId);
            param.Add("@StoreTypeId", schemeSearchVM.StoreTypeId);
            param.Add("@StoreCode", schemeSearchVM.StoreCode);
            param.Add("@SchemeTypeId", schemeSearchVM.SchemeTypeId);
            param.Add("@SchemeStatus", schemeSearchVM.SchemeStatus);
            param.Add("@SchemeMaterialId", schemeSearchVM.SchemeMaterialId);
            param.Add("@FromDate", schemeSearchVM.FromDate);
            param.Add("@ToDate", schemeSearchVM.ToDate);
            param.Add("@OrderBy", schemeSearchVM.OrderBy);
            param.Add("@PageNumber", schemeSearchVM.PageNumber);
            param.Add("@PageSize", schemeSearchVM.PageSize);
            param.Add("@IsMultiFilter", 0);
            List<object> schemeList = await SqlQueryToListAsync<object>("Filter_Scheme_Header", param, commandType: CommandType.StoredProcedure);

            response.Data = schemeList;
            response.message = "Scheme List";
            response.Status = true;
            return response;
        }
        /// <summary>
        /// Takes no parameters; null is passed in place of a parameter set.
        /// </summary>
        public async Task<ApiResponse> GetSchemeTypeList()
        {
            response.Data = await SqlQueryToListAsync<object>("Filter_SchemeType", null, commandType: CommandType.StoredProcedure);
            return response;
        }
        /// <summary>
        /// Search dropdowns share one procedure: store types first, then stores filtered by store
        /// type, then scheme types filtered by store code.
        /// </summary>
        public async Task<ApiResponse> GetSchemeSearchStoreTypeData()
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetStoreType");
            response.Data = await SqlQueryToListAsync<object>("USP_GetSchemeSearch", param, commandType: CommandType.StoredProcedure);
            response.Status = true;
            return response;
        }
        public async Task<ApiResponse> GetSchemeSearchStoreData(SchemeSearchVM schemeSearchVM)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetStore");
            param.Add("@StoreTypeId", schemeSearchVM.StoreTypeId);
            response.Data = await SqlQueryToListAsync<object>("USP_GetSchemeSearch", param, commandType: CommandType.StoredProcedure);
            response.Status = true;
            return response;
        }
        public async Task<ApiResponse> GetSchemeSearchSchemeTypeData(SchemeSearchVM schemeSearchVM)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetSchemeType");
            param.Add("@StoreCode", schemeSearchVM.StoreCode);
            response.Data = await SqlQueryToListAsync<object>("USP_GetSchemeSearch", param, commandType: CommandType.StoredProcedure);
            response.Status = true;
            return response;
        }
        /// <summary>
        /// Uses inline SQL instead of a procedure. A placeholder row with Id 0 is added before the
        /// materials, and each Name is built as "code | name".
        /// </summary>
        public async Task<ApiResponse> GetMadicineList()
        {
            // UNION also removes duplicate rows. NOLOCK reads without taking shared locks, so the
            // list can include uncommitted data.
            string query = "SELECT 0 AS Id, '0 | ' + '-- Select Material --' AS Name UNION SELECT MM_Code AS Id, Mm_Code + ' | ' + [Mm_Name] AS Name FROM [dbo].[MedicineMaster] WITH(NOLOCK);";
            response.Data = await SqlQueryToListAsync<object>(query, null, commandType: CommandType.Text);
            response.Status = true;
            return response;
        }

        /// <summary>
        /// Checks a scheme being saved against existing ones for date range, stores and items. The
        /// three result sets are turned into flags for the caller.
        /// </summary>
        public async Task<ApiResponse> CheckScheme(SchemeHeaderViewModel schemeHeaderViewModel)
        {
            DynamicParameters param = new DynamicParameters();
            SchemeHeaderViewModel Header = new SchemeHeaderViewModel();
            param = new DynamicParameters();
            param.Add("@SP_STATUS", "CheckScheme");
            param.Add("@UserID", UserId);
            param.Add("@SchemeID", schemeHeaderViewModel.SchemeID);
            param.Add("@SchemeFromDate", schemeHeaderViewModel.SchemeFromDate);
            param.Add("@SchemeToDate", schemeHeaderViewModel.SchemeToDate);
            param.Add("@StoreCodes", schemeHeaderViewModel.StoreCodes);
            param.Add("@ItemCodes", schemeHeaderViewModel.ItemCodes);
            param.Add("@SchemeTypeID", schemeHeaderViewModel.SchemeTypeID);
            param.Add("@SchemeMandatory", schemeHeaderViewModel.SchemeMandatory);
            
            SqlMapper.GridReader reader = await QueryMultiple(spName, param, commandType: CommandType.StoredProcedure);
            List<object> chkMaterial = reader.Read<object>().ToList();
            List<SchemeHeaderViewModel> chkStore = reader.Read<SchemeHeaderViewModel>().ToList();
            // SingleOrDefault gives 0 when the third set is empty and throws when it has more than
            // one row.
            var SchemeMandatoryMismatch = reader.Read<int>().AsEnumerable().SingleOrDefault();

            // The first two flags are true when their set has any row. schemeId is taken from the
            // first store row; for example, two conflicting store rows with SchemeID 12 and 15
            // give chkStore true and schemeId 12.
            response.Data = new { chkMaterial = (chkMaterial.Count > 0 ? true : false), chkStore = (chkStore.Count > 0 ? true : false), schemeId = (chkStore.Count > 0 ? chkStore[0].SchemeID : 0), SchemeMandatoryMismatch };
            response.Status = true;
            return response;
        }

        #endregion
    }
}
