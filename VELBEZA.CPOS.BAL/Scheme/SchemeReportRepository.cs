/*
 * Reads scheme report data through one stored procedure, and a status parameter picks the
 * operation. Each public method builds Dapper parameters, calls the inherited SqlQueryToListAsync
 * with spName, and wraps the rows in an ApiResponse marked successful. Only the report list sends
 * the paged filter set built by GetPara, which also carries the user id fixed at construction. The
 * lookup lists send the status value alone. No method catches errors, so a failed query surfaces
 * as an exception rather than as the preset failure response.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Scheme
{
    public class DapperRow
    {
        public string StoreCode { get; set; }
        public string Cnt { get; set; }
    }
    public class SchemeReportRepository : CPOSDapperCommon
    {
        /// <summary>
        /// Every query in this class goes to this procedure, and the status value chooses which
        /// result set it returns.
        /// </summary>
        readonly string spName = "USP_SchemeMasterReport";
        int UserId = 0;

        public SchemeReportRepository(int _UserId)
        {
            UserId = _UserId;
        }

        public async System.Threading.Tasks.Task<ApiResponse> GetSchemeReportList(SchemeReportVM schemeReportVM)
        {

            // The preset failure values are replaced as soon as the query returns, so they are
            // never returned unchanged.
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };

            // A SchemeSearch of "0" is sent as null. This writes back into the caller's view
            // model, not a copy.
            schemeReportVM.SchemeSearch = schemeReportVM.SchemeSearch == "0" ? null : schemeReportVM.SchemeSearch;
            var schemeList = await SqlQueryToListAsync<object>(spName, GetPara("GetSchemeReport", schemeReportVM));
            response.Data = schemeList;
            response.message = "Scheme Report List";
            response.Status = true;

            return response;
        }

        public async System.Threading.Tasks.Task<ApiResponse> GetSchemeTypeList()
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };

            DynamicParameters param = new DynamicParameters();
            param.Add("@Sp_Status", "GetSchemeTypeList");

            var schemeTypeList = await SqlQueryToListAsync<object>(spName, param);
            response.Data = schemeTypeList;
            response.message = "Scheme Type List";
            response.Status = true;

            return response;
        }

        public async System.Threading.Tasks.Task<ApiResponse> GetStoreTypeList()
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };

            DynamicParameters param = new DynamicParameters();
            param.Add("@Sp_Status", "GetStoreTypeList");

            var storeTypeList = await SqlQueryToListAsync<object>(spName, param);
            response.Data = storeTypeList;
            response.message = "Store Type List";
            response.Status = true;

            return response;
        }

        public async System.Threading.Tasks.Task<ApiResponse> GetSchemeId()
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };

            DynamicParameters param = new DynamicParameters();
            param.Add("@Sp_Status", "GetSchemeId");

            var schemeIdList = await SqlQueryToListAsync<object>(spName, param);
            response.Data = schemeIdList;
            response.message = "Scheme Id List";
            response.Status = true;

            return response;
        }
        /// <summary>
        /// Fills the response member from the base class instead of a new local one and sets no
        /// message, so Data and Status are overwritten while message keeps whatever that object
        /// already held.
        /// </summary>
        public async System.Threading.Tasks.Task<ApiResponse> GetMadicineList()
        {
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("@SP_STATUS", "MedicineList");
            response.Data = await SqlQueryToListAsync<Object>(spName, parameters);
            response.Status = true;
            return response;
        }
        /// <summary>
        /// Builds the full filter set used by GetSchemeReportList. Paging and ordering come
        /// straight from the view model without checks.
        /// </summary>
        private DynamicParameters GetPara(string SP_STATUS, SchemeReportVM schemeReportVM)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@Sp_Status", SP_STATUS);
            param.Add("@OrderBy", schemeReportVM.OrderBy);
            param.Add("@PageNumber", schemeReportVM.PageNumber);
            param.Add("@PageSize", schemeReportVM.PageSize);
            // Always sent as 0 from this class.
            param.Add("@IsMultiFilter", 0);
            param.Add("@SchemeTypeId", schemeReportVM.SchemeTypeId);
            param.Add("@SchemeSearch", schemeReportVM.SchemeSearch);
            // Wraps the value in % wildcards, so "abc" becomes "%abc%". A null value becomes "%%",
            // because C# string concatenation treats null as empty.
            param.Add("@SchemeSearchValue", "%" + schemeReportVM.SchemeSearchValue + "%");
            param.Add("@SchemeFromDate", schemeReportVM.SchemeFromDate);
            param.Add("@SchemeToDate", schemeReportVM.SchemeToDate);
            param.Add("@StateIds", schemeReportVM.StateIds);
            param.Add("@StoreTypes", schemeReportVM.StoreTypes);
            param.Add("@StoreCodes", schemeReportVM.StoreCodes);
            param.Add("@SchemeIds", schemeReportVM.SchemeIds);
            param.Add("@MaterialIds", schemeReportVM.MaterialIds);
            param.Add("@UserId", UserId);

            return param;
        }
    }
}
