/*
 * Header of a purchase return: store, number, date, reference, linked Prh_PihKey, remarks, branch,
 * year, created and updated audit fields, total amount and vendor.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PurchaseReturnHeaderModel
    {
        /// <summary>
        /// Prh_Id is non-nullable, so an unset header reports 0 here rather than null.
        /// </summary>
        public Int64 Prh_Id { get; set; }
        public string Prh_StoreCode { get; set; }
        public decimal? Prh_No { get; set; }
        public DateTime? Prh_Date { get; set; }
        public string Prh_RefNo { get; set; }
        public DateTime? Prh_RefDate { get; set; }
        public Int64? Prh_PihKey { get; set; }
        public string Prh_Remarks { get; set; }
        public int? Prh_BranchId { get; set; }
        public int? Prh_YearId { get; set; }
        public int? Prh_CreatedBy { get; set; }
        public DateTime? Prh_CreatedDate { get; set; }
        public int? Prh_UpdatedBy { get; set; }
        public DateTime? Prh_UpdatedDate { get; set; }
        public decimal? Prh_TotalAmount { get; set; }
        public int? Prh_VendorId { get; set; }
        /// <summary>
        /// TotalCount is a non-nullable int that reads 0 when unset; it sits on each header
        /// instance, not on PurchaseReturnModel.
        /// </summary>
        public int TotalCount { get; set; }
    }
}
