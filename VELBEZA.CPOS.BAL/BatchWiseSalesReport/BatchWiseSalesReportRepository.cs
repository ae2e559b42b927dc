/*
 * Serves lookup lists and batch-wise sales report rows from stored procedures. The lookup methods
 * call USP_BatchWiseSalesReport through setGstReportParam and differ only in the SP_STATUS value
 * they pass. The two report methods call separate tertiary and secondary procedures through
 * setBatchWiseSalesReportParam, which adds the session user. Results are placed in the inherited
 * response object. No method here catches exceptions, so database errors reach the caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ethics.HelperModules.CommonClass;
using SELSALIN.CPOS.BAL.Core;
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.ViewModel;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using System.Data.SqlClient;
using Dapper;
using Ethics.HelperModules.ExtensionMethods;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.BatchWiseSalesReport
{
    public class BatchWiseSalesReportRepository: SyncRepository
    {
        private string sp_Name = "USP_BatchWiseSalesReport";
        public BatchWiseSalesReportRepository(UnitOfWork _sync) : base(_sync)
        {
        }


        #region GetStoreCategory
        public async Task<ApiResponse> GetStoreCategory(clsBatchWiseSalesReport obj)
        {

            response.Data = await SqlQueryToListAsync<Object>(sp_Name, setGstReportParam("GetStoreCategoryByState", obj));
            return response;
        }
        #endregion

        #region GetStore
        public async Task<ApiResponse> GetStore(clsBatchWiseSalesReport obj)
        {

            response.Data = await SqlQueryToListAsync<Object>(sp_Name, setGstReportParam("GetStoreByStoreCategory", obj));
            return response;
        }
        #endregion

        #region GetProductCategory
        public async Task<ApiResponse> GetProductCategory(clsBatchWiseSalesReport obj)
        {


            // The procedure returns two result sets, read in order: the first becomes itemCategory
            // and the second itemName, so swapping the Read calls would swap the lists. Unlike the
            // other methods, this one sets Status to true explicitly.
            var reader = await QueryMultiple(sp_Name, setGstReportParam("GetProdctCategoryByStoreNoTertiary", obj));

            var itemCategory = reader.Read<Object>(buffered: true).ToList();
            var itemName = reader.Read<Object>(buffered: true).ToList();
            response.Status = true;
            response.Data = new
            {              
                itemCategory = itemCategory,
                itemName = itemName
            };

            return response;
        }
        #endregion
        #region GetProductName
        public async Task<ApiResponse> GetProductName(clsBatchWiseSalesReport obj)
        {

            response.Data = await SqlQueryToListAsync<Object>(sp_Name, setGstReportParam("GetProductName", obj));
            return response;
        }
        #endregion

        #region GetProductBatch
        public async Task<ApiResponse> GetProductBatch(clsBatchWiseSalesReport obj)
        {

            response.Data = await SqlQueryToListAsync<Object>(sp_Name, setGstReportParam("GetBatchByMedicineCode", obj));
            return response;
        }
        #endregion


        #region setGstReportParam

        private Dapper.DynamicParameters setGstReportParam(string SP_STATUS, clsBatchWiseSalesReport objBatchWiseSales)
        {
          
            var param = new DynamicParameters();
            
            // Starts from the parameters generated from the whole object, then adds SP_STATUS and
            // the named fields. Dapper keys parameters by name without the @ prefix, so an
            // explicit Add here replaces any same-named value from the conversion.
            param = objBatchWiseSales.ToDapperParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            
            if (objBatchWiseSales != null)
            {
                param.Add("@state", objBatchWiseSales.state);
                param.Add("@storeCode", objBatchWiseSales.storeCode);
                param.Add("@storeCategory", objBatchWiseSales.storeCategory);                
                param.Add("@mmCodes", objBatchWiseSales.mmCodes);
                param.Add("@fromDate", objBatchWiseSales.fromDate);
                param.Add("@toDate", objBatchWiseSales.toDate);
                param.Add("@isTertiary", objBatchWiseSales.isTertiary);               
            }


            return param;
        }        

        #endregion

        #region GetBatchWiseSalesTertiaryReportOutput
        public async Task<ApiResponse> GetBatchWiseSalesTertiaryReportOutput(clsBatchWiseSalesReportResult obj)
        {

            // The tertiary and secondary outputs differ only in which procedure runs; both receive
            // the same parameter set.
            response.Data = await SqlQueryToListAsync<Object>("Filter_Batch_Wise_Sales_Tertiary_Report", setBatchWiseSalesReportParam(obj));
            return response;
        }
        #endregion

        #region GetBatchWiseSalesSecondaryReportOutput
        public async Task<ApiResponse> GetBatchWiseSalesSecondaryReportOutput(clsBatchWiseSalesReportResult obj)
        {

            response.Data = await SqlQueryToListAsync<Object>("Filter_Batch_Wise_Sales_Secondary_Report", setBatchWiseSalesReportParam(obj));
            return response;
        }
        #endregion

        #region setBatchWiseSalesReportParam

        private Dapper.DynamicParameters setBatchWiseSalesReportParam(clsBatchWiseSalesReportResult obj)
        {

            var param = new DynamicParameters();

            param = obj.ToDapperParameters();
            // The user id comes from the unit of work's session, so any UserId produced from obj
            // is replaced by the session value.
            param.Add("@UserId", UOW.session.UserId);
            return param;


        }

        #endregion

    }
}
