/*
 * Saves, updates and reads reason records through one stored procedure, picking the operation by a
 * status parameter. A save validates the model first. For an existing record (positive Reason_Id)
 * it then reads the current row, writes the new values and records a change log comparing old and
 * new. Both public methods fill and return the instance's shared response member rather than a new
 * object.
 */
using VELBEZA.CPOS.BAL.Common;
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.ExtensionMethods;
using Ethics.HelperModules.Logging;
using System;
using System.Data;
using System.Threading.Tasks;




namespace VELBEZA.CPOS.BAL.ReasonMaster
{
    public class ReasonMasterRepository : CPOSDapperCommon
    {
        private string spName = "USP_ReasonMaster_Operations";
        private int UserId = 0;
        /// <summary>
        /// The user id is sent with each save and passed to the change log.
        /// </summary>
        public ReasonMasterRepository(int _UserId)
        {
            UserId = _UserId;
        }
        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> SaveOrUpdateReasonMaster(ReasonModel reasonModel)
        {
            ReasonModel Header = new ReasonModel();
            try
            {

                response = await ValidateReason(reasonModel);
                if (response.Status == true)
                {
                    // The stored row is read before the save below so the change log receives the
                    // values as they were before this update.
                    if (reasonModel.Reason_Id > 0)
                    {
                        var param_GetReason = reasonModel.ToDapperParameters();
                        param_GetReason.Add("@Sp_Status", "GetReasonHeader");
                        Header = await this.FirstOrDefaultQueryAsync<ReasonModel>(spName, param_GetReason, commandType: CommandType.StoredProcedure);
                    }

                    var param = reasonModel.ToDapperParameters();
                    param.Add("@SP_STATUS", "SaveUpdateReasonMaster");
                    param.Add("@UserID", UserId);
                    // The procedure's scalar result is returned to the caller as a long in Data.
                    response.Data = await ExecuteScalarQueryAsync<long>(spName, param, null, commandType: CommandType.StoredProcedure);
                    response.Status = true;
                    // Only updates are logged: Reason_Id 5 logs against id 5, while Reason_Id 0
                    // inserts, skips the log and reports "Saved".
                    if (reasonModel.Reason_Id > 0)
                    {
                        CommonRepositories commonRepo = new CommonRepositories(UserId);
                        await commonRepo.SaveChangeLog(Header, reasonModel, Convert.ToInt64(reasonModel.Reason_Id), "ReasonMaster", "");
                    }


                    response.message = reasonModel.Reason_Id > 0 ? "Record Updated Successfully." : "Record Saved Successfully.";
                    
                }
            }
            catch (Exception ex)
            {
                // Any failure in the try block ends with a false status and a generic message, and
                // the exception is only logged.
                Logger.Log(ex);
                response.Status = false;
                response.message = "Something went wrong";
            }
            return response;
        }
        private async Task<ApiResponse> ValidateReason(ReasonModel reasonModel)
        {
            ApiResponse validateReason = new ApiResponse();
            // An empty name fails only for new records, so an update with Reason_Id above zero
            // passes with no name.
            if (string.IsNullOrEmpty(reasonModel.ReasonName) && reasonModel.Reason_Id == 0)
            {
                validateReason.Status = false;
                validateReason.message = "Please Enter Reason";
            }

            return validateReason;
        }

        public async Task<ApiResponse> GetReasonById(int Id)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@Reason_Id", Id);
                param.Add("@Sp_Status", "GetReasonData");
                var Data = await this.FirstOrDefaultQueryAsync<ReasonModel>(spName, param, commandType: CommandType.StoredProcedure);
                // Callers get an object whose Data property holds the row, which is null when no
                // row matches.
                response.Data = new
                {
                    Data
                };
                response.Status = true;
                response.message = "Reason Detail";
            }
            catch (Exception ex)
            {
                // Errors are only logged here, so the response keeps whatever status and message
                // it already held.
                Logger.Log(ex);
            }
            return response;
        }
    }
}
