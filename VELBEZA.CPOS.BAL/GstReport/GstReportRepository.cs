/*
 * Runs GST report stored procedures through the inherited SqlQueryToListAsync and puts the rows,
 * as untyped objects, into Data on the inherited response, which each method then returns. Each
 * report method turns its clsGstReportModel into Dapper parameters through setGstReportParam and
 * names its own procedure. GetStoreCode calls the shared procedure with only a status value.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.ExtensionMethods;
using System.Data;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.GstReport
{
    public class GstReportRepository : SyncRepository
    {
        /// <summary>
        /// Only GetStoreCode uses this name; each report method below passes the name of its own
        /// procedure.
        /// </summary>
        private string sp_Name = "USP_GstReport";
        public GstReportRepository(UnitOfWork _sync) : base(_sync)
        {

        }

        /// <summary>
        /// Sends the status StoreCode with no model, so the status is the only value chosen here.
        /// </summary>
        public async Task<ApiResponse> GetStoreCode()
        {
            response.Data = await SqlQueryToListAsync<object>(sp_Name, setGstReportParam("StoreCode"), null, CommandType.StoredProcedure);
            return response;
        }

        public async Task<ApiResponse> GetSalesInvoice(clsGstReportModel objGstReportModel)
        {
            response.Data = await SqlQueryToListAsync<object>("USP_GstReport_SalesInvoice", setGstReportParam("", objGstReportModel), null, CommandType.StoredProcedure);
            return response;
        }

        public async Task<ApiResponse> GetSalesReturn(clsGstReportModel objGstReportModel)
        {
            response.Data = await SqlQueryToListAsync<object>("USP_GstReport_SalesReturn", setGstReportParam("", objGstReportModel), null, CommandType.StoredProcedure);
            return response;
        }

        public async Task<ApiResponse> GetPurchaseInvoice(clsGstReportModel objGstReportModel)
        {
            response.Data = await SqlQueryToListAsync<object>("USP_GstReport_PurchaseInvoice", setGstReportParam("", objGstReportModel), null, CommandType.StoredProcedure);
            return response;
        }

        public async Task<ApiResponse> GetPurchaseReturn(clsGstReportModel objGstReportModel)
        {
            response.Data = await SqlQueryToListAsync<object>("USP_GstReport_PurchaseReturn", setGstReportParam("", objGstReportModel), null, CommandType.StoredProcedure);
            return response;
        }
        public async Task<ApiResponse> GetGstHSN(clsGstReportModel objGstReportModel)
        {
            response.Data = await SqlQueryToListAsync<object>("USP_GstReport_GstHSN", setGstReportParam("", objGstReportModel), null, CommandType.StoredProcedure);
            return response;
        }

        public async Task<ApiResponse> GetGstDocs(clsGstReportModel objGstReportModel)
        {
            response.Data = await SqlQueryToListAsync<object>("USP_GstReport_GstDocs", setGstReportParam("", objGstReportModel), null, CommandType.StoredProcedure);
            return response;
        }

        private DynamicParameters setGstReportParam(string SP_STATUS, clsGstReportModel objGstReportModel = null)
        {
             DynamicParameters param = objGstReportModel.ToDapperParameters();
            if (!string.IsNullOrEmpty(SP_STATUS)) param.Add("@SP_STATUS", SP_STATUS);
            return param;
        }
    }
}
