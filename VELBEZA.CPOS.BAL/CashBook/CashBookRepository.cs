/*
 * Wraps the stored procedures behind petty-cash expense books and cash book categories, and turns
 * each call into an ApiResponse. Each database method builds a Dapper DynamicParameters set whose
 * @Sp_Status value picks the branch inside the procedure. It then runs the set through the
 * inherited query helpers and, on success, sets Status to true with the scalar, list or assembled
 * object as Data. List inputs become table-valued parameters through ToDataTable. Any exception is
 * rethrown, so a caller only receives responses built on the success path.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.CashBook
{
    public class CashBookRepository : SyncRepository
    {
        public CashBookRepository(UnitOfWork _sync) : base(_sync) {
        }

        #region PettyCashBook
        /// <summary>
        /// Sets the status and remark of one expense header: the UpdateStatus branch gets the
        /// header Id, the new Status and the Remark, and the procedure's scalar result, read as a
        /// long, becomes Data.
        /// </summary>
        public async Task<ApiResponse> ApproveRejectCashBok(CashBookVM cashBookVM)
        {
            // These failure defaults are overwritten on success, and because the catch rethrows,
            // they are never returned as they stand.
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@Sp_Status", "UpdateStatus");
                param.Add("@Id", cashBookVM.Id);
                param.Add("@Status", cashBookVM.Status);
                param.Add("@Remark", cashBookVM.Remark);
                var Id = await ExecuteScalarQueryAsync<long>("USP_DailyStoreExpenseHeader_POS_Operation", param, isMasterDB: false, commandType: System.Data.CommandType.StoredProcedure);
                response.Status = true;
                response.Data = Id;
                response.message = "Status has been updated successfully.";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        public async Task<ApiResponse> ApproveRejectCashBook(long cposHeaderId, List<CashBookDetail> lstCashBookDetail)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@Sp_Status", "UpdateDetailStatus");
                param.Add("@Id", cposHeaderId);
                // A table-valued parameter is matched to its SQL table type by column position, so
                // the property order of CashBookDetail must agree with that type's definition; an
                // empty list sends a table with columns and no rows.
                param.Add("@dtCashBookDetail", ToDataTable(lstCashBookDetail).AsTableValuedParameter("CashBookDetail"));
                var Id = await ExecuteScalarQueryAsync<long>("USP_DailyStoreExpenseHeader_POS_Operation", param, isMasterDB: false, commandType: System.Data.CommandType.StoredProcedure);
                response.Status = true;
                response.Data = Id;
                response.message = "Status has been updated successfully.";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Turns a list into a DataTable named after T, with one column per public instance
        /// property and one row per item in list order; example: for a type with long Id and int?
        /// Status, the columns are Id (Int64) and Status (Int32), and an item { Id = 7, Status = 2
        /// } adds the row 7, 2.
        /// </summary>
        public DataTable ToDataTable<T>(List<T> items)
        {
            DataTable dataTable = new DataTable(typeof(T).Name);
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo prop in props)
            {
                // DataColumn does not accept Nullable<T> as its data type, so a nullable property
                // gets a column of its underlying type, Int32 for int?.
                var type = (prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>)) ? Nullable.GetUnderlyingType(prop.PropertyType) : prop.PropertyType;
                dataTable.Columns.Add(prop.Name, type);
            }
            foreach (T item in items)
            {
                var values = new object[props.Length];
                for (int i = 0; i < props.Length; i++)
                {
                    values[i] = props[i].GetValue(item, null);
                }
                dataTable.Rows.Add(values);
            }
            return dataTable;
        }

        /// <summary>
        /// Loads one expense header with everything attached to it in one round trip: the GetById
        /// branch returns several result sets, which are read in a fixed order and gathered into a
        /// CashBookResponse.
        /// </summary>
        public async Task<ApiResponse> GetCashBookDetailById(long Id)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@Sp_Status", "GetById");
                param.Add("@Id", Id);
                // The grid reader hands back result sets strictly in sequence, so the Read calls
                // below must stay in the order the procedure emits them: header, details,
                // attachments, reject details, cash/bank details.
                var reader = await QueryMultiple("USP_DailyStoreExpenseHeader_POS_Operation", param, System.Data.CommandType.StoredProcedure);
                // Only the first header row is kept; with an empty first set Header is null, while
                // the later sets still come back as lists.
                var Header = reader.Read<dynamic>().FirstOrDefault();
                var Details = reader.Read<dynamic>().ToList();
                var Attachment = reader.Read<dynamic>().ToList();
                var RejectDetails = reader.Read<dynamic>().ToList();
                var CashBankDetails = reader.Read<dynamic>().ToList();
                CashBookResponse cashBookResponse = new CashBookResponse
                {
                    Header = Header,
                    Details = Details,
                    AttachmentDetails = Attachment,
                    RejectDetails = RejectDetails,
                    CashBankDetails = CashBankDetails
                };
                response.Status = true;
                response.Data = cashBookResponse;
                response.message = "CashBook Details";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Runs the chkValidation branch for a store code and header Id and returns the procedure's
        /// single string result as Data without interpreting it.
        /// </summary>
        public async Task<ApiResponse> GetCashBookValidation(string storeCode, long cposHeader_Id)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@Sp_Status", "chkValidation");
                param.Add("@StoreCode", storeCode);
                param.Add("@Id", cposHeader_Id);
                var strCBdates = await ExecuteScalarQueryAsync<string>("USP_DailyStoreExpenseHeader_POS_Operation", param, isMasterDB: false, commandType: System.Data.CommandType.StoredProcedure);
                response.Status = true;
                response.Data = strCBdates;
                response.message = "Status has been updated successfully.";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Saves a batch of allocations: the whole list goes to USP_DailyStoreExpenseAllocation as
        /// one table-valued parameter of type cashBookAllocateAmount under the Insert branch, and
        /// the int scalar returned becomes Data.
        /// </summary>
        public async Task<ApiResponse> SavePettyCashAllocation(List<PettyCashAllocation> lstCashBookAllocation)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@Sp_Status", "Insert");
                param.Add("@cashBookAllocateAmount", ToDataTable(lstCashBookAllocation).AsTableValuedParameter("cashBookAllocateAmount"));
                var resp = await ExecuteScalarQueryAsync<int>("USP_DailyStoreExpenseAllocation", param, isMasterDB: false, commandType: System.Data.CommandType.StoredProcedure);
                response.Status = true;
                response.Data = resp;
                response.message = "CashBook allocation has been saved successfully.";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Reads two result sets in order from the GetPettyCashMaster branch, the store/vendor
        /// mappings first and the allocation rows second, and returns both together in a
        /// PettyCashResponse.
        /// </summary>
        public async Task<ApiResponse> GetPettyCashMaster(long id)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@Sp_Status", "GetPettyCashMaster");
                param.Add("@id", id);
                var reader = await QueryMultiple("USP_DailyStoreExpenseAllocation", param, System.Data.CommandType.StoredProcedure);
                var storeCodes = reader.Read<VELBEZA.CPOS.DAL.ViewModel.StoreVendorMapping>().ToList();
                var pettyCash = reader.Read<pettyCashAllocation>().ToList();
                PettyCashResponse obj = new PettyCashResponse
                {
                    storeCodes = storeCodes,
                    DailyStoreExpenseAllocation = pettyCash
                };
                response.Status = true;
                response.Data = obj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }
        #endregion


        #region Master - CashBook Category
        public async Task<ApiResponse> GetCashBookCategory(decimal id)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@Sp_Status", "getCashBookCategory");
                param.Add("@expCat_Id", id);

                response.Status = true;
                response.Data = await SqlQueryToListAsync<dynamic>("USP_CashBookCategory", param, isMasterDB: false, commandType: System.Data.CommandType.StoredProcedure);
                response.message = "Cash Book Category Records!";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        public async Task<ApiResponse> SearchCashBookCategory(CashBookCategoryModel model)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                DynamicParameters param = new DynamicParameters(model);
                // ToDapperParameters builds the parameter set from the model, and @Sp_Status is
                // added afterwards to select the search branch.
                param = model.ToDapperParameters();
                param.Add("@Sp_Status", "searchCashBookCategory");
                response.Data = await SqlQueryToListAsync<dynamic>("USP_CashBookCategory", param, isMasterDB: false, commandType: System.Data.CommandType.StoredProcedure);
                response.Status = true;
                response.message = "Search Cash Book Category!";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        public async Task<ApiResponse> SaveCashBookCategory(CashBookCategoryModel objcbc)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                // Dapper turns each public property of the model into a parameter of the same
                // name, so renaming a property changes what the procedure receives; the
                // saveCashBookCategory branch both inserts and updates.
                DynamicParameters param = new DynamicParameters(objcbc);
               
                param.Add("@Sp_Status", "saveCashBookCategory");                
                var Id = await ExecuteScalarQueryAsync<long>("USP_CashBookCategory", param, isMasterDB: false, commandType: System.Data.CommandType.StoredProcedure);
                response.Status = true;
                response.Data = Id;
                response.message = "Cash Book Category (Income/Expense) has been updated or inserted successfully.";               
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        #endregion
    }
}
