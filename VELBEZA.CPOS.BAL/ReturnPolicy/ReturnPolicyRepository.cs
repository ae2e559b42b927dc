/*
 * Saves, deletes, approves and reads return policies through one header stored procedure, and
 * writes each policy's invoice rows through a separate detail procedure. Every header call builds
 * the same parameter set in GetReturnPolicyPara, changing only the operation name, and stamps it
 * with the user id read from the session at construction. Saving an existing policy first logs the
 * change to its invoice list, then writes the header and its details under one transaction set
 * through SetTransaction. The transaction is committed on success and rolled back on failure. Read
 * methods return the procedure's result sets as untyped rows inside an ApiResponse, which starts
 * out as a failure with the message "Error".
 */
using VELBEZA.CPOS.BAL.Common;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.DataContext;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using VELBEZA.CPOS.BAL.ReturnPolicyHeader;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.ReturnPolicy
{
    using ReturnPolicyHeader = VELBEZA.CPOS.DAL.ViewModel.ReturnPolicyHeader;

    public class ReturnPolicyRepository : SyncRepository
    {

        string sp_Name = "USP_ReturnPolicyHeader_Operation";
        int UserId = 0;

        public ReturnPolicyRepository(UnitOfWork _sync) : base(_sync)
        {
            if (UOW != null && UOW.session != null)
            {
                UserId = Convert.ToInt32(UOW.session.UserId);
            }

        }

        /// <summary>
        /// Inserts or updates a header and writes its invoice rows; an Id above zero means update.
        /// ReturnPolicyDetail must be non-null because it is enumerated on both paths. On success
        /// Data is the header id returned by the procedure; a non-positive id leaves the default
        /// failure response.
        /// </summary>
        public async Task<ApiResponse> AddUpdateReturnPolicyHeader(ReturnPolicyHeader returnPolicyHeader)
        {
            var response = new ApiResponse() { Status = false, Data = (object)0, message = "Error" };
            // For an update, the old and new invoice lists are logged before the transaction below
            // is opened.
            if (returnPolicyHeader.Id > 0)
            {
                //get splitted invoice old values
                DynamicParameters param = new DynamicParameters();
                param.Add("@HeaderId", returnPolicyHeader.Id);

                var returnpolicydetails = await SqlQueryToListAsync<ReturnPolicyDetail>("SELECT Id,InvoiceNo,InvoiceId,InvoiceAmount FROM ReturnPolicyConfigurationDetails WHERE HeaderId = @HeaderId", param, null, CommandType.Text);
                var oldobj = new ReturnPolicyDetail();
                // Invoice numbers are joined in row order, so rows A1 and A2 give "A1,A2"; the log
                // compares these comma lists, not individual rows.
                oldobj.stringInvoice = string.Join(",", returnpolicydetails.Select(t => t.InvoiceNo).ToList().ToArray());
                oldobj.Id = returnPolicyHeader.Id;


                //get splitted invoice new values
                var newobj = new ReturnPolicyDetail();
                // Built the same way from the incoming details; its Id is left at the default.
                newobj.stringInvoice = string.Join(",", returnPolicyHeader.ReturnPolicyDetail.Select(t => t.InvoiceNo).ToList().ToArray());

                using (var commonRepo = new CommonRepositories(UserId))
                {
                    //save log for splitted invoice
                    await commonRepo.SaveChangeLog(oldobj, newobj, Convert.ToInt64(returnPolicyHeader.Id), "ReturnPolicyConfigurationDetails", "");
                }

            }

            try
            {

                // Read-committed transaction, so the header and every detail row are committed or
                // rolled back together.
                this.SetTransaction = Transaction.ReadCommitted;

                // The scalar result becomes the header id for the detail rows, so a new header's
                // rows get the id created here instead of the incoming Id of 0.
                var data = await ExecuteScalarQueryAsync<long>(sp_Name, GetReturnPolicyPara("AddUpdateReturnPolicyHeader", returnPolicyHeader));
                var id = data;
                if (id > 0)
                {
                    response.Status = true;
                    response.Data = (object)id;
                    // Each detail is sent in its own call; if any row throws, the catch rolls back
                    // the header as well.
                    foreach (var item in returnPolicyHeader.ReturnPolicyDetail)
                    {
                        DynamicParameters param = new DynamicParameters();
                        param.Add("@SP_STATUS", "AddUpdateReturnPolicyDetail");
                        param.Add("@HeaderId", id);
                        
                        param.Add("@InvoiceId", item.InvoiceId);
                        param.Add("@InvoiceNo", item.InvoiceNo);
                        param.Add("@InvoiceAmount", item.InvoiceAmount);

                        await ExecuteScalarQueryAsync<long>("USP_ReturnPolicyDetail_Operation", param);
                    }

                    // The message is chosen by the incoming Id, not by the id that was returned.
                    if (returnPolicyHeader.Id > 0)
                    {
                        response.message = "Return Policy updated successfully.";
                    }
                    else
                    {
                        response.message = "Return Policy saved successfully.";
                    }


                }

                // Commit also runs when the id is not positive; in that case Status stays false.
                this.SetTransaction = Transaction.Commit;

            }
            catch (Exception ex)
            {
                // After the rollback the exception is rethrown, so the caller gets no ApiResponse.
                this.SetTransaction = Transaction.Rollback;
                throw ex;
            }
            finally
            {
                // Clears the transaction mode on every exit path, whether the call succeeded or
                // failed.
                this.SetTransaction = Transaction.None;
            }

            return response;
        }

        public async Task<ApiResponse> GetStoreList(ReturnPolicyHeader returnPolicyHeader)
        {

            var response = new ApiResponse() { Status = false, Data = (object)0, message = "Error" };
            try
            {
                // Returns the rows as a list, so Data is empty when the procedure returns no rows.
                var data = await SqlQueryToListAsync<StoreCodeWiseData>(sp_Name, GetReturnPolicyPara("GetStoreList", returnPolicyHeader), false, CommandType.StoredProcedure);
                var storeList = data;
                response.Status = true;
                response.Data = storeList.ToList();
                response.message = "Success";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        public async Task<ApiResponse> GetStoreDetail(ReturnPolicyHeader returnPolicyHeader)
        {
            var response = new ApiResponse() { Status = false, Data = (object)0, message = "Error" };
            try
            {
                var storeData = new StoreData();
                // Result sets are read in order. The first row of the first set is the store, or
                // null if that set is empty. The whole second set is its invoices.
                var reader = await QueryMultiple(sp_Name, GetReturnPolicyPara("GetStoreDetail", returnPolicyHeader), CommandType.StoredProcedure);
                var storeDetail = reader.Read<object>().FirstOrDefault();
                var invoiceList = reader.Read<object>().ToList();
                storeData.StoreDetail = storeDetail;
                storeData.InvoiceDetail = invoiceList;
                response.Status = true;
                response.Data = storeData;
                response.message = "Success";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }
        /// <summary>
        /// Deletes under a read-committed transaction; a positive scalar counts as success and is
        /// placed in Data.
        /// </summary>
        public async Task<ApiResponse> DeleteReturnPolicyHeader(ReturnPolicyHeader returnPolicyHeader)
        {
            var response = new ApiResponse() { Status = false, Data = (object)0, message = "Error" };
            try
            {

                this.SetTransaction = Transaction.ReadCommitted;

                var data = await ExecuteScalarQueryAsync<long>(sp_Name, GetReturnPolicyPara("DeleteReturnpolicy", returnPolicyHeader));
                var id = data;
                if (id > 0)
                {
                    response.Status = true;
                    response.Data = (object)id;
                    if (id > 0)
                    {
                        response.message = "Return policy deleted successfully.";
                    }
                }

                this.SetTransaction = Transaction.Commit;

            }
            catch (Exception ex)
            {
                this.SetTransaction = Transaction.Rollback;
                throw ex;
            }
            finally
            {
                this.SetTransaction = Transaction.None;
            }

            return response;
        }

        public async Task<ApiResponse> CheckIsReturnPolicyExist(ReturnPolicyHeader returnPolicyHeader)
        {
            var response = new ApiResponse() { Status = false, Data = (object)0, message = "Error" };
            try
            {
                // Only the first result set is read. Status is true even when the list is empty,
                // so callers must inspect the rows themselves.
                var reader = await QueryMultiple(sp_Name, GetReturnPolicyPara("CheckIsReturnPolicyExist", returnPolicyHeader), CommandType.StoredProcedure);
                var ChkStorelist = reader.Read<object>().ToList();
                response.Status = true;
                response.Data = ChkStorelist;
                response.message = "Success";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        public async Task<ApiResponse> GetReturnPolicyDetail(int id)
        {
            var response = new ApiResponse() { Status = false, Data = (object)0, message = "Error" };
            try
            {
                var returnPolicyData = new ReturnPolicyData();
                // Only Id is set on the header given to the parameter builder, so every other
                // parameter is sent with its default value.
                var reader = await QueryMultiple(sp_Name, GetReturnPolicyPara("GetDetail", new ReturnPolicyHeader { Id = id }), CommandType.StoredProcedure);
                var returnPolicyHeaderData = reader.Read<object>().FirstOrDefault();
                var returnPolicyDetail = reader.Read<object>().ToList();
                var StoreMappings= reader.Read<object>().ToList();
                // Each Read takes the next result set. The fourth set goes to StateDetail, the
                // fifth to StoreCodeDetail and the sixth to StoreTypeDetail.
                var StateId = reader.Read<object>().ToList();
                var StoreCode = reader.Read<object>().ToList();
                var StoreType = reader.Read<object>().ToList();
                returnPolicyData.ReturnPolicyHeader = returnPolicyHeaderData;
                returnPolicyData.ReturnPolicyDetail = returnPolicyDetail;
                returnPolicyData.StateDetail = StateId;
                returnPolicyData.StoreCodeDetail = StoreCode;
                returnPolicyData.StoreTypeDetail = StoreType;
                response.Status = true;
                response.Data = returnPolicyData;
                response.message = "Success";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        public async Task<ApiResponse> ApprovePolicy(ReturnPolicyHeader returnPolicyHeader)
        {
            var response = new ApiResponse() { Status = false, Data = (object)0, message = "Error" };
            try
            {
                var data = await ExecuteScalarQueryAsync<long>(sp_Name, GetReturnPolicyPara("ApprovePolicy", returnPolicyHeader), false, CommandType.StoredProcedure);
                var id = data;
                if (id > 0)
                {
                    response.Status = true;
                    response.Data = (object)id;
                    if (id > 0)
                    {
                        response.message = "Return policy approved successfully.";
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        private DynamicParameters GetReturnPolicyPara(string SP_STATUS, ReturnPolicyHeader returnPolicyHeader)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Id", returnPolicyHeader.Id);
            param.Add("@StoreCode", returnPolicyHeader.StoreCode);
            param.Add("@StoreId", returnPolicyHeader.StoreId);
            param.Add("@InitialOpeningStock", returnPolicyHeader.InitialOpeningStock);
            param.Add("@PurchaseDuringPeriod",returnPolicyHeader.PurchaseDuringPeriod);
            param.Add("@OpeningReturnAmount",returnPolicyHeader.OpeningReturnAmount);
            param.Add("@TotalPurchase", returnPolicyHeader.TotalPurchase);
            param.Add("@TotalReturn", returnPolicyHeader.TotalReturn);
            param.Add("@FromDate", returnPolicyHeader.FromDate);
            param.Add("@ToDate", returnPolicyHeader.ToDate);
            param.Add("@Type", returnPolicyHeader.Type);
            param.Add("@ApproveBy", UserId);
            param.Add("@Days", returnPolicyHeader.Days);
            param.Add("@Duration", returnPolicyHeader.Duration);
            param.Add("@UserId", UserId);
            param.Add("@StateNames", returnPolicyHeader.StateNames);
            param.Add("@StoreCodes", returnPolicyHeader.StoreCodes);
            param.Add("@StoreTypes", returnPolicyHeader.StoreTypes);
            param.Add("@Description", returnPolicyHeader.Description);
            param.Add("@TypeName", returnPolicyHeader.TypeName);
            return param;
        }
    }
}
