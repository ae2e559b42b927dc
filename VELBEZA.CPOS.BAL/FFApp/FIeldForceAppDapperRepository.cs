/*
 * Sends field-force report queries through the inherited Dapper helper to the single stored
 * procedure named in sp_Name, with each method picking a branch through its @sp_Status value. Both
 * methods pass the same six parameters with an empty store code. They put the rows, typed as plain
 * objects, in the inherited response object and return it.
 */
using SELSALIN.CPOS.BAL.Core;
using VELBEZA.CPOS.DAL.ViewModel;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using Ethics.HelperModules.CommonClass;
using System;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL;
using Ethics.HelperModules.ExtensionMethods;
using Ethics.HelperModules;

namespace VELBEZA.CPOS.BAL.FFApp
{
   public class FIeldForceAppDapperRepository : SyncRepository
    {
        /// <summary>
        /// Shared procedure name for both queries; changing it redirects both.
        /// </summary>
        private String sp_Name = "SP_FF_SALES_REPORT";
        private int UserId = 0;
        public FIeldForceAppDapperRepository(UnitOfWork _sync) : base(_sync)
        {

        }

        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> GetStoreList_FF(string empCode, DateTime FromDate, DateTime ToDate, string storetype)
        {
            var param = new Dapper.DynamicParameters();
            param.Add("@sp_Status", "GET_STORE_LIST");
            // The store code is sent as an empty string, not as a database null.
            param.Add("@Store_Code", "");
            param.Add("@EmpCode", empCode);
            param.Add("@FROM_DATE", FromDate);
            param.Add("@TO_DATE", ToDate);
            param.Add("@STORE_TYPE", storetype);
            // Rows are requested as Object, so their columns are whatever the procedure's result
            // set holds.
            var FFAppSalesReport = await this.SqlQueryToListAsync<Object>(sp_Name, param);
            response.Data = FFAppSalesReport;
            return response;
        }
        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> GetEmployeeListWithCount_FF(string empCode, DateTime FromDate, DateTime ToDate, string storetype)
        {
            var param = new Dapper.DynamicParameters();
            param.Add("@sp_Status", "GET_EMP_LIST_WITH_COUNT");
            param.Add("@Store_Code", "");
            param.Add("@EmpCode", empCode);
            param.Add("@FROM_DATE", FromDate);
            param.Add("@TO_DATE", ToDate);
            param.Add("@STORE_TYPE", storetype);
            var FFAppSalesReport = await this.SqlQueryToListAsync<Object>(sp_Name, param);
            response.Data = FFAppSalesReport;
            return response;
        }
    }
}
