/*
 * Declares the asynchronous contract for coupon code operations, in which every method returns an
 * ApiResponse. Callers depend on this interface rather than on an implementation, so a change to
 * any signature here must also be made in each implementing class.
 */
using VELBEZA.CPOS.DAL.Models;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL.ViewModel;
using VELBEZA.CPOS.DAL.Common;
using System;

namespace VELBEZA.CPOS.BAL.CouponCode
{
   public interface  ICouponCodeMasterRepository
    {
        Task<ApiResponse> GetTotalUseOfCouponFromCpos(clsCouponCodeModel obj);
        Task<ApiResponse> GetCouponDetailsByID(Int64 id);
        Task<ApiResponse> saveCouponDetail(CouponSlabModel couponSlabModel, int UserId);
        Task<ApiResponse> GetCatagoryList();
        Task<ApiResponse> GetCommonDropdown();
        Task<ApiResponse> GetStoreCatagoryList(string state);
        Task<ApiResponse> GetStoreCodeList(string state, string Catagory);
        /// <summary>
        /// Takes the whole slab model rather than just a prefix string, so an implementation can
        /// use any field of the model when it checks.
        /// </summary>
        Task<ApiResponse> CheckDuplicatePrefix(CouponSlabModel obj);

    }
}
