/*
 * Runs stored procedures for point adjustment and for scheme transaction reporting. Each public
 * method builds a Dapper parameter set whose sp_Status value picks the branch the procedure runs.
 * It then awaits one of the inherited query helpers and stores the result in the inherited
 * response object, which it returns. The points methods go through Usp_AdjustPoints, held in
 * sp_Name, while the report and store lookups name USP_Scheme_Transaction_Report directly. Only
 * ArgumentException is caught, and it sets Status to false with its message; other exceptions
 * reach the caller, and on success Status is left as it was.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.AdjustPoints
{
    public class AdjustPointsRepository : SyncRepository
    {
        /// <summary>
        /// Procedure used by the three points methods; the scheme report and store methods pass
        /// their own procedure name instead.
        /// </summary>
        private string sp_Name = "Usp_AdjustPoints";
        private int UserId = 0;

        public AdjustPointsRepository(UnitOfWork _sync) : base(_sync)
        {
        }


        #region GetGeneratedPointInfo
        /// <summary>
        /// Returns the first row for the point id mapped to AdjustPointsVm, or null in Data when
        /// the procedure returns no row. The same view model type is the input to
        /// SaveAdjustedPoints.
        /// </summary>
        public async Task<ApiResponse> GetGeneratedPointsInfo(long pointId)
        {
            try
            {

                var param = new DynamicParameters();
                param.Add("@sp_Status", "GetPointInfo");  
                param.Add("@Sp_PointsId", pointId);
                AdjustPointsVm generatedPointinfo = await FirstOrDefaultQueryAsync<AdjustPointsVm>(sp_Name, param);
                response.Data = generatedPointinfo;               
            }
            catch (System.ArgumentException e)
            {
                response.Status = false;
                response.message = e.Message;
            }
            return response;
        }
        #endregion
        #region SaveAdjustedPoints
        /// <summary>
        /// The adjustment amount and its sign go as separate parameters, so the procedure, not this
        /// method, decides whether to add or subtract. Data holds the int scalar the procedure
        /// returns.
        /// </summary>
        public async Task<ApiResponse> SaveAdjustedPoints(AdjustPointsVm objAdjustPointsVm)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@sp_Status", "SaveAdjustPoints");                
                param.Add("@Sp_PointsId", objAdjustPointsVm.pointId);
                param.Add("@AdjustedPoints", objAdjustPointsVm.AdjustPoints);
                param.Add("@Adjustsign", objAdjustPointsVm.AdjustSign);
                param.Add("@remarks", objAdjustPointsVm.remarks);
                param.Add("@GroupId", objAdjustPointsVm.selectedGroupId);
                response.Data = await ExecuteScalarQueryAsync<int>(sp_Name, param, false);
            }
            catch (System.ArgumentException e)
            {
                response.Status = false;
                response.message = e.Message;
            }
            return response;
        }
        #endregion

        #region GetGroupList
        /// <summary>
        /// Only the first row is kept, as an untyped object, even when the procedure returns
        /// several rows for the point and group pair.
        /// </summary>
        public async Task<ApiResponse> GetGroupList(long pointsid, long groupid)
        {
            try
            {

                var param = new DynamicParameters();
                param.Add("@sp_Status", "GetGroupListWithPoints");
                param.Add("@Sp_PointsId", pointsid);
                param.Add("@GroupId", groupid);
                var groupPointsInfo = await FirstOrDefaultQueryAsync<object>(sp_Name, param);
                response.Data = groupPointsInfo;
            }
            catch (System.ArgumentException e)
            {
                response.Status = false;
                response.message = e.Message;
            }
            return response;
        }
        #endregion

        #region Get Scheme Transaction 
        public async Task<ApiResponse> GetSchemeTransaction(SchemeTransactionFilter schemetransactionFilter, int pageno, int pagesize, string Oredrby)
        {
            try
            {
                var param = new DynamicParameters();
                // A page number of zero or below switches to the export branch. For example,
                // pageno 3 sends GetTransactionData and pageno 0 sends GetTransactionDataexport;
                // page size and ordering are passed unchanged in both cases.
                param.Add("@sp_status", pageno > 0 ? "GetTransactionData" : "GetTransactionDataexport");
                param.Add("@storeId", schemetransactionFilter.storeId);
                param.Add("@StoreCode", schemetransactionFilter.storeCode);
                param.Add("@FromDate", schemetransactionFilter.fromdate);
                param.Add("@ToDate", schemetransactionFilter.todate);
                param.Add("@PageNo", pageno);
                param.Add("@Pagesize", pagesize);
                param.Add("@Oredrby", Oredrby);
                IEnumerable<SchemeTransactionData> transactionData = await SqlQueryToListAsync<SchemeTransactionData>("USP_Scheme_Transaction_Report", param);
                response.Data = transactionData.ToList();
            }
            catch (System.ArgumentException e)
            {
                response.Status = false;
                response.message = e.Message;
            }
            return response;
        }
        #endregion

        #region GetSchemeGroupData
        /// <summary>
        /// Uses the same filter fields and paging as GetSchemeTransaction but always the
        /// GetGroupPoints branch, with no ordering parameter and no export mode.
        /// </summary>
        public async Task<ApiResponse> GetSchemeGroupData(SchemeTransactionFilter schemetransactionFilter,int pageNo,int PageSize)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@sp_status", "GetGroupPoints");
                param.Add("@storeId", schemetransactionFilter.storeId);
                param.Add("@StoreCode", schemetransactionFilter.storeCode);
                param.Add("@FromDate", schemetransactionFilter.fromdate);
                param.Add("@ToDate", schemetransactionFilter.todate);
                param.Add("@PageNo", pageNo);
                param.Add("@Pagesize", PageSize);
                IEnumerable<SchemeTransactionGroupOpening> transactionGroupData = await SqlQueryToListAsync<SchemeTransactionGroupOpening>("USP_Scheme_Transaction_Report", param);
                response.Data = transactionGroupData.ToList();
            }
            catch (System.ArgumentException e)
            {
                response.Status = false;
                response.message = e.Message;
            }
            return response;
        }
        #endregion


        #region Get StoreInfo Details
        public async Task<ApiResponse> GetStoreInfo(long storeId)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@sp_status", "GetStoreInfo");
                param.Add("@storeId", storeId);
               
                // The row is mapped onto SchemeTransactionFilter, the type the two report methods
                // take as their filter, so the result has the filter's shape.
                response.Data = await FirstOrDefaultQueryAsync<SchemeTransactionFilter>("USP_Scheme_Transaction_Report", param);
            }
            catch (System.ArgumentException e)
            {
                response.Status = false;
                response.message = e.Message;
            }
            return response;
        }
        #endregion


    }
}
