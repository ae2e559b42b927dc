/*
 * Saves and looks up salt master records through one stored procedure, with an SP_STATUS parameter
 * choosing what the procedure does. Save first validates the view model, then sends "Update" or
 * "Insert" depending on the id, and reports the scalar the procedure returns as the saved id. The
 * lookups by name and by id put their row into the Data of the response field inherited from the
 * base repository. When their input is empty or not positive, they return that field as it was.
 */
using System;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.SaltMaster
{
    public class SaltMasterRepository : SyncRepository
    {
        /// <summary>
        /// Every query in this class goes to this procedure, and the SP_STATUS value selects the
        /// branch it runs.
        /// </summary>
        private string spName = "USP_SaltMaster";
        public SaltMasterRepository(UnitOfWork _sync) : base(_sync)
        {          
        }
        /// <summary>
        /// An id of zero or less from the procedure becomes an ArgumentException, so the catch
        /// below reports it as a failed save with Status false; exceptions of any other type are
        /// not caught here.
        /// </summary>
        public async Task<ApiResponse> Save(SaltMasterViewModel saltmaster)
        {
            try
            {
                response = ValidationSaltMaster(saltmaster);
                if (response.Status == true)
                {
                    // A Salt_Id above zero marks an existing record, so an id of 5 sends "Update"
                    // and an id of 0 sends "Insert".
                    var Salt_id = await ExecuteScalarQueryAsync<int>(spName, getSaltMasterSqlParam((saltmaster.Salt_Id > 0) ? "Update" : "Insert", saltmaster), isThrowException: true, commandType: System.Data.CommandType.StoredProcedure);
                    if (Salt_id <= 0)
                        throw new ArgumentException("Record Save Failed");
                    response.message = "Record Save Successfully";
                    response.Data = Salt_id;
                }
            }

            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Only the name is checked: a null or empty Salt_Name gives Status false with a message,
        /// and anything else leaves the new response at Status true.
        /// </summary>
        private VELBEZA.CPOS.DAL.ViewModel.ApiResponse ValidationSaltMaster(SaltMasterViewModel saltmaster)
        {
            VELBEZA.CPOS.DAL.ViewModel.ApiResponse response = new VELBEZA.CPOS.DAL.ViewModel.ApiResponse(true);
            if (string.IsNullOrEmpty(saltmaster.Salt_Name))
            {
                response.Status = false;
                response.message = "Please Enter Salt Name";
            }
            return response;
        }
        private DynamicParameters getSaltMasterSqlParam(string SP_STATUS, SaltMasterViewModel saltmaster)
        {
            var parameters = new DynamicParameters();
            parameters.Add("@SP_STATUS", SP_STATUS);
            parameters.Add("@Salt_Id", saltmaster.Salt_Id);
            parameters.Add("@Salt_Name", saltmaster.Salt_Name);
            parameters.Add("@Salt_Strength", saltmaster.Salt_Strength);
            parameters.Add("@Salt_Unit", saltmaster.Salt_Unit);
            parameters.Add("@Salt_Type", saltmaster.Salt_Type);
            parameters.Add("@Salt_ErpId", saltmaster.Salt_ErpId);
            return parameters;
        }
        /// <summary>
        /// A null or empty name skips the query and returns the response field unchanged; otherwise
        /// the first matching row, or null, becomes Data.
        /// </summary>
        public async Task<ApiResponse> Saltexists(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                var param = new DynamicParameters();
                param.Add("@Salt_Name", text, dbType: System.Data.DbType.String, direction: System.Data.ParameterDirection.Input);
                param.Add("@SP_STATUS", "Saltexists", dbType: System.Data.DbType.String, direction: System.Data.ParameterDirection.Input);
                response.Data = await FirstOrDefaultQueryAsync<dynamic>(spName, param, commandType: System.Data.CommandType.StoredProcedure);
            }
            return response;
        }
        /// <summary>
        /// An id of zero or less skips the query, so Data keeps whatever the response field already
        /// held.
        /// </summary>
        public async Task<ApiResponse> ById(decimal Id)
        {
            if (Id > 0)
            {
                var param = new DynamicParameters();
                param.Add("@SP_STATUS", "RetriveById");
                param.Add("@Salt_Id", Id);
                response.Data = (await FirstOrDefaultQueryAsync<dynamic>(spName, param, commandType: System.Data.CommandType.StoredProcedure));
            }
            return response;
        }
    }
}
