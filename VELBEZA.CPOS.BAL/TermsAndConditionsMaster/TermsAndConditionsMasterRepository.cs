/*
 * Validates, saves and reads terms-and-conditions records through one stored procedure, whose
 * status parameter picks the operation. SaveOrUpdateTermsAndConditionsMaster first runs
 * ValidateTermsAndConditions, which calls TermsAndConditionsexists. For an existing record it then
 * reads the stored header and store mapping, saves inside a scoped transaction and writes a change
 * log comparing old and new values. The inherited response object is shared, so the validation
 * result becomes the response that the save fills in. GetTermsAndConditionsById reads several
 * result sets in one call and returns them as one anonymous object.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.DataContext;
using Ethics.HelperModules.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;


namespace VELBEZA.CPOS.BAL.TermsAndConditionsMaster
{
    public class TermsAndConditionsMasterRepository : CPOSDapperCommon
    {
        private string spName = "USP_TermsAndConditions_Operations";
        private int UserId = 0;
        public TermsAndConditionsMasterRepository(int _UserId)
        {
            UserId = _UserId;
        }
        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> SaveOrUpdateTermsAndConditionsMaster(TermsAndConditionsModel termsAndConditionsmodel)
        {
            TermsAndConditionsModel Header = new TermsAndConditionsModel();
            List<SchemeStoreMappingViewModel> StoreMapping = new List<SchemeStoreMappingViewModel>();
            try
            {


                // A failed validation skips the save entirely, and the validation response is
                // returned with its message.
                response = await ValidateTermsAndConditions(termsAndConditionsmodel);
                if (response.Status == true)
                {
                    // Only an update (Id above zero) loads the current header and store mapping.
                    // They are read before any write, so they hold the old values for the change
                    // log.
                    if (termsAndConditionsmodel.TermsAndConditions_Id > 0)
                    {
                        #region get TAC and Scheme stoe mapping
                        var param_GeTAC = new DynamicParameters();
                        param_GeTAC.Add("@TermsAndConditions_Id", termsAndConditionsmodel.TermsAndConditions_Id);
                        param_GeTAC.Add("@Sp_Status", "GetTermsAndConditionsHeader");
                        Header = await FirstOrDefaultQueryAsync<TermsAndConditionsModel>(spName, param_GeTAC, commandType: CommandType.StoredProcedure);
                        var param_GeSM = new DynamicParameters();
                        param_GeSM.Add("@TermsAndConditions_Id", termsAndConditionsmodel.TermsAndConditions_Id);
                        param_GeSM.Add("@Sp_Status", "GetSchemeMapping");
                        var StoreMap1 = await SqlQueryToListAsync<SchemeStoreMappingViewModel>(spName, param_GeSM, null, CommandType.StoredProcedure);
                        StoreMapping = StoreMap1.ToList<SchemeStoreMappingViewModel>();
                        #endregion



                    }
                    var param = new DynamicParameters();
                    // The transaction is opened only after the reads above. The catch sets
                    // Rollback and the finally resets it to None whatever the outcome.
                    this.SetTransaction = Transaction.TransactionScoped;
                    param.Add("@SP_STATUS", "SaveUpdateTermsAndConditionsMaster");
                    param.Add("@UserID", UserId);
                    param.Add("@TermsAndConditions_Id", termsAndConditionsmodel.TermsAndConditions_Id);
                    param.Add("@Title", termsAndConditionsmodel.Title);
                    param.Add("@Description", termsAndConditionsmodel.Description);
                    param.Add("@IsActive", termsAndConditionsmodel.IsActive);
                    param.Add("@StateNames", termsAndConditionsmodel.StateNames);
                    param.Add("@StoreCodes", termsAndConditionsmodel.StoreCodes);
                    param.Add("@StoreTypes", termsAndConditionsmodel.StoreTypes);
                    var TermsAndConditions_Id = await ExecuteScalarQueryAsync<long>(spName, param, commandType: CommandType.StoredProcedure);


                    response.Status = true;
                    response.Data = TermsAndConditions_Id;
                    if (termsAndConditionsmodel.TermsAndConditions_Id > 0)
                    {

                        var commonRepo = new VELBEZA.CPOS.BAL.Common.CommonRepositories(this.UserId);
                        // Old values are flattened from the mapping rows: nulls are dropped, rows
                        // sorted, values lower-cased, then de-duplicated and joined with commas.
                        Header.StateNames = string.Join(",", StoreMapping.Where(e => e.StateName != null).OrderBy(e => e.StateName).Select(e => e.StateName.ToLower()).Distinct());
                        Header.StoreCodes = string.Join(",", StoreMapping.Where(e => e.StoreCode != null).OrderBy(e => e.StoreCode).Select(e => e.StoreCode.ToLower()).Distinct());
                        Header.StoreTypes = string.Join(",", StoreMapping.Where(e => e.StoreType != null).OrderBy(e => e.StoreType).Select(e => e.StoreType.ToLower()).Distinct());
                        // The new comma lists get the same shape so both sides compare alike. A
                        // null becomes an empty string, and "tn,ka,ka" splits to tn, ka, ka,
                        // de-duplicates to tn, ka and sorts to "ka,tn".
                        termsAndConditionsmodel.StateNames = string.Join(",", (termsAndConditionsmodel.StateNames ?? "").Split(',').Distinct().ToArray().Select(e => e.ToString().ToLower()).OrderBy(e => e));
                        termsAndConditionsmodel.StoreCodes = string.Join(",", (termsAndConditionsmodel.StoreCodes ?? "").Split(',').Distinct().ToArray().Select(e => e.ToString().ToLower()).OrderBy(e => e));
                        termsAndConditionsmodel.StoreTypes = string.Join(",", (termsAndConditionsmodel.StoreTypes ?? "").Split(',').Distinct().ToArray().Select(e => e.ToString().ToLower()).OrderBy(e => e));
                        // Header carries the old values and the incoming model the new ones, and
                        // the record id and the name TermsAndConditionsMaster identify the log
                        // entry.
                        await commonRepo.SaveChangeLog(Header, termsAndConditionsmodel, Convert.ToInt64(termsAndConditionsmodel.TermsAndConditions_Id), "TermsAndConditionsMaster", "");
                        response.message = "Record Updated Successfully.";

                    }
                    else
                    {

                        response.message = "Record Saved Successfully.";
                    }
                    // Commit is set last, after the change log, so an exception from SaveChangeLog
                    // reaches the catch and sets Rollback instead.
                    this.SetTransaction = Transaction.Commit;
                }
                return response;
            }
            catch (Exception)
            {

                this.SetTransaction = Transaction.Rollback;
                throw;
            }
            finally
            {
                this.SetTransaction = Transaction.None;
            }
        }
        private async Task<ApiResponse> ValidateTermsAndConditions(TermsAndConditionsModel termsAndConditionsmodel)
        {
            ApiResponse validateTermsAndConditions = new ApiResponse();
            // Title and Description are required only for a new record (Id equal to zero); an
            // update may leave them empty.
            if (string.IsNullOrEmpty(termsAndConditionsmodel.Title) && termsAndConditionsmodel.TermsAndConditions_Id == 0)
            {
                validateTermsAndConditions.Status = false;
                validateTermsAndConditions.message = "Please Enter T&C Title";
            }
            else if (string.IsNullOrEmpty(termsAndConditionsmodel.Description) && termsAndConditionsmodel.TermsAndConditions_Id == 0)
            {
                validateTermsAndConditions.Status = false;
                validateTermsAndConditions.message = "Please Enter T&C Description";
            }
            // The store-overlap check runs only when the required-field checks did not fail.
            if (validateTermsAndConditions.Status.Value)
            {

                validateTermsAndConditions = await TermsAndConditionsexists(termsAndConditionsmodel);
                // The check passes when the lookup gives no string, so any non-empty value from
                // the procedure means the stores already have a record. The message is set either
                // way, and callers go by Status.
                validateTermsAndConditions.Status = string.IsNullOrEmpty(validateTermsAndConditions.Data as string);
                validateTermsAndConditions.message = "Already T&C Record Available for Selected Store(s)!";
            }
            return validateTermsAndConditions;

        }
        public async Task<ApiResponse> TermsAndConditionsexists(TermsAndConditionsModel termsAndConditionsmodel)
        {
            // With no store codes no query runs, and the shared response is returned as it stands.
            if (!string.IsNullOrEmpty(termsAndConditionsmodel.StoreCodes))
            {
                var param = new DynamicParameters();
                param.Add("@SP_STATUS", "TermsAndConditionsexists");
                param.Add("@TermsAndConditions_Id", termsAndConditionsmodel.TermsAndConditions_Id);
                param.Add("@StoreCodes", termsAndConditionsmodel.StoreCodes);
                response.Data = await FirstOrDefaultQueryAsync<string>(spName, param, commandType: CommandType.StoredProcedure); ;
            }

            return response;
        }
        public async Task<ApiResponse> GetTermsAndConditionsById(int Id)
        {


            try
            {
                var param = new DynamicParameters();
                param.Add("@TermsAndConditions_Id", Id);
                param.Add("@Sp_Status", "GetTermsAndConditionsData");
                // Result sets must be read in the order the procedure returns them: header, store
                // mappings, states, store codes, store types.
                var reader = await QueryMultiple(spName, param, commandType: CommandType.StoredProcedure);
                var Header = reader.Read<object>().FirstOrDefault();
                // Store mappings are read so the reader moves on to the next set, but they are
                // left out of the returned data.
                var StoreMappings = reader.Read<object>().ToList();
                var StateId = reader.Read<object>().ToList();
                var StoreCode = reader.Read<object>().ToList();
                var StoreType = reader.Read<object>().ToList();

                response.Data = new
                {
                    Header,
                    StateId,
                    StoreCode,
                    StoreType
                };
                response.Status = true;
                response.message = "TermsAndConditions Detail";


            }
            catch (Exception ex)
            {
                // The exception is logged at the BAL level and rethrown, so the caller still sees
                // the failure.
                Logger.Log(ex, LogType.BAL);
                throw;
            }
            return response;
        }
    }
}
