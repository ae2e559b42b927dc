/*
 * Checks, saves and reads bill schemes through the single stored procedure USP_BillScheme, where
 * the @SP_STATUS value picks the operation. AddOrUpdateBillScheme first runs StoreBillSchemeExist
 * when stores are listed. Only if that check reports Status true does it send the full parameter
 * set from GetBillSchemeSqlParam as an Insert or an Update. ById and GetBillingHistory read result
 * sets for one id. Every method starts from an ApiResponse with Status false, Data 0 and message
 * "Error", and returns it unchanged when nothing succeeds.
 */
namespace VELBEZA.CPOS.BAL.BillScheme
{
    using SELSALIN.CPOS.BAL.Core.UnitFactory;
    using VELBEZA.CPOS.DAL.ViewModel;
    using Dapper;
    using System;
    using System.Linq;
    using System.Text;
    using System.Data;
    using System.Threading.Tasks;
    using SELSALIN.CPOS.BAL.Core;

    public class BillSchemeDapperRepository : SyncRepository
    {
        #region Constructor
        /// <summary>
        /// The unit of work goes to the base class, whose UOW session supplies the user id sent
        /// with each save.
        /// </summary>
        public BillSchemeDapperRepository(UnitOfWork _sync) : base(_sync) { }

        public async Task<ApiResponse> StoreBillSchemeExist(BillSchemeMasterVM objBillSchemeMasterVM)
        {
            var response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "StoreBillSchemeExist");
            // Store codes are trimmed and comma-joined, so " S01" and "S02 " become "S01,S02"; the
            // store list must not be null here, which AddOrUpdateBillScheme ensures before
            // calling.
            param.Add("@Bss_StoreCodes", string.Join(",", objBillSchemeMasterVM.objBillSchemeStores.Select(d => d.Bss_StoreCode.Trim()).ToList()));
            param.Add("@Bsm_FromDate", objBillSchemeMasterVM.Bsm_FromDate);
            param.Add("@Bsm_ToDate", objBillSchemeMasterVM.Bsm_ToDate);
            param.Add("@Id", objBillSchemeMasterVM.Id);
            var reader = await QueryMultiple("[USP_BillScheme]", param, CommandType.StoredProcedure);
            // Each returned row is a store that conflicts with the date range and carries the
            // Bss_StoreCode and Bsm_No fields used in the message.
            var BilLSchemeStores = reader.Read<dynamic>().ToList();
            // Data holds the conflicting rows even when the list is empty and the check passes.
            response.Data = BilLSchemeStores;
            if (BilLSchemeStores.Count > 0)
            {
                StringBuilder msg = new StringBuilder();
                response.Status = false;
                foreach (var item in BilLSchemeStores)
                {
                    // A row with store S01 and scheme 12 adds "S01 store already running with
                    // scheme no 12." followed by a line break.
                    msg.Append(item.Bss_StoreCode + " store already running with scheme no " + item.Bsm_No + ".");
                    msg.AppendLine();
                }
                response.message = msg.ToString();
            }
            else
            {
                // No conflicts means success, but the message stays "Error" because it is never
                // reset on this path.
                response.Status = true;
            }
            return response;
        }

