/*
 * Handles coupon slab and coupon code data by calling stored procedures through Dapper helpers
 * inherited from CPOSDapperCommon, and wraps each result in the inherited response object. Most
 * calls send one procedure a selector in @SP_Status. Reads go to USP_CouponCode_Operation,
 * CURD_CouponSlabMaster or GetCommonDropdown. saveCouponDetail writes a slab header and then its
 * code and product rows inside one transaction, which is driven by setting SetTransaction. The
 * parameter-builder helpers near the end supply its parameter sets. Every method fills the same
 * shared response member, so any field a method does not set keeps the value from an earlier call
 * on this instance.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.BAL.Common;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Ethics.HelperModules.Logging;
using Ethics.HelperModules.DataContext;
using System.Data.SqlClient;

namespace VELBEZA.CPOS.BAL.CouponCode
{
    public class CouponCodeMasterRepository : CPOSDapperCommon, ICouponCodeMasterRepository
    {
        private string SpName = "USP_CouponCode_Operation";

        #region Get Total Use of Coupon
        /// <summary>
        /// Sends store, mobile number, code and the sequential flag, and returns only the first row
        /// (or the helper's default) as Data. There is no try/catch, so database errors reach the
        /// caller. It sets no message, so the message from an earlier call on this instance is left
        /// in place.
        /// </summary>
        public async Task<ApiResponse> GetTotalUseOfCouponFromCpos(clsCouponCodeModel obj)
        {
            var param = new DynamicParameters();
            param.Add("@SP_Status", "GetTotalUseOfCoupon");
            param.Add("@StoreCode", obj.StoreCode);
            param.Add("@MobileNo", obj.MobileNo);
            param.Add("@CouponCode", obj.CouponCode);
            param.Add("@isSequential", obj.isSequential);

            response.Data = await FirstOrDefaultQueryAsync<object>(SpName, param);
            response.Status = true;
            return response;
        }
        #endregion
        #region Check Duplicate Coupon Code Prefix
        /// <summary>
        /// Looks up existing codes for the header's prefix and treats any returned row as a
        /// duplicate, which sets Status to false.
        /// </summary>
        public async Task<ApiResponse> CheckDuplicatePrefix(CouponSlabModel obj)
        {
            try
            {
                var param = new DynamicParameters();

                param.Add("@SP_Status", "CheckDuplicateCouponCode");
                param.Add("@Prefix", obj.CouponSlabHeader.Prefix);

                var duplicateCoupons = await SqlQueryToListAsync<dynamic>(SpName, param);

                if (duplicateCoupons != null && duplicateCoupons.Any())
                {
                    response.Status = false;
                    // Each row is dynamic, so this cast needs the procedure to return a CouponCode
                    // column that holds a string. A missing column or a different type throws at
                    // runtime and ends in the catch block.
                    var couponCodes = duplicateCoupons.Select(c => (string)c.CouponCode).ToList();
                    // Only a value of exactly true takes the generic prefix message. Any other
                    // value lists the clashing codes, for example "The following coupon codes have
                    // already been used: AB01, AB02".
                    if (obj.CouponSlabHeader.IsAutoUpload == true)
                    {
                        response.message = "The following coupon code prefix is already used. Try another one.";

                    }
                    else
                    {
                        response.message = $"The following coupon codes have already been used: {string.Join(", ", couponCodes)}";

                    }
                }
                else
                {
                    response.Status = true;
                    response.message = "This coupon codes is valid and not a duplicate.";
                }
            }
            catch (Exception e)
            {
                SetTransaction = Transaction.RollBack;
                Logger.Log(e);
                response.Status = false;
                response.message = "Something went wrong";
            }
            return response;
        }
        #endregion
        #region Get coupon Code Details By ID
        /// <summary>
        /// Returns a slab with all its related lists in a single round trip. Nothing catches
        /// exceptions, so a database error reaches the caller.
        /// </summary>
        public async Task<ApiResponse> GetCouponDetailsByID(Int64 id)
        {
            var param = new DynamicParameters();
            param.Add("@SP_Status", "GetCouponDetailsByID");
            param.Add("@CouponSlabId", id);
            // The Read calls below consume the result sets in order: header, code details,
            // products, states, categories, then stores. If the procedure's output order changes,
            // data lands under the wrong names.
            var reader = await QueryMultiple("CURD_CouponSlabMaster", param);
            var Header = reader.Read<dynamic>().FirstOrDefault();
            var Details = reader.Read<dynamic>().ToList();
            var ProductMapping = reader.Read<dynamic>().ToList();
            var StateMapping = reader.Read<dynamic>().ToList();
            var CtagoryMapping = reader.Read<dynamic>().ToList();
            var StoreMapping = reader.Read<dynamic>().ToList();

            // Success depends only on the header row. When no slab matches the id, the five lists
            // have still been read but are thrown away, and the call fails with a generic message.
            if (Header != null)
            {
                response.Status = true;
                response.Data = new
                {
                    Header,
                    Details,
                    ProductMapping,
                    StateMapping,
                    CtagoryMapping,
                    StoreMapping
                };
                response.message = "Coupon Code Details";
            }
            else
            {
                response.Status = false;
                response.message = "Something went wrong";
            }


            return response;
        }
        #endregion
        #region Get Catagory List 
        /// <summary>
        /// Returns every row of the category branch as Data. No parameters go in apart from the
        /// selector.
        /// </summary>
        public async Task<ApiResponse> GetCatagoryList()
        {
            var param = new DynamicParameters();
            param.Add("@SP_Status", "GetCategoryList");

            response.Data = await SqlQueryToListAsync<dynamic>(SpName, param);
            response.Status = true;
            return response;
        }
        #endregion
        #region Get Common Dropdown
        /// <summary>
        /// Fills three dropdowns from one call. The three result sets must come back in the order
        /// states, medicines, medicine categories. On success no message is set.
        /// </summary>
        public async Task<ApiResponse> GetCommonDropdown()
        {
            var param = new DynamicParameters();
            param.Add("@SP_Status", "GetDropdownList");
            var reader = await QueryMultiple("GetCommonDropdown", param);
            var stateMaster = reader.Read<dynamic>().ToList();
            var medicinemaster = reader.Read<dynamic>().ToList();
            var medicinectagorymaster = reader.Read<dynamic>().ToList();
            if (stateMaster != null && medicinemaster != null && medicinectagorymaster != null)
            {
                response.Status = true;
                response.Data = new
                {
                    stateMaster,
                    medicinemaster,
                    medicinectagorymaster
                };
            }
            else
            {
                response.Status = false;
                response.message = "Something went wrong";
            }

            return response;
        }
        #endregion
        #region Get Catagory List By State
        /// <summary>
        /// Uses the GetCommonDropdown procedure rather than SpName, filtered by the state given.
        /// </summary>
        public async Task<ApiResponse> GetStoreCatagoryList(string state)
        {
            var param = new DynamicParameters();
            param.Add("@SP_Status", "GetStoreCatagoryList");
            param.Add("@State", state);

            response.Data = await SqlQueryToListAsync<dynamic>("GetCommonDropdown", param);
            response.Status = true;
            return response;
        }
        #endregion
        #region Get Store List
        /// <summary>
        /// Narrows stores by both state and category through the GetCommonDropdown procedure.
        /// Either value is passed on unchanged, even when it is null.
        /// </summary>
        public async Task<ApiResponse> GetStoreCodeList(string state, string Catagory)
        {
            var param = new DynamicParameters();
            param.Add("@SP_Status", "GetStoreCodeList");
            param.Add("@State", state);
            param.Add("@Catagory", Catagory);

            response.Data = await SqlQueryToListAsync<dynamic>("GetCommonDropdown", param);
            response.Status = true;
            return response;
        }
        #endregion
        #region Save & Update Coupon Information
        /// <summary>
        /// Creates or updates a slab, depending on whether the header's CouponSlabId is greater
        /// than zero. Data returns the slab id and Status reports whether the transaction
        /// committed.
        /// </summary>
        public async Task<ApiResponse> saveCouponDetail(CouponSlabModel couponSlabModel, int UserId)
        {
            try
            {
                #region Get Previous Data
                // Reads the current header before the transaction starts so that an update can log
                // old and new values. For a new slab this lookup uses an id of zero or less.
                var Oldparam = new DynamicParameters();
                Oldparam.Add("@Sp_Status", "GetPreviousData");
                Oldparam.Add("@CouponSlabId", couponSlabModel.CouponSlabHeader.CouponSlabId);
                var oldData = await FirstOrDefaultQueryAsync<CouponSlabHeader>("CURD_CouponSlabMaster", Oldparam);

                #endregion
                // Everything after this point runs inside the transaction. Every path below ends
                // in Commit or RollBack, and so does the catch block.
                SetTransaction = Transaction.Begin;
                #region Update Statement
                if (couponSlabModel.CouponSlabHeader.CouponSlabId > 0)
                {
                    // The update path changes only the header row. Code details and product
                    // mappings in the model are not written here.
                    int CouponSlabId = await ExecuteScalarQueryAsync<int>(
                                  "CURD_CouponSlabMaster",
                                  getCouponSqlParam("Update", couponSlabModel, UserId));

                    if (CouponSlabId > 0)
                    {
                        SetTransaction = Transaction.Commit;
                        response.Data = CouponSlabId;
                        response.message = "Coupon Update Successfully.";
                        response.Status = true;
                        // The change log is written after the commit, so a failure while logging
                        // does not undo the update. Any exception from it lands in the catch
                        // block, which resets Status and message.
                        using (CommonRepositories common = new CommonRepositories(UserId))
                            await common.SaveChangeLog(oldData, couponSlabModel.CouponSlabHeader, (long)couponSlabModel.CouponSlabHeader.CouponSlabId, "couponSlab");
                    }
                    else
                    {
                        SetTransaction = Transaction.RollBack;
                        response.Status = false;
                        response.message = "Something went wrong";
                    }


                }
                #endregion
                #region Store Statement
                else
                {
                    // Insert returns the new slab id. Zero or less means the header was not
                    // stored, and the whole operation is rolled back.
                    int CouponSlabId = await ExecuteScalarQueryAsync<int>(
                                      "CURD_CouponSlabMaster",
                                      getCouponSqlParam("Insert", couponSlabModel, UserId));
                    if (CouponSlabId > 0)
                    {
                        // Both flags start true and become false on any failure. An empty list
                        // also counts as failure, so a new slab needs at least one code detail and
                        // one product mapping.
                        bool isInsertDetails = true;
                        bool isInsertProduct = true;
                        #region Insert Details
                        if (couponSlabModel.CouponCodeDetails.Count > 0)
                        {
                            foreach (var item in couponSlabModel.CouponCodeDetails)
                            {
                                // Each detail row is stamped with the new slab id before insert.
                                // The loop keeps going after a failed row, so the flag only
                                // records that some row failed.
                                item.CouponSlabId = CouponSlabId;
                                int couponcodeID = await ExecuteScalarQueryAsync<int>(
                                    "CRUD_CouponCodeDetails",
                                    getCouponCodeDetailSqlParam("InsertDetails", item));

                                // Worked example: with three details where the second insert
                                // returns 0, isInsertDetails ends false. The transaction then
                                // rolls back and none of the rows stay.
                                if (couponcodeID <= 0)
                                {
                                    isInsertDetails = false;
                                }
                            }
                        }
                        else
                        {
                            isInsertDetails = false;
                        }
                        #endregion
                        #region Insert Product
                        if (couponSlabModel.ProductsList.Count > 0)
                        {
                            foreach (var product in couponSlabModel.ProductsList)
                            {
                                // Product mappings take the new slab id in the same way. A
                                // non-positive id returned for any product marks the product step
                                // as failed.
                                product.CouponSlabId = CouponSlabId;
                                int productID = await ExecuteScalarQueryAsync<int>(
                                    "CRUD_CouponSlabProductMapping",
                                    getCouponSlabProductSqlParam(product));

                                if (productID <= 0)
                                {
                                    isInsertProduct = false;
                                }
                            }
                        }
                        else
                        {
                            isInsertProduct = false;
                        }
                        #endregion

                        // Commit only when the header, every detail and every product insert
                        // succeeded. Any single failure rolls back the whole slab.
                        if (isInsertDetails && isInsertProduct)
                        {
                            SetTransaction = Transaction.Commit;
                            response.Data = CouponSlabId;
                            response.message = "Coupon Created Successfully.";
                            response.Status = true;

                        }
                        else
                        {
                            SetTransaction = Transaction.RollBack;
                            response.Status = false;
                            response.message = "Something went wrong";
                        }

                    }
                    else
                    {
                        SetTransaction = Transaction.RollBack;
                        response.Status = false;
                        response.message = "Something went wrong";

                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                SetTransaction = Transaction.RollBack;
                Logger.Log(e);
                response.Status = false;
                response.message = "Something went wrong";
            }
            return response;
        }
        #endregion
        #region Build Store Procedure Parameters
        private DynamicParameters getCouponSqlParam(string SP_STATUS, CouponSlabModel item, int UserId)
        {
            var param = new DynamicParameters();
            param.Add("@Sp_Status", SP_STATUS);
            param.Add("@CouponSlabId", item.CouponSlabHeader.CouponSlabId);
            param.Add("@CouponSlabName", item.CouponSlabHeader.CouponSlabName);
            param.Add("@Fromdate", item.CouponSlabHeader.FromDate);
            param.Add("@Todate", item.CouponSlabHeader.ToDate);
            param.Add("@HasBeforeTax", item.CouponSlabHeader.HasBeforeTax);
            param.Add("@IsAutoUplaod", item.CouponSlabHeader.IsAutoUpload);
            param.Add("@HasPercentage", item.CouponSlabHeader.HasPercentage);
            param.Add("@DiscountAmount", item.CouponSlabHeader.DiscountAmount);
            param.Add("@MinBillAmount", item.CouponSlabHeader.MinBillAmount);
            param.Add("@MaxCustomerUsage", item.CouponSlabHeader.MaxCustomerUsage);
            param.Add("@IsStatus", item.CouponSlabHeader.IsStatus);
            param.Add("@IsAllowedProduct", item.CouponSlabHeader.IsAllowedProduct);
            param.Add("@PaymentMode", item.CouponSlabHeader.PaymentMode);
            param.Add("@HasSequential", item.CouponSlabHeader.HasSequential);
            param.Add("@Prefix", item.CouponSlabHeader.Prefix);
            param.Add("@Length", item.CouponSlabHeader.Length);
            param.Add("@CouponQty", item.CouponSlabHeader.CouponQty);
            param.Add("@State", item.CouponSlabHeader.State);
            param.Add("@StoreCode", item.CouponSlabHeader.StoreCode);
            param.Add("@StoreCategoryId", item.CouponSlabHeader.StoreCategoryId);
            param.Add("@UserId", UserId);
            return param;
        }
        private DynamicParameters getCouponCodeDetailSqlParam(string SP_STATUS, CouponCodeDetails item)
        {
            var param = new DynamicParameters();
            param.Add("@Sp_Status", SP_STATUS);
            param.Add("@CouponSlabId", item.CouponSlabId);
            param.Add("@Srno", item.Srno);
            param.Add("@CouponCode", item.CouponCodeValue);
            param.Add("@Qty", item.Qty);
            return param;
        }
        private DynamicParameters getCouponSlabStoreSqlParam(CouponSlabStoreMapping item)
        {
            var param = new DynamicParameters();
            param.Add("@CouponSlabId", item.CouponSlabId);
            param.Add("@StoreCode", item.StoreCode);
            param.Add("@StoreCategoryId", item.StoreCategoryId);
            param.Add("@State", item.State);
            return param;
        }
        private DynamicParameters getCouponSlabProductSqlParam(CouponSlabProductMapping item)
        {
            var param = new DynamicParameters();
            param.Add("@CouponSlabId", item.CouponSlabId);
            param.Add("@Mm_Id", item.MmId);
            param.Add("@Mcm_ID", item.McmId);
            return param;
        }
        #endregion
        #region Generate Dynamic Coupon Code 
        /// <summary>
        /// Asks the procedure for generated codes from a prefix, length and quantity. When the
        /// caller leaves them out, these default to an empty string and zero.
        /// </summary>
        public async Task<ApiResponse> GenerateDynamicCouponCode(string Prefix = "", int Length = 0, int CouponQty = 0)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@SP_Status", "GenerateDynamicCouponCode");
                param.Add("@Prefix", Prefix);
                param.Add("@Length", Length);
                param.Add("@CouponQty",CouponQty);

                response.Data = await SqlQueryToListAsync<object>(SpName, param);
                response.Status = true;
            }
            catch (ArgumentException e)
            {
                Logger.Log(e);
                response.Status = false;
                response.message = "Something went wrong";
            }
            return response;
        }
        #endregion


    }
}
