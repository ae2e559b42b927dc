/*
 * Shapes point-of-sale sales data for transfer. PosSalesData pairs a set of sales headers with a
 * set of line details, PosSalesDataGst carries a single inputdata string, and PageModel holds
 * optional paging values. Headers use typed nullable fields, while every detail value, numbers and
 * dates included, is a string. None of the types holds logic.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace VELBEZA.CPOS.BAL.ViewModel
{
    /// <summary>
    /// Both values are nullable, so an absent page number or size stays null instead of becoming 0.
    /// </summary>
    public class PageModel
    {
        public int? PageNo { get; set; }
        public int? PageSize { get; set; }
    }

    /// <summary>
    /// Every field is a string, so quantities, rates, amounts and dates arrive as text and must be
    /// parsed before arithmetic or comparison.
    /// </summary>
    public class PosSalesDetailsModel
    {
        public string Sid_Key { get; set; }
        /// <summary>
        /// Sid_Sih_Key and Sid_Sih_Id share the Sih_ prefix of the header fields, but the type
        /// holds no reference to a PosSalesHeaderModel.
        /// </summary>
        public string Sid_Sih_Key { get; set; }
        public string Sid_SrNo { get; set; }
        public string Sid_Mm_Id { get; set; }
        public string Sid_MRP { get; set; }
        public string Sid_BatchNo { get; set; }
        public string Sid_ExpDate { get; set; }
        public string Sid_SalesQty { get; set; }
        public string Sid_SalesUomId { get; set; }
        public string Sid_SalesRate { get; set; }
        public string Sid_SubTotal { get; set; }
        public string Sid_Total { get; set; }
        public string Sid_MnfDate { get; set; }
        public string Sid_Disc { get; set; }
        public string Sid_DiscAmount { get; set; }
        public string Sid_PurchaseQty { get; set; }
        public string Sid_PurchaseUomId { get; set; }
        public string Sid_PurchaseRate { get; set; }
        public string Sid_LmId { get; set; }
        public string Id { get; set; }
        public string Sid_Sih_Id { get; set; }
        public string Mm_Code { get; set; }


    }

    public class PosSalesData
    {

        /// <summary>
        /// Headers and details are two flat sequences rather than details nested under each header.
        /// </summary>
        public IEnumerable<PosSalesHeaderModel> PosSalesHeaders { get; set; }
        public IEnumerable<PosSalesDetailsModel> PosSalesDetails { get; set; }
    }

    public class PosSalesDataGst
    {
        public string inputdata { get; set; }
    }

    /// <summary>
    /// Nearly every value is Nullable, so a field missing from the input stays null and can be told
    /// apart from an actual 0, false or date.
    /// </summary>
    public class PosSalesHeaderModel
    {
        public Nullable<long> Sih_Key { get; set; }
        public Nullable<decimal> Sih_No { get; set; }
        public string Sih_Store_Code { get; set; }
        public Nullable<System.DateTime> Sih_Date { get; set; }
        public Nullable<int> Sih_Invtype { get; set; }
        public string Sih_Account { get; set; }

        public Nullable<long> Sih_Pm_Id { get; set; }
        public Nullable<long> Sih_Dm_Id { get; set; }

        public Nullable<int> Sih_GstType { get; set; }

        /// <summary>
        /// Id is the one non-nullable numeric field and is 0 when not set.
        /// </summary>
        public long Id { get; set; }
        public Nullable<int> Sih_RateType { get; set; }      
        public Nullable<decimal> Sih_SubTotal { get; set; }
        public Nullable<decimal> Sih_Total { get; set; }
        public Nullable<int> Sih_CreatedBy { get; set; }
        public Nullable<System.DateTime> Sih_CreatedDate { get; set; }
        public Nullable<int> Sih_UpdatedBy { get; set; }
        public Nullable<System.DateTime> Sih_UpdatedOn { get; set; }
        public Nullable<long> Sih_YearId { get; set; }
        public Nullable<decimal> Sih_Disc { get; set; }
        public Nullable<decimal> Sih_DiscAmount { get; set; }
        public string Sih_Status { get; set; }
        public Nullable<int> Sih_BranchId { get; set; }
        public Nullable<decimal> Sih_CardPay { get; set; }
        public Nullable<decimal> Sih_CashPay { get; set; }
        public Nullable<decimal> Sih_TotalPay { get; set; }
        public Nullable<bool> Sih_IsCreditBill { get; set; }
        public Nullable<int> Sih_AccId { get; set; }
        public Nullable<int> Sih_BookId { get; set; }
        public Nullable<System.DateTime> Sih_DueDate { get; set; }
        public Nullable<bool> Sih_IsOriginal { get; set; }
        public string Sih_CardRemarks { get; set; }
        public string Sih_Remark { get; set; }
        public string Sih_Cust_Code { get; set; }
        public string Sih_Sales_Order_No { get; set; }
        public string Sih_Po_No { get; set; }
        public Nullable<System.DateTime> Sih_LastUpdated { get; set; }
        /// <summary>
        /// The SGST, CGST and IGST amounts and Sih_Total_Tax are separate values; nothing here
        /// derives one from the others.
        /// </summary>
        public Nullable<decimal> Sih_Sgst_Amt { get; set; }
        public Nullable<decimal> Sih_Cgst_Amt { get; set; }
        public Nullable<decimal> Sih_Igst_Amt { get; set; }
        public Nullable<decimal> Sih_Total_Tax { get; set; }
        public string Sih_Docket_No { get; set; }
        public string Sih_Transporter_Name { get; set; }
        public string Sih_Lr_No { get; set; }
        public Nullable<System.DateTime> Sih_Lr_Date { get; set; }
        public Nullable<long> Sih_Ref_key { get; set; }
        public string Sih_Doc_No { get; set; }

       
    }



}
