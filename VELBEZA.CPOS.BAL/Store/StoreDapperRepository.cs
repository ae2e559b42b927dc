/*
 * Wraps store-related stored procedure calls behind async methods that callers receive as object
 * or ApiResponse results. Each public method builds a Dapper DynamicParameters set, passes it to a
 * query helper inherited from SyncRepository, and then returns the rows, a reshaped page of them,
 * or the response member shared through the base class. Most calls go to one procedure, spName,
 * and are told apart by their @SP_STATUS value. Others name their own procedure, such as
 * USP_StoreAdvanceSearch, USP_StoreDetailUpdate and USP_StoreStockList. VerifyCode,
 * SaveOrUpdateStoreDetails and the bulk save read or write that shared response rather than a new
 * one.
 */
using Dapper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Ethics.HelperModules;
using Ethics.HelperModules.ExtensionMethods;
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using SELSALIN.CPOS.BAL.Core;

namespace VELBEZA.CPOS.BAL.Store
{
    public class StoreDapperRepository : SyncRepository
    {
        private string spName = "USP_Store_Operation";
        public StoreDapperRepository(SELSALIN.CPOS.BAL.Core.UnitFactory.UnitOfWork _sync) : base(_sync) { }

        /// <summary>
        /// Puts the matching Store_Detail rows into the shared response's Data and returns that
        /// same object. Status and message are left as they were before the call.
        /// </summary>
        public async Task<object> VerifyCode(string storecode, string mobileNo, string OTP)
        {

            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_STATUS", "Verify_Store");
            param.Add("@StoreNo", storecode);
            param.Add("@mobileNo", mobileNo);
            param.Add("@Otp", OTP);
            response.Data = await SqlQueryToListAsync<Store_Detail>(spName, param, commandType: CommandType.StoredProcedure);
            return response;
        }

