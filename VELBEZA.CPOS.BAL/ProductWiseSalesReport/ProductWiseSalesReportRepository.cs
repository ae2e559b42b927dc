/*
 * Fetches filter lookups and product-wise sales report rows from stored procedures through the
 * inherited SqlQueryToListAsync helper. Every public method builds a DynamicParameters set, runs
 * one procedure and puts the rows into the inherited response object's Data before returning that
 * object. Lookup methods all call one shared procedure and differ only in the @Sp_Status value,
 * while the three report methods call their own procedures. Because each call overwrites
 * response.Data on the same object, a returned response reflects only the latest query run on this
 * repository instance.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.ExtensionMethods;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using Dapper;
using SYNC.MODELS;
using Ethics.SchemeModule;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.ProductWiseSalesReport
{
    /// <summary>
    /// Shares one response object across all its methods and passes the unit of work straight to
    /// the SyncRepository base.
    /// </summary>
    public class ProductWiseSalesReportRepository : SyncRepository
    {
        private string sp_Name = "Filter_Product_Wise_Sales_Primary_Secondary_Teritary_Report";

        public ProductWiseSalesReportRepository(SELSALIN.CPOS.BAL.Core.UnitFactory.UnitOfWork _sync) : base(_sync) { }
        public async Task<ApiResponse> GetState()
        {
            response.Data = await SqlQueryToListAsync<dynamic>(sp_Name, setGstReportParam("getState"));
            return response;
        }
        /// <summary>
        /// Sends the caller's filters, such as the chosen state, with the status so the lookup can
        /// be narrowed by them.
        /// </summary>
        public async Task<ApiResponse> GetCity(clsProductWiseSalesReportModel objProductWise)
        {
            response.Data = await SqlQueryToListAsync<dynamic>(sp_Name, setGstReportParam("getCity", objProductWise));
            return response;
        }
        public async Task<ApiResponse> GetStoreCategory(clsProductWiseSalesReportModel objProductWise)
        {
            response.Data = await SqlQueryToListAsync<dynamic>(sp_Name, setGstReportParam("getStoreCategory", objProductWise));
            return response;
        }
        public async Task<ApiResponse> GetStoreDetail(clsProductWiseSalesReportModel objProductWise)
        {
            response.Data = await SqlQueryToListAsync<dynamic>(sp_Name, setGstReportParam("getStoreDetail", objProductWise));
            return response;
        }

        /// <summary>
        /// The Retail variants reuse the same model and differ only in their status string.
        /// </summary>
        public async Task<ApiResponse> GetStoreCategoryRetail(clsProductWiseSalesReportModel objProductWise)
        {
            response.Data = await SqlQueryToListAsync<dynamic>(sp_Name, setGstReportParam("getStoreCategoryRetail", objProductWise));
            return response;
        }
        public async Task<ApiResponse> GetStoreDetailRetail(clsProductWiseSalesReportModel objProductWise)
        {
            response.Data = await SqlQueryToListAsync<dynamic>(sp_Name, setGstReportParam("getStoreDetailRetail", objProductWise));
            return response;
        }
        public async Task<ApiResponse> GetProductCategory(clsProductWiseSalesReportModel objProductWise)
        {
            // These two status strings start with a capital G, unlike the lookups above, and are
            // passed exactly as written.
            response.Data = await SqlQueryToListAsync<dynamic>(sp_Name, setGstReportParam("GetProductCategory", objProductWise));
            return response;
        }
        public async Task<ApiResponse> GetProductName(clsProductWiseSalesReportModel objProductWise)
        {
            response.Data = await SqlQueryToListAsync<dynamic>(sp_Name, setGstReportParam("GetProductName", objProductWise));
            return response;
        }
        /// <summary>
        /// Report procedures get an empty status string; the rows depend only on the filter values
        /// taken from the model.
        /// </summary>
        public async Task<ApiResponse> getPrimaryReport(clsProductWiseSalesReportModel objProductWise)
        {
            response.Data = await SqlQueryToListAsync<dynamic>("Product_Wise_Sales_Report_Primary", setGstReportParam("", objProductWise));
            return response;
        }
        public async Task<ApiResponse> getSecondaryReport(clsProductWiseSalesReportModel objProductWise)
        {
            response.Data = await SqlQueryToListAsync<dynamic>("Product_Wise_Sales_Report_Secondary", setGstReportParam("", objProductWise));
            return response;
        }
        public async Task<ApiResponse> getTertiaryReport(clsProductWiseSalesReportModel objProductWise)
        {
            response.Data = await SqlQueryToListAsync<dynamic>("Product_Wise_Sales_Report_Tertiary", setGstReportParam("", objProductWise));
            return response;
        }


        public async Task<ApiResponse> GetStatus()
        {
            var param = new DynamicParameters();
            param.Add("@Sp_Status", "getStatus");
            response.Data = await SqlQueryToListAsync<dynamic>(sp_Name, param);
            return response;
        }
        /// <summary>
        /// Starts from the model's own Dapper parameters, then adds the status and the explicit
        /// filter values on top.
        /// </summary>
        private DynamicParameters setGstReportParam(string SP_STATUS, clsProductWiseSalesReportModel objProductWiseSalesReportModel = null)
        {
            var param = objProductWiseSalesReportModel.ToDapperParameters();
            param.Add("@Sp_Status", SP_STATUS);
            // Filter values are added only when a model is given; with none, as in GetState, only
            // the status goes out.
            if (objProductWiseSalesReportModel != null)
            {
                param.Add("@pageId", objProductWiseSalesReportModel.pageId);
                param.Add("@monthYear", objProductWiseSalesReportModel.monthYear);
                param.Add("@state", objProductWiseSalesReportModel.state);
                param.Add("@district", objProductWiseSalesReportModel.district);
                param.Add("@category", objProductWiseSalesReportModel.category);
                param.Add("@rcategory", objProductWiseSalesReportModel.rcategory);
                param.Add("@storeCode", objProductWiseSalesReportModel.storeCode);
                param.Add("@rstoreCode", objProductWiseSalesReportModel.rstoreCode);
                param.Add("@productCategory", objProductWiseSalesReportModel.productCategory);
                param.Add("@productCode", objProductWiseSalesReportModel.productCode);
                // The parameter name is spelled @SalesinvoiceStatus while the property is
                // salesInvoiceStatus; the procedure receives the name as written here.
                param.Add("@SalesinvoiceStatus", objProductWiseSalesReportModel.salesInvoiceStatus);

            }
            return param;
        }

    }
}
