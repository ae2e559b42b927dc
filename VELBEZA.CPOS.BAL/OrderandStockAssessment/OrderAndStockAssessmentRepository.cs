/*
 * Serves product-wise sales lookups and the order and stock assessment report by passing filter
 * models to stored procedures through the base class's SqlQueryToListAsync and returning the
 * inherited response object. The two lookup methods share one procedure and are told apart by a
 * status string that setGstReportParam adds beside the model's store, category and date values.
 * The assessment report builds its own eight named parameters instead, and marks the response
 * successful with a message.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.ExtensionMethods;
using System.Data;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.OrderandStockAssessment
{
    public class OrderAndStockAssessmentRepository : SyncRepository
    {
        string sp_Name = "Filter_Product_Wise_Sales_Primary_Secondary_Teritary_Report";
        public OrderAndStockAssessmentRepository(UnitOfWork _sync) : base(_sync)
        { }
        public async Task<ApiResponse> GetProductCategoryByFromTo(clsProductWiseSalesReportModel objProductWise)
        {
            // Only Data is set here, so Status and message keep whatever the response already
            // carries.
            this.response.Data = await this.SqlQueryToListAsync<object>(sp_Name, setGstReportParam("getProductCategoryByFrom_To", objProductWise), null, CommandType.StoredProcedure);
            return this.response;
        }
        public async Task<ApiResponse> GetProductNameByProductCategory(clsProductWiseSalesReportModel objProductWise)
        {
            this.response.Data = await this.SqlQueryToListAsync<object>(sp_Name, setGstReportParam("GetProductNameByPCategory", objProductWise), null, CommandType.StoredProcedure);
            return this.response;
        }

        public async Task<ApiResponse> GetOrderAndStockAssessment(OrderAndStockAssessment objOrderAndStockAssessment)
        {
            var param = new DynamicParameters();
            param.Add("@FromDate", objOrderAndStockAssessment.fromdate);
            param.Add("@ToDate", objOrderAndStockAssessment.todate);
            param.Add("@State", objOrderAndStockAssessment.state_Id);
            param.Add("@StoreCategory", objOrderAndStockAssessment.Store_Ctagory_Id);
            param.Add("@StoreCode", objOrderAndStockAssessment.StoreNo);
            param.Add("@ProductCategory", objOrderAndStockAssessment.ProductCategory);
            param.Add("@ProductCode", objOrderAndStockAssessment.product);
            param.Add("@TopNProduct", objOrderAndStockAssessment.TopNProduct);

            // Results come back as a list of untyped objects, so the stored procedure alone sets
            // the shape of the columns.
            var Data = await SqlQueryToListAsync<object>("USP_OrderStockAssessmentReport", param, null, CommandType.StoredProcedure); ;

            response.Status = true;
            response.Data = Data;
            response.message = "Top N Product Fetch Successfully";
            return response;
        }

        private DynamicParameters setGstReportParam(string SP_STATUS, clsProductWiseSalesReportModel objProductWiseSalesReportModel)
        {
            var parameters = objProductWiseSalesReportModel.ToDapperParameters();
            parameters.Add("@Sp_Status", SP_STATUS);
            if (objProductWiseSalesReportModel != null)
            {
                parameters.Add("@storeCode", objProductWiseSalesReportModel.storeCode);
                parameters.Add("@productCategory", objProductWiseSalesReportModel.productCategory);
                parameters.Add("@fromDate", objProductWiseSalesReportModel.fromdate);
                parameters.Add("@toDate", objProductWiseSalesReportModel.todate);
            }

            return parameters;
        }
    }
}
