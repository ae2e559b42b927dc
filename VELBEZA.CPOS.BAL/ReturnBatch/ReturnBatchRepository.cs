/*
 * Wraps the stored procedures behind return batches: a header record, its store mappings, and its
 * item and batch detail rows. Each public method builds Dapper parameters, mostly through
 * GetReturnBatchPara, where the SP_STATUS string selects the operation. It runs the query through
 * the SyncRepository base helpers and returns an ApiResponse. That response starts as Status
 * false, Data 0, "Error" and is overwritten only on success. Only the save path sets
 * SetTransaction around its calls. Every method rethrows exceptions to its caller instead of
 * folding them into the response.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.DataContext;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.ReturnBatch
{
    /// <summary>
    /// Relies on the base class for the query helpers, the SetTransaction switch and the UOW
    /// session that supplies the current user.
    /// </summary>
    public class ReturnBatchRepository : SyncRepository
    {
        /// <summary>
        /// Hands the unit of work to the base class, whose session later provides the user id sent
        /// with every header-procedure call.
        /// </summary>
        public ReturnBatchRepository(UnitOfWork _sync)
           : base(_sync)
        {
        }

        /// <summary>
        /// Saves the header first, then writes one mapping row per selected store and one detail
        /// row per item, all inside one transaction. Child rows need the header id, so this order
        /// cannot change.
        /// </summary>
        public async Task<ApiResponse> AddUpdateReturnBatchHeader(ReturnBatchHeader returnBatchHeader)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                // Atomic is set before the first call, so the header and every child row commit or
                // roll back together.
                SetTransaction = Transaction.Atomic;
                long id = await ExecuteScalarQueryAsync<long>("USP_ReturnBatchHeader_Operation", GetReturnBatchPara("AddUpdateReturnBatchHeader", returnBatchHeader), null, CommandType.StoredProcedure);
                // The procedure's scalar result is taken as the header id. A zero or negative
                // value skips all child rows and still reaches Commit, and the response keeps its
                // error defaults.
                if (id > 0)
                {
                    response.Status = true;
                    response.Data = id;
                    // A null store list throws inside the try, which rolls back the header already
                    // written.
                    foreach (StoreCodeWiseAllData item in returnBatchHeader.SearchstoreData)
                    {
                        DynamicParameters param = new DynamicParameters();
                        param.Add("@SP_STATUS", "AddUpdateReturnBatchHeaderMapping");
                        param.Add("@HeaderId", id);
                        param.Add("@State", item.State);
                        param.Add("@District", item.District);
                        param.Add("@StoreNo", item.storecode);
                        param.Add("@Storecategory", item.Storecategory);
                        long detailid = await ExecuteScalarQueryAsync<long>("USP_ReturnBatchDetails_Operation", param, null, CommandType.StoredProcedure);
                    }
                    foreach (ReturnBatchDetail item in returnBatchHeader.ReturnBatchDetail)
                    {
                        DynamicParameters param = new DynamicParameters();
                        param.Add("@SP_STATUS", "AddUpdateReturnBatchDetail");
                        param.Add("@HeaderId", id);
                        param.Add("@ItemCode", item.ItemCode);
                        param.Add("@ItemName", item.ItemName);
                        // The batch number is read from the item's Name property, not from a
                        // separately named batch field.
                        param.Add("@BatchNo", item.Name);
                        long detailid = await ExecuteScalarQueryAsync<long>("USP_ReturnBatchDetails_Operation", param, null, CommandType.StoredProcedure);
                    }
                    // The message depends on the incoming Id, not the returned one. For example,
                    // Id 0 gives "saved" and Id 12 gives "updated".
                    if (returnBatchHeader.Id > 0)
                    {
                        response.message = "Return Batch updated successfully.";
                    }
                    else
                    {
                        response.message = "Return Batch saved successfully.";
                    }
                }
                SetTransaction = Transaction.Commit;
            }
            catch (System.Exception ex)
            {
                // Rollback comes before the rethrow. The finally block then resets the transaction
                // state to None on both the success and failure paths.
                SetTransaction = Transaction.Rollback;
                throw ex;
            }
            finally { SetTransaction = Transaction.None; }
            return response;
        }

        /// <summary>
        /// Sends a blank header, so every field parameter carries its default value and only
        /// SP_STATUS and the user id change between these lookup calls.
        /// </summary>
        public async Task<ApiResponse> GetAllState()
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                var returnBatchHeader = new ReturnBatchHeader();
                var state = await SqlQueryToListAsync<StoreWiseStateCityData>("USP_ReturnBatchHeader_Operation", GetReturnBatchPara("AllState", returnBatchHeader), false, CommandType.StoredProcedure);
                IEnumerable<StoreWiseStateCityData> stateList = state;
                response.Status = true;
                response.Data = stateList;
                response.message = "Success";
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Same pattern as the state lookup, with the AllCity operation and the same row shape.
        /// </summary>
        public async Task<ApiResponse> GetAllCity()
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                var returnBatchHeader = new ReturnBatchHeader();
                var city = await SqlQueryToListAsync<StoreWiseStateCityData>("USP_ReturnBatchHeader_Operation", GetReturnBatchPara("AllCity", returnBatchHeader), false, CommandType.StoredProcedure);
                IEnumerable<StoreWiseStateCityData> cityList = city;
                response.Status = true;
                response.Data = cityList;
                response.message = "Success";
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Turns the numeric Type into the enum, adds the search text, and returns the matching
        /// store rows.
        /// </summary>
        public async Task<ApiResponse> GetAllStore(int Type, string SearchData)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {

                var returnBatchHeader = new ReturnBatchHeader();
                returnBatchHeader.SearchData = SearchData;
                // Enum.Parse on a numeric string accepts values the enum does not define. For
                // example, 7 becomes (ReturnBatchType)7 without an error, while a negative number
                // still parses as that number.
                returnBatchHeader.Type = (ReturnBatchType)Enum.Parse(typeof(ReturnBatchType), Type.ToString());
                var store = await SqlQueryToListAsync<StoreCodeWiseAllData>("USP_ReturnBatchHeader_Operation", GetReturnBatchPara("AllStore", returnBatchHeader), false, CommandType.StoredProcedure);
                IEnumerable<StoreCodeWiseAllData> storeList = store;
                response.Status = true;
                response.Data = storeList;
                response.message = "Success";
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Store categories come back in the same StoreWiseStateCityData shape used for states and
        /// cities.
        /// </summary>
        public async Task<ApiResponse> GetAllStoreCategory()
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                var returnBatchHeader = new ReturnBatchHeader();
                var category = await SqlQueryToListAsync<StoreWiseStateCityData>("USP_ReturnBatchHeader_Operation", GetReturnBatchPara("AllStoreCategory", returnBatchHeader), false, CommandType.StoredProcedure);
                IEnumerable<StoreWiseStateCityData> CategoryList = category;
                response.Status = true;
                response.Data = CategoryList;
                response.message = "Success";
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Reads only the first result set as untyped rows into ItemList. The rest of the
        /// ReturnBatchData is left at its defaults.
        /// </summary>
        public async Task<ApiResponse> GetProductData(ReturnBatchHeader returnBatchHeader)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                var reader = await QueryMultiple("USP_ReturnBatchHeader_Operation", GetReturnBatchPara("GetProductData", returnBatchHeader), CommandType.StoredProcedure);
                var returnBatchData = new ReturnBatchData();
                var itemList = reader.Read<object>().ToList();
                returnBatchData.ItemList = itemList;
                response.Status = true;
                response.Data = returnBatchData;
                response.message = "Success";
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Mirrors GetProductData, but places the first result set in BatchList instead of
        /// ItemList.
        /// </summary>
        public async Task<ApiResponse> GetBatchData(ReturnBatchHeader returnBatchHeader)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                var reader = await QueryMultiple("USP_ReturnBatchHeader_Operation", GetReturnBatchPara("GetBatchData", returnBatchHeader), CommandType.StoredProcedure);
                var returnBatchData = new ReturnBatchData();
                var batchList = reader.Read<object>().ToList();
                returnBatchData.BatchList = batchList;
                response.Status = true;
                response.Data = returnBatchData;
                response.message = "Success";
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Reads the procedure's result sets in a fixed order: header, stores, the optional mapping
        /// set, items, then batches. Each Read consumes the next set, so this order must match the
        /// procedure's output.
        /// </summary>
        public async Task<ApiResponse> GetReturnBatchDetail(int id)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                var reader = await QueryMultiple("USP_ReturnBatchHeader_Operation", GetReturnBatchPara("GetDetail", new ReturnBatchHeader { Id = id }), CommandType.StoredProcedure);
                var returnBatchHeaderDetail = new ReturnBatchHeaderDetail();
                var headerDetail = reader.Read<ReturnBatchHeader>().FirstOrDefault();
                // With no header row, the method returns the error-default response without
                // reading the remaining sets.
                if (headerDetail == null)
                    return response;
                var storeDetail = reader.Read<StoreCodeWiseAllData>().ToList();
                List<object> headerMappingDetail = new List<object>();
                // The mapping set exists only for non-Store types. For a Store batch, the third
                // Read is the item list, so skipping this Read keeps items and batches aligned.
                if (headerDetail.Type != ReturnBatchType.Store)
                {
                    headerMappingDetail = reader.Read<object>().ToList();
                }
                var itemList = reader.Read<object>().ToList();
                var batchList = reader.Read<object>().ToList();
                returnBatchHeaderDetail.ReturnHeader = headerDetail;
                returnBatchHeaderDetail.StoreDetails = storeDetail;
                // For Store batches, ReturnHeaderMapping is left unset rather than given an empty
                // list.
                if (headerDetail.Type != ReturnBatchType.Store)
                {
                    returnBatchHeaderDetail.ReturnHeaderMapping = headerMappingDetail;
                }
                returnBatchHeaderDetail.ItemList = itemList;
                returnBatchHeaderDetail.BatchList = batchList;
                response.Status = true;
                response.Data = returnBatchHeaderDetail;
                response.message = "Success";
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Calls a separate filter procedure with only ordering and paging values. No user id or
        /// GetReturnBatchPara fields are sent here.
        /// </summary>
        public async Task<ApiResponse> GetReturnBatchList(Commonfilter commonFilter)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@OrderBy", commonFilter.OrderBy);
                param.Add("@PageNumber", commonFilter.PageNumber);
                param.Add("@PageSize", commonFilter.PageSize);
                var batchList = await SqlQueryToListAsync<object>("Filter_ReturnBatchHeader", param, false, CommandType.StoredProcedure);
                response.Status = true;
                response.Data = batchList;
                response.message = "Success";
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Sends the header's approval fields through the shared parameter builder. Unlike the save
        /// path, no transaction is set around this single call.
        /// </summary>
        public async Task<ApiResponse> ApproveBatchReturn(ReturnBatchHeader returnBatchHeader)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                long id = await ExecuteScalarQueryAsync<long>("USP_ReturnBatchHeader_Operation", GetReturnBatchPara("ApproveBatch", returnBatchHeader), null, CommandType.StoredProcedure);
                // Only a positive returned id counts as approved. Any other value returns the
                // error defaults without throwing.
                if (id > 0)
                {
                    response.Status = true;
                    response.Data = id;
                    response.message = "Return batch approved successfully.";

                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Returns whatever rows the check produces, with Status true even when the list is empty.
        /// Callers must inspect Data to decide whether a matching batch exists.
        /// </summary>
        public async Task<ApiResponse> CheckIsReturnbatchExist(ReturnBatchHeader returnBatchHeader)
        {
            ApiResponse response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                var ChkStorelist = await SqlQueryToListAsync<object>("USP_ReturnBatchHeader_Operation", GetReturnBatchPara("CheckIsReturnbatchExist", returnBatchHeader), false, CommandType.StoredProcedure);
                response.Status = true;
                response.Data = ChkStorelist;
                response.message = "Success";
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return response;
        }


        /// <summary>
        /// Builds the common parameter set for USP_ReturnBatchHeader_Operation. Every field is
        /// always sent, so callers that only set Id or SearchData pass defaults for the rest.
        /// </summary>
        private DynamicParameters GetReturnBatchPara(string SP_STATUS, ReturnBatchHeader returnBatchHeader)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Id", returnBatchHeader.Id);
            param.Add("@FromDate", returnBatchHeader.FromDate);
            param.Add("@ToDate", returnBatchHeader.ToDate);
            // Type is passed as the enum value, which Dapper sends as its underlying numeric
            // value.
            param.Add("@Type", returnBatchHeader.Type);
            param.Add("@SearchData", returnBatchHeader.SearchData);
            param.Add("@IsApprove", returnBatchHeader.IsApprove);
            param.Add("@ApprovedBy", returnBatchHeader.ApprovedBy);
            param.Add("@SearchBatchNo", returnBatchHeader.SearchBatchNo);
            // SearchItemCode is sent under the @SearchItemName parameter name. A rename on either
            // side has to keep this pairing.
            param.Add("@SearchItemName", returnBatchHeader.SearchItemCode);
            // The user id comes from the unit of work's session, not from the model, so the value
            // in the request body cannot override it.
            param.Add("@UserId", UOW.session.UserId);
            return param;
        }
    }
}