        /// <summary>
        /// Loads every store for the search text, then pages the result in memory, 30 rows per page
        /// ordered by Store_Id. For 65 rows, TotalPage is ceil(65/30.0) = 3, and pageNo 2 skips 30
        /// and takes rows 31 to 60.
        /// </summary>
        public async Task<object> GetSearchStoreList(string searchText, int pageNo)
        {
            try
            {
                IEnumerable<Store_Detail> storeList = null;
                DynamicParameters param = new DynamicParameters();
                param.Add("@SP_STATUS", "Search_Store_List");
                param.Add("@Store_Name", searchText);

                // The full result is fetched before paging, so the page count reflects every match
                // rather than just the current page.
                storeList = await SqlQueryToListAsync<Store_Detail>(spName, param, commandType: CommandType.StoredProcedure);

                object dataList = null;
                await Task.Run(() =>
                {
                    // Each row's TotalRecord carries this page count, not the number of records. A
                    // pageNo of 1 or below gives Skip a count of zero or less, which LINQ treats
                    // as no skip, so the first page is returned.
                    int TotalPage = Convert.ToInt32(Math.Ceiling(storeList.Count() / 30.0));
                    dataList = storeList.OrderBy(t => t.Store_Id).Skip((30 * (pageNo - 1))).Take(30).Select(t => new Store_DetailVM
                    {
                        Store_Id = t.Store_Id,
                        StoreNo = t.StoreNo,
                        Store_Name = t.Store_Name,
                        Store_Area_Name = t.Store_Area_Name,
                        Store_Contact_Person = t.Store_Contact_Person + ", " + t.Store_Area_Name,
                        TotalRecord = TotalPage

                    }).ToList();
                });
                // Returns a list of Store_DetailVM, which may be empty if nothing matched or the
                // page lies past the end.
                return dataList;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the filter to USP_StoreAdvanceSearch, which receives the page number and size, so
        /// paging is left to the procedure.
        /// </summary>
        public async Task<object> GetAdvanceSearchStoreList(StoreFilter storeFilter)
        {
            try
            {

                var param = new DynamicParameters();
                // Null or empty text filters become an empty string. Code, name and address are
                // passed through ToLike, while district, state and assigned store are passed
                // unchanged.
                param.Add("@StoreCode", String.IsNullOrEmpty(storeFilter.StoreCode) ? string.Empty : storeFilter.StoreCode.ToLike());
                param.Add("@Store_Name", String.IsNullOrEmpty(storeFilter.Store_Name) ? string.Empty : storeFilter.Store_Name.ToLike());
                param.Add("@Address", String.IsNullOrEmpty(storeFilter.Address) ? string.Empty : storeFilter.Address.ToLike());
                param.Add("@District", String.IsNullOrEmpty(storeFilter.District) ? string.Empty : storeFilter.District);
                param.Add("@State", String.IsNullOrEmpty(storeFilter.State) ? string.Empty : storeFilter.State);
                // A nullable flag maps to 1 only when it is true. Both false and null send 0.
                param.Add("@IsAll", storeFilter.IsAllFilteredStoreSelect == true ? 1 : 0);
                param.Add("@AssignedStore", String.IsNullOrEmpty(storeFilter.AssignedStore) ? string.Empty : storeFilter.AssignedStore);
                param.Add("@PageNumber", storeFilter.PageNumber);
                param.Add("@PageSize", storeFilter.PageSize);

                IEnumerable<Store_Detail> storeList = await SqlQueryToListAsync<Store_Detail>("USP_StoreAdvanceSearch", param, null, commandType: CommandType.StoredProcedure);

                return storeList;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Looks up stores by GST number and store code and returns the rows as StoreGstDataModel.
        /// </summary>
        public async Task<object> GetStoreByGstno(string gstno, string storecode)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@SP_STATUS", "GetStoreByGstno");
                param.Add("@gstno", gstno);
                param.Add("@storeCode", storecode);

                IEnumerable<StoreGstDataModel> storeList = await SqlQueryToListAsync<StoreGstDataModel>(spName, param, null, commandType: CommandType.StoredProcedure);

                return storeList;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the Store_Detail rows for one store number, which may be empty when no store
        /// matches.
        /// </summary>
        public async Task<object> GetStoreDetails(string storeCode)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@SP_STATUS", "GetStoreDetail");
                param.Add("@StoreNo", storeCode);

                IEnumerable<Store_Detail> storeList = await SqlQueryToListAsync<Store_Detail>(spName, param, null, commandType: CommandType.StoredProcedure);

                return storeList;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }

        private DynamicParameters getStoreDetailSqlParam(StoreDeatailModel store)
        {
            var param = new DynamicParameters();
            param.Add("@SP_Status", "SaveStore");
            param.Add("@Store_Name", store.Store_Name);
            param.Add("@StoreNo", store.StoreNo);
            param.Add("@Store_Contact_Person", store.Store_Contact_Person);
            param.Add("@Email_ID", store.Email_ID);
            param.Add("@Mobile_No", store.Mobile_No);
            param.Add("@InstllationDate", store.InstllationDate);
            param.Add("@LiveDate", store.LiveDate);
            param.Add("@IsVerifySecurityCheck", store.IsVerifySecurityCheck);
            param.Add("@IsBlocked", store.IsBlocked);
            param.Add("@AllowStockAdjust", store.AllowStockAdjust);
            param.Add("@store_Area_Name", store.store_Area_Name);
            param.Add("@Address", store.Address);
            param.Add("@District", store.District);
            param.Add("@State", store.State);
            param.Add("@Pincode", store.Pincode);
            param.Add("@Category", store.Category);

            param.Add("@Store_Latitude", store.Store_Latitude);
            param.Add("@Store_Longitude", store.Store_Longitude);
            param.Add("@GST_NO", store.GST_NO);
            param.Add("@Aadhar_No", store.Aadhar_No);
            param.Add("@Bank_AccountNo", store.Bank_AccountNo);
            param.Add("@Bank_Name", store.Bank_Name);
            param.Add("@Bank_IFSCCode", store.Bank_IFSCCode);
            param.Add("@MainCategory", store.MainCategory);
            param.Add("@SalesEmployeeName", store.SalesEmployeeName);
            param.Add("@SubCategory", store.SubCategory);

            param.Add("@Store_Drug_LIC1", store.Store_Drug_LIC1);
            param.Add("@Store_Drug_LIC2", store.Store_Drug_LIC2);
            param.Add("@VirtualAccountNo", store.VirtualAccountNo);
            param.Add("@IsActive", store.IsActive);
            param.Add("@IsFunctional", store.IsFunctional);
            param.Add("@StoreType", store.StoreType);
            param.Add("@Store_DrugLice21C", store.Store_DrugLice21C);
            param.Add("@Social_No", store.Social_No);
            param.Add("@City", store.City);
            param.Add("@VpCode", store.VpCode);
            param.Add("@StoreMappedWith", store.StoreMappedWith);
            param.Add("@CustomerApp", store.CustomerApp);
            param.Add("@UesrId", store.UserId);
            param.Add("@LeadTime", store.LeadTime);
            param.Add("@store_DrugLice21F", store.store_DrugLice21F);
            param.Add("@isLineDiscAllowed", store.IsLineDiscAllowed);
            param.Add("@isUniversalDiscAllowed", store.IsUniversalDiscAllowed);
            param.Add("@store_schememandatory", store.store_schememandatory);

            return param;
        }

        /// <summary>
        /// Runs the save only when the shared response.Status is already true on entry. Otherwise
        /// the response is returned untouched, so an earlier failure on this repository blocks the
        /// save.
        /// </summary>
        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> SaveOrUpdateStoreDetails(StoreDeatailModel obj)
        {
            try
            {
                if (response.Status == true)
                {

                    // The procedure is expected to return the saved row. If it returns no row,
                    // that is treated as a failure and raised, so it reaches the catch below.
                    Store_Detail objStoreDet = await FirstOrDefaultQueryAsync<Store_Detail>("USP_StoreDetailUpdate", getStoreDetailSqlParam(obj), CommandType.StoredProcedure);

                    if (objStoreDet == null)
                        throw new ArgumentException("Store info  Save Failed");

                    response.message = "Store Saved Successfully";
                    response.Data = objStoreDet;
                }
            }
            catch (Exception ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Turns an arbitrary object into XML and sends it in one call for a bulk update.
        /// IsStockAdjustment chooses between two success messages.
        /// </summary>
        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> StockAdjustmentAndSchemeMandatoryBulkSave(bool? IsStockAdjustment = null, dynamic data = null)
        {
            try
            {

                if (data == null)
                {
                    response.Status = false;
                    response.message = "Please add at least one store code.";
                    return response;
                }

                // The data goes through JSON so that Newtonsoft can build an XmlDocument under a
                // root element named root. Its OuterXml is the string sent to the procedure.
                string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(data);


                System.Xml.XmlDocument xmlDoc = Newtonsoft.Json.JsonConvert.DeserializeXmlNode(jsonString, "root");

                DynamicParameters param = new DynamicParameters();
                param.Add("@SP_STATUS", "StockAdjustmentAndSchemeMandatoryBulkSave");
                param.Add("@IsStockAdjustment", IsStockAdjustment);
                param.Add("@StockAdjustmentAndSchemeMandatoryXml", xmlDoc.OuterXml);

                // The procedure returns a scalar count. Any value above zero counts as success,
                // while zero or less is reported as store not found.
                int result = await ExecuteScalarQueryAsync<int>(spName, param, null, CommandType.StoredProcedure);

                if (result > 0)
                {
                    response.Status = true;
                    // Only true picks the stock adjustment message. Both null and false report the
                    // mandatory scheme update.
                    if (IsStockAdjustment == true)
                        response.message = "Stock Adjustment menu rights updated successfully.";
                    else
                        response.message = "Store codes updated successfully for mandatory Scheme.";
                }
                else
                {
                    response.Status = false;
                    response.message = "Store not found. Please check the store code and try again.";
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the caller gets only a generic message with Status false.
                Ethics.HelperModules.Logging.Logger.Log(ex, Ethics.HelperModules.Logging.LogType.Error);
                response.Status = false;
                response.message = "Something went wrong!";
            }
            return response;
        }

        public async Task<ApiResponse> GetStoresByStoreType(string StoreType)
        {
            try
            {
                // This local response hides the shared one, so this method neither reads nor
                // changes the shared state.
                var response = new ApiResponse();

                var param = new DynamicParameters();
                param.Add("@SP_STATUS", "GetStoreByStoreType");
                param.Add("@storetype", StoreType);

                IEnumerable<SchemeBillStore> storeList = await SqlQueryToListAsync<SchemeBillStore>(spName, param, null, commandType: CommandType.StoredProcedure);

                response.Data = storeList;
                response.Status = true;
                return response;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the store type rows from the shared procedure. The only input is the
        /// GetStoreTypeList status.
        /// </summary>
        public async Task<object> GetStoreTypeList()
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@SP_STATUS", "GetStoreTypeList");

                IEnumerable<StoreTypeList> storeType = await SqlQueryToListAsync<StoreTypeList>(spName, param, null, commandType: CommandType.StoredProcedure);

                return storeType;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Queries USP_StoreStockList with filter and paging values. It returns the rows, or an
        /// export table when IsExport is true.
        /// </summary>
        public async Task<object> SearchStoreStockList(CposFilter storeFilter)
        {
            try
            {
                var param = new DynamicParameters();
                // Only null text filters become empty strings here. An empty string is still
                // passed through ToLike, unlike the IsNullOrEmpty checks in the advance search.
                param.Add("@StoreCode", storeFilter.StoreCode == null ? string.Empty : storeFilter.StoreCode.ToLike());
                param.Add("@ItemCode", storeFilter.ItemCode == null ? string.Empty : storeFilter.ItemCode.ToLike());
                // Dates are sent as yyyy-MM-dd strings, and a missing date is sent as an empty
                // string. A null UserId is sent as its type's default value.
                param.Add("@FromDate", storeFilter.FromDate.HasValue ? storeFilter.FromDate.Value.ToString("yyyy-MM-dd") : string.Empty);
                param.Add("@ToDate", storeFilter.ToDate.HasValue ? storeFilter.ToDate.Value.ToString("yyyy-MM-dd") : string.Empty);
                param.Add("@UserId", storeFilter.UserId.GetValueOrDefault());
                param.Add("@OrderBy", storeFilter.OrderBy.ToString());
                param.Add("@PageNumber", storeFilter.PageNumber);
                param.Add("@PageSize", storeFilter.PageSize);
                param.Add("@BatchNo", storeFilter.BatchNo == null ? string.Empty : storeFilter.BatchNo.ToLike());

                IEnumerable<USP_StoreStockList_Result> storeType = await SqlQueryToListAsync<USP_StoreStockList_Result>("USP_StoreStockList", param, null, commandType: CommandType.StoredProcedure);

                if (storeFilter.IsExport == true)
                {
                    // The headers pair by position with the nine column selectors passed to
                    // HtmlGenerator.GetMyTable. Adding or reordering a column means changing both
                    // lists together.
                    string[] arrHeader = { "Store Code", "Item Code", "Item Qty", "Batch No", "Expiry Date", "Mfg Date", "Pur. Rate", "Sales Rate", "MRP" };
                    return HtmlGenerator.GetMyTable<USP_StoreStockList_Result>(arrHeader, storeType,
                        t => t.Pms_Store_Code,
                        t => t.Pms_Item_code,
                        t => t.Pms_Qty,
                        t => t.Pms_Batch_No,
                        t => t.Pms_Exp_Date,
                        t => t.Pms_Mfg_Date,
                        t => t.Pms_Pur_Rate,
                        t => t.Pms_Sales_Rate,
                        t => t.Pms_Mrp);
                }
                // When IsExport is not true, the raw result rows are returned.
                return storeType;
            }
            catch (DbEntityValidationException ex)
            {
                throw ex;
            }
        }
    }

}
