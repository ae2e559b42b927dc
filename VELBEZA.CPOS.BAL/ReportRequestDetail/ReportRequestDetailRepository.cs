/*
 * Saves report requests through the USP_ReportRequestDetail stored procedure and records a
 * request's generated file through CPOS_UpdateRequestReportDetail, using Dapper parameters and the
 * scalar-query helper inherited from CPOSDapperCommon. Save checks the model first, stamps it with
 * the constructor's user id and picks insert or update from Req_Id. Every method writes into and
 * returns the inherited response object.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using System;
using System.Data.Entity;
using System.Threading.Tasks;


namespace VELBEZA.CPOS.BAL.ReportRequestDetail
{
    public class ReportRequestDetailRepository : CPOSDapperCommon, VELBEZA.CPOS.BAL.Common.IRepository<DAL.ViewModel.ReportRequestDetailModel>
    {
        string spName = "USP_ReportRequestDetail";
        /// <summary>
        /// Requesting user, fixed at construction and written into ReqBy on every Save, replacing
        /// whatever the caller set.
        /// </summary>
        int UserId = 0;
        public ReportRequestDetailRepository(int _UserId)
        {
            this.UserId = _UserId;
         }

        #region  METHODS
        public async Task<ApiResponse> Save(DAL.ViewModel.ReportRequestDetailModel Reportmaster)
        {
            try
            {
                // If the report name is null or empty, response holds Status false and "Please
                // Enter Report", and Save returns it without calling the database.
                response = ValidationReportReq(Reportmaster);
                if (response.Status ?? false)
                {
                    Reportmaster.ReqBy = UserId;
                    // Req_Id above zero selects "Update" and anything else "Insert"; for example,
                    // Req_Id 0 sends @SP_STATUS "Insert". The scalar result is treated as the
                    // saved row id.
                    var id = await ExecuteScalarQueryAsync<int>(spName, getReportMasterSqlParam((Reportmaster.Req_Id > 0) ? "Update" : "Insert", Reportmaster));
                    // A zero or negative id becomes an ArgumentException, so the catch below sets
                    // Status false and the message "Record Save Failed".
                    if (id > 0)
                    {
                        response.Status = true;
                        response.message = "Record Save Successfully";
                        response.Data = id;
                    }
                    else
                        throw new ArgumentException("Record Save Failed");
                }
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        private ApiResponse ValidationReportReq(DAL.ViewModel.ReportRequestDetailModel Reportmaster)
        {
            ApiResponse res = new ApiResponse(true);

            if (string.IsNullOrEmpty(Reportmaster.ReportName))
            {
                res.Status = false;
                res.message = "Please Enter Report";
            }
            return res;
        }

        /// <summary>
        /// Maps the model onto the procedure's parameter names; SP_STATUS tells the procedure which
        /// operation to run.
        /// </summary>
        private DynamicParameters getReportMasterSqlParam(string SP_STATUS, ReportRequestDetailModel Reportmaster)
        {
            DynamicParameters para = new DynamicParameters();
            para.Add("@SP_STATUS", SP_STATUS);
            para.Add("@Req_Id", Reportmaster.Req_Id);
            para.Add("@Report_Name", Reportmaster.ReportName);
            para.Add("@Report_ReqBy", Reportmaster.ReqBy);
            para.Add("@Report_FilterColumn", Reportmaster.FilterColumn);
            para.Add("@Report_Exportcolumn", Reportmaster.Exportcolumn);
            para.Add("@Report_Status", Reportmaster.Status);
            para.Add("@CSVFilterColumn", Reportmaster.CSVFilterColumn);

            return para;
        }
        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> UpdateRequestReportDetail(int Id, string strPath = "",
            string status = "", string fileName = "")
        {
            var param = new DynamicParameters();
            param.Add("@id", Id);
            param.Add("@strFilePath", strPath);
            param.Add("@strFileName", fileName);
            param.Add("@status", status);
            // When the procedure returns zero or less, response is returned with whatever Status
            // and Data it already held.
            var id = await ExecuteScalarQueryAsync<long>("CPOS_UpdateRequestReportDetail", param, useSlaveDBConnection: false);
            if (id > 0)
            {
                response.Status = true;
                response.Data = id;
            }
            return response;
        }

        public async Task<ApiResponse> Delete(int Id)
        {
            return response;
        }
        public async Task<ApiResponse> ById(int Id)
        {
            return response;
        }
        #endregion
    }
}