        public async Task<ApiResponse> AddOrUpdateBillScheme(BillSchemeMasterVM objBillSchemeMasterVM)
        {
            var response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                // When editing, the from date is replaced before both the conflict check and the
                // save, so both use the edit date.
                if (objBillSchemeMasterVM.Id > 0)
                {
                    objBillSchemeMasterVM.Bsm_FromDate = objBillSchemeMasterVM.Bsm_FromDate_For_Edit;
                }
                // With no stores listed, the conflict check is skipped and the save goes ahead.
                if (objBillSchemeMasterVM.objBillSchemeStores != null && objBillSchemeMasterVM.objBillSchemeStores.Count > 0)
                {
                    // The check's response replaces the default, so on a conflict its store
                    // message is what the caller receives.
                    response = await StoreBillSchemeExist(objBillSchemeMasterVM);
                }
                else
                {
                    response.Status = true;
                }
                if (response.Status == true)
                {
                    // Id above zero selects "Update", otherwise "Insert"; the procedure returns
                    // the scheme id as a single long value.
                    var id = await this.ExecuteScalarQueryAsync<long>("USP_BillScheme", GetBillSchemeSqlParam(objBillSchemeMasterVM.Id > 0 ? "Update" : "Insert", objBillSchemeMasterVM), true, CommandType.StoredProcedure);
                    if (id > 0)
                    {
                        response.Status = true;
                        response.Data = id;
                        if (id > 0)
                        {
                            response.message = "Praportionate Scheme MRP saved successfully." ;
                        }
                        return response;
                    }
                    // A returned id of zero or less counts as failure and overwrites any earlier
                    // message with "Error".
                    response.Status = false;
                    response.message = "Error";
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            // Reached when the conflict check failed, returning its Status false and its store
            // list message.
            return response;
        }

        #endregion
        /// <summary>
        /// BillScheme Sql Param
        /// </summary>
        /// <param name="SP_STATUS"></param>
        /// <param name="objBillSchemeMasterVM"></param>
        /// <returns></returns>
        private DynamicParameters GetBillSchemeSqlParam(string SP_STATUS, BillSchemeMasterVM objBillSchemeMasterVM)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Id", objBillSchemeMasterVM.Id);
            param.Add("@Bsm_StoreType", objBillSchemeMasterVM.Bsm_StoreType);
            param.Add("@Bsm_ItemCode", objBillSchemeMasterVM.Bsm_ItemCode);
            param.Add("@Bsm_BillValue", objBillSchemeMasterVM.Bsm_BillValue);
            param.Add("@Bsm_FreeQty", objBillSchemeMasterVM.Bsm_FreeQty);
            param.Add("@Bsm_FromDate", objBillSchemeMasterVM.Bsm_FromDate);
            param.Add("@Bsm_ToDate", objBillSchemeMasterVM.Bsm_ToDate);
            param.Add("@Bsm_IsActive", objBillSchemeMasterVM.Bsm_IsActive);
            // The current session's user id is recorded with every insert or update.
            param.Add("@UserId", UOW.session.UserId);
            // Null is sent when the store list is null or empty; unlike the conflict check, the
            // codes are joined without trimming.
            param.Add("@Bss_StoreCodes", objBillSchemeMasterVM.objBillSchemeStores==null? null: objBillSchemeMasterVM.objBillSchemeStores.Count<=0?null: String.Join(",", objBillSchemeMasterVM.objBillSchemeStores.Select(d => d.Bss_StoreCode).ToList()));
            return param;
        }

        /// <summary>
        /// for getting a single billscheme by id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<ApiResponse> ById(long Id)
        {
            var response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            // An id of zero or less returns the default failure response without querying.
            if (Id > 0)
            {
                // The procedure returns two result sets here: first the scheme row, then its store
                // rows.
                var reader = await QueryMultiple("[USP_BillScheme] @Id=" + Id + ",@SP_STATUS='RetriveById'", CommandType.StoredProcedure, CommandType.Text);
                var BillScheme = reader.Read<dynamic>().FirstOrDefault();
                // Reads must follow result set order, so this second Read gets the store rows;
                // BillScheme is null when no scheme matched.
                var BilLSchemeStores = reader.Read<dynamic>().ToList();
                response.Status = true;
                response.Data = new { BillScheme, BilLSchemeStores };
            }
            return response;
        }

        /// <summary>
        /// Get Billing History Record.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public async Task<ApiResponse> GetBillingHistory(long Id)
        {
            try
            {
                var response = new ApiResponse { Status = false, Data = 0, message = "Error" };
                if (Id > 0)
                {
                    // Only the first result set is read, and its rows are returned as the history
                    // list.
                    var reader = await QueryMultiple("[USP_BillScheme] @Id=" + Id + ",@SP_STATUS='GetBillingSchemeHistory'", CommandType.StoredProcedure, CommandType.Text);
                    response.Status = true;
                    response.Data = reader.Read<dynamic>().ToList();
                }
                return response;
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
