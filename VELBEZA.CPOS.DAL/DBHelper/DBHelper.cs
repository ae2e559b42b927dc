/*
 * Declares property-only data classes for purchase lines, stock, purchase returns, sales invoices,
 * stock-out records, stores, payments, units, message settings and menus. They hold values only,
 * with no methods, constructors or validation, so any rule about which fields must be set lives in
 * the code that fills them. Most fields are nullable value types or strings, so a new instance
 * reports null for them, while non-nullable keys and a few totals start at 0. Several classes
 * repeat one column set with different nullability or spelling, so copying between them needs
 * explicit conversion.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using VELBEZA.CPOS.DAL.Common;
using VELBEZA.CPOS.DAL.Extension;
using VELBEZA.CPOS.DAL.ViewModel;
using System.Data.SqlClient;

namespace VELBEZA.CPOS.DAL.DBHelper
{
    /// <summary>
    /// Only Id, Pi_Key, Pi_PoKey and Pi_SrNo are non-nullable, so those four read 0 on a new
    /// instance and every other field reads null. Pi_Key and Pi_PoKey are decimal, not long, so
    /// assigning them to a long needs an explicit cast, which drops any fraction.
    /// </summary>
    public class PoItemDetail
    {
        public long Id { get; set; }
        public decimal Pi_Key { get; set; }
        public decimal Pi_PoKey { get; set; }
        public long Pi_SrNo { get; set; }
        public decimal? Pi_InddKey { get; set; }
        public decimal? Pi_IndKey { get; set; }
        public long? Pi_IndSrNo { get; set; }
        public string Pi_IndNo { get; set; }
        public decimal? Pi_ItemId { get; set; }
        public string Pi_ItemName { get; set; }
        public int? Pi_Make { get; set; }
        /// <summary>
        /// Quantity, rate, discount and amount fields are decimal?, so arithmetic on them is
        /// lifted: 5 times 12.50 gives 62.50, but 5 times a null Pi_Rate gives null, and a sum over
        /// lines with one null amount is null unless each value is coalesced with ?? 0 first.
        /// </summary>
        public decimal? Pi_Qty { get; set; }
        public decimal? Pi_Rate { get; set; }
        public decimal? Pi_Disc { get; set; }
        public decimal? Pi_Disc_Val { get; set; }
        public decimal? Pi_Uom { get; set; }
        public decimal? Pi_Amt { get; set; }
        public decimal? Pi_Net_Amt { get; set; }
        public decimal? Pi_PiQty { get; set; }
        public string Pi_Remarks { get; set; }
        public decimal? Pi_ShortCloseQty { get; set; }
        public string Pi_Store_Code { get; set; }
        /// <summary>
        /// PI_PO_ID is a long? beside the decimal Pi_PoKey; they are separate auto-properties and
        /// nothing here keeps them in step.
        /// </summary>
        public long? PI_PO_ID { get; set; }
        public string Mm_Code { get; set; }
    }
    /// <summary>
    /// Stock row keyed by a long Pms_Id and further identified by item code, store code and batch
    /// number as strings. Quantity and the three prices are decimal?, and the three dates are
    /// DateTime?, so an entry with no expiry date reads null rather than a default date.
    /// </summary>
    public class PosMedicineStock
    {
        public long Pms_Id { get; set; }
        public string Category { get; set; }
        public string Pms_Item_code { get; set; }
        public string Pms_Store_Code { get; set; }
        public decimal? Pms_Qty { get; set; }
        public string Pms_Batch_No { get; set; }
        public DateTime? Pms_Exp_Date { get; set; }
        public DateTime? Pms_Mfg_Date { get; set; }
        public DateTime? Pms_Last_Updated { get; set; }
        public decimal? Pms_Pur_Rate { get; set; }
        public decimal? Pms_Sales_Rate { get; set; }
        public decimal? Pms_Mrp { get; set; }
    }


    /// <summary>
    /// Prd_PidKey and Prd_PidSrNo are int?, while Prd_PihKey and Prd_MmId are long?, so a long
    /// above int.MaxValue (2,147,483,647) cannot be stored in the int? fields without an explicit
    /// cast, which throws OverflowException in a checked context.
    /// </summary>
    public class PurchaseReturnDetail
    {
        public long Prd_Id { get; set; }
        public long? Prd_PrhId { get; set; }
        public int? Prd_SrNo { get; set; }
        public long? Prd_MmId { get; set; }
        public string Prd_BatchNo { get; set; }
        public int? Prd_UomId { get; set; }
        public decimal? Prd_Qty { get; set; }
        public decimal? Prd_Rate { get; set; }
        /// <summary>
        /// Prd_Amount is a stored auto-property, not computed from Prd_Qty and Prd_Rate, so
        /// changing quantity or rate leaves it at whatever was last assigned.
        /// </summary>
        public decimal? Prd_Amount { get; set; }
        public string Prd_Remarks { get; set; }
        public int? Prd_PidKey { get; set; }
        public int? Prd_LmId { get; set; }
        public decimal? Prd_FreeQty { get; set; }
        public int? Prd_PidSrNo { get; set; }
        public long? Prd_PihKey { get; set; }

        /// <summary>
        /// prh_Id is a non-nullable long and differs from PurchaseReturnHeader.Prh_Id only in
        /// letter case; C# treats them as different names. Unset, it reads 0, whereas Prd_PrhId
        /// reads null.
        /// </summary>
        public long prh_Id { get; set; }
    }

    /// <summary>
    /// Only Prh_Id is non-nullable; the audit pairs Prh_CreatedBy/Prh_CreatedDate and
    /// Prh_UpdatedBy/Prh_UpdatedDate stay null until a caller sets them. Prh_TotalAmount is stored,
    /// not summed here from detail Prd_Amount values.
    /// </summary>
    public class PurchaseReturnHeader
    {
        public long Prh_Id { get; set; }
        public string Prh_StoreCode { get; set; }
        public decimal? Prh_No { get; set; }
        public DateTime? Prh_Date { get; set; }
        public string Prh_RefNo { get; set; }
        public DateTime? Prh_RefDate { get; set; }
        public long? Prh_PihKey { get; set; }
        public string Prh_Remarks { get; set; }
        public int? Prh_BranchId { get; set; }
        public int? Prh_YearId { get; set; }
        public int? Prh_CreatedBy { get; set; }
        public DateTime? Prh_CreatedDate { get; set; }
        public int? Prh_UpdatedBy { get; set; }
        public DateTime? Prh_UpdatedDate { get; set; }
        public decimal? Prh_TotalAmount { get; set; }
        public int? Prh_VendorId { get; set; }
    }

    /// <summary>
    /// QRY_IS_ACTIVE is bool?, so a test such as QRY_IS_ACTIVE == true treats null like false,
    /// while reading QRY_IS_ACTIVE.Value throws InvalidOperationException when it is null.
    /// </summary>
    public class QUICK_QURY_UPDATE
    {
        public long QRY_ID { get; set; }
        public DateTime? QRY_DATE { get; set; }
        public string QRY_FILE_PATH { get; set; }        
        public bool? QRY_IS_ACTIVE { get; set; }
        public string QRY_PURPOSE { get; set; }
        public string QRY_FILE_NAME { get; set; }
    }


    /// <summary>
    /// Sih_Key is a non-nullable long, the same type as SalesInvoiceItemDetail.Sid_Sih_Key.
    /// Sih_Total_Tax is stored on its own and is not recomputed when the three tax amounts change.
    /// With Sih_Sgst_Amt 9.00, Sih_Cgst_Amt 9.00 and Sih_Igst_Amt null, adding them with ?? 0 gives
    /// 18.00, while plain + gives null.
    /// </summary>
    public class SalesInvoiceHeader
    {
        public long Sih_Key { get; set; }
        public string Sih_Store_Code { get; set; }
        public decimal? Sih_No { get; set; }
        public DateTime? Sih_Date { get; set; }
        public string Sih_Sales_Order_No { get; set; }
        public string Sih_Po_No { get; set; }
        public decimal? Sih_SubTotal { get; set; }
        public decimal? Sih_Total { get; set; }
        public DateTime? Sih_LastUpdated { get; set; }
        public decimal? Sih_Disc_Per { get; set; }
        public decimal? Sih_DiscAmount { get; set; }
        public DateTime? Sih_DueDate { get; set; }
        public decimal? Sih_Sgst_Amt { get; set; }
        public decimal? Sih_Cgst_Amt { get; set; }
        public decimal? Sih_Igst_Amt { get; set; }
        public decimal? Sih_Total_Tax { get; set; }
        public string Sih_Docket_No { get; set; }
        public string Sih_Transporter_Name { get; set; }
        public string Sih_Lr_No { get; set; }
        public DateTime? Sih_Lr_Date { get; set; }
        public long? Sih_Ref_key { get; set; }
        public string Sih_Doc_No { get; set; }
        /// <summary>
        /// Sih_EWAY_NO, Sih_No_Of_Box, Sih_Tot_Weight and Sih_Booking_ID have no counterpart in
        /// SalesInvoiceHeader_POS or vwSalesInvoiceHeader, so a property-by-property copy into
        /// those classes has nowhere to put them.
        /// </summary>
        public string Sih_EWAY_NO { get; set; }
        public long? Sih_No_Of_Box { get; set; }
        public decimal? Sih_Tot_Weight { get; set; }
        public decimal? Sih_Booking_ID { get; set; }

    }

    /// <summary>
    /// Holds a non-nullable long Id next to a nullable Sih_Key, so a new instance has Id 0 and
    /// Sih_Key null. Some names differ from SalesInvoiceHeader, for example Sih_Disc against
    /// Sih_Disc_Per, and Sih_UpdatedOn here next to Sih_LastUpdated, so name-based copying skips
    /// those pairs. Sih_YearId is long? here, whereas Prh_YearId and cStoh_YearId are int?.
    /// </summary>
    public class SalesInvoiceHeader_POS
    {

        public long? Sih_Key { get; set; }
        public decimal? Sih_No { get; set; }
        public string Sih_Store_Code { get; set; }
        public DateTime? Sih_Date { get; set; }
        public int? Sih_Invtype { get; set; }
        public string Sih_Account { get; set; }
        public long? Sih_Pm_Id { get; set; }
        public long? Sih_Dm_Id { get; set; }
        public int? Sih_GstType { get; set; }
        public long Id { get; set; }
        public int? Sih_RateType { get; set; }
        public decimal? Sih_SubTotal { get; set; }
        public decimal? Sih_Total { get; set; }
        public int? Sih_CreatedBy { get; set; }
        public DateTime? Sih_CreatedDate { get; set; }
        public int? Sih_UpdatedBy { get; set; }
        public DateTime? Sih_UpdatedOn { get; set; }
        public long? Sih_YearId { get; set; }
        public decimal? Sih_Disc { get; set; }
        public decimal? Sih_DiscAmount { get; set; }
        public string Sih_Status { get; set; }
        public int? Sih_BranchId { get; set; }
        /// <summary>
        /// Sih_CardPay, Sih_CashPay and Sih_TotalPay are independent decimal? values. Nothing here
        /// makes the total equal card plus cash: with card 300.00 and cash 200.00, Sih_TotalPay
        /// keeps whatever was assigned rather than becoming 500.00.
        /// </summary>
        public decimal? Sih_CardPay { get; set; }
        public decimal? Sih_CashPay { get; set; }
        public decimal? Sih_TotalPay { get; set; }
        /// <summary>
        /// Sih_IsCreditBill and Sih_IsOriginal are three-state bool? values: null, false or true.
        /// Using one directly as an if condition does not compile; it needs == true or ?? false.
        /// Applying ! to a null value yields null, not true.
        /// </summary>
        public bool? Sih_IsCreditBill { get; set; }
        public int? Sih_AccId { get; set; }
        public int? Sih_BookId { get; set; }
        public DateTime? Sih_DueDate { get; set; }
        public bool? Sih_IsOriginal { get; set; }
        public string Sih_CardRemarks { get; set; }
        public string Sih_Remark { get; set; }
        public string Sih_Cust_Code { get; set; }

        public string Sih_Sales_Order_No { get; set; }
        public string Sih_Po_No { get; set; }
        public DateTime? Sih_LastUpdated { get; set; }
        public decimal? Sih_Sgst_Amt { get; set; }
        public decimal? Sih_Cgst_Amt { get; set; }
        public decimal? Sih_Igst_Amt { get; set; }
        public decimal? Sih_Total_Tax { get; set; }
        public string Sih_Docket_No { get; set; }
        public string Sih_Transporter_Name { get; set; }
        public string Sih_Lr_No { get; set; }
        public DateTime? Sih_Lr_Date { get; set; }
        public long? Sih_Ref_key { get; set; }
        public string Sih_Doc_No { get; set; }
    }


    /// <summary>
    /// Non-nullable long Sid_Key and Sid_Sih_Key both read 0 when unset. The item is identified by
    /// the string Sid_Item_Code, not a numeric id. The line holds only the three tax rate fields
    /// and no tax amount field.
    /// </summary>
    public class SalesInvoiceItemDetail
    {
        public long Sid_Key { get; set; }
        public long Sid_Sih_Key { get; set; }
        public int? Sid_SrNo { get; set; }
        public string Sid_Item_Code { get; set; }
        public decimal? Sid_Item_MRP { get; set; }
        public DateTime? Sid_ExpDate { get; set; }
        public decimal? Sid_Qty { get; set; }
        public decimal? Sid_Item_Rate { get; set; }
        public decimal? Sid_SubTotal { get; set; }
        public decimal? Sid_Total { get; set; }
        public DateTime? Sid_MnfDate { get; set; }
        public decimal? Sid_Disc { get; set; }
        public decimal? Sid_DiscAmount { get; set; }
        public decimal? Sid_Free_Qty { get; set; }
        public int? Sid_UomId { get; set; }
        public decimal? Sid_Sgst_Per { get; set; }
        public decimal? Sid_Cgst_Per { get; set; }
        public decimal? Sid_Igst_Per { get; set; }
        public string Sid_Batch_No { get; set; }
        public DateTime? Sid_LastUpdated { get; set; }
        public string Sid_MnfName { get; set; }

    }


    /// <summary>
    /// Keyed by a non-nullable long Id, with Sid_Key and Sid_Sih_Key both nullable. The item is a
    /// long? Sid_Mm_Id plus a string Mm_Code instead of Sid_Item_Code. Sales and purchase quantity,
    /// unit id and rate are held as separate sets, so one line carries both sets of figures
    /// independently.
    /// </summary>
    public class SalesInvoiceItemDetail_POS
    {

        public long Id { get; set; }
        public long? Sid_Key { get; set; }
        public long? Sid_Sih_Key { get; set; }
        public int? Sid_SrNo { get; set; }
        public long? Sid_Mm_Id { get; set; }
        public decimal? Sid_MRP { get; set; }
        public string Sid_BatchNo { get; set; }
        public DateTime? Sid_ExpDate { get; set; }
        public decimal? Sid_SalesQty { get; set; }
        public int? Sid_SalesUomId { get; set; }
        public decimal? Sid_SalesRate { get; set; }
        public decimal? Sid_SubTotal { get; set; }
        public decimal? Sid_Total { get; set; }
        public DateTime? Sid_MnfDate { get; set; }
        public decimal? Sid_Disc { get; set; }
        public decimal? Sid_DiscAmount { get; set; }
        public decimal? Sid_PurchaseQty { get; set; }
        public int? Sid_PurchaseUomId { get; set; }
        public decimal? Sid_PurchaseRate { get; set; }
        public int? Sid_LmId { get; set; }
        /// <summary>
        /// Sid_Sih_Id and Sid_Sih_Key are both long? and are set independently;
        /// SalesInvoiceHeader_POS likewise carries both Id and Sih_Key, and nothing here ties one
        /// pair to the other.
        /// </summary>
        public long? Sid_Sih_Id { get; set; }
        public string Mm_Code { get; set; }
    }


    /// <summary>
    /// SA_KEY is the only non-nullable field. The order number SA_SO_NO is decimal?, and the item
    /// and warehouse are strings. The five quantity fields, SA_BUY_PRICE and SA_STOCK_VALUE are all
    /// stored separately, so changing SA_BUY_PRICE leaves SA_STOCK_VALUE as it was assigned.
    /// </summary>
    public class Sales_Order_Item_Stock
    {
        public long SA_KEY { get; set; }
        public long? SA_PO_KEY { get; set; }
        public decimal? SA_SO_NO { get; set; }
        public string SA_ITEM_CD { get; set; }
        public decimal? SA_SO_QTY { get; set; }
        public decimal? SA_CUR_STK_QTY { get; set; }
        public string SA_STK_WAREHOUSE { get; set; }
        public decimal? SA_WAREHOUSE_QTY { get; set; }
        public decimal? SA_TOT_QTY { get; set; }
        public decimal? SA_BATCH_QTY { get; set; }
        public decimal? SA_BUY_PRICE { get; set; }
        public decimal? SA_STOCK_VALUE { get; set; }

    }
    /// <summary>
    /// Settings row with a non-nullable int Id, then name, URL and query-string text, user and
    /// password strings each beside a ...ParamValue string, and nullable flags. MessageIsEncoded
    /// and IsSMSEnable are bool?, so a row with no value reads null and the caller decides what
    /// null means.
    /// </summary>
    public class SMSApiConfig
    {
        public int Id { get; set; }
        public string ApiName { get; set; }
        public string ApiURL { get; set; }
        public string UserParamValue { get; set; }
        public string UserName { get; set; }
        public string PasswordParamValue { get; set; }
        public string Password { get; set; }
        public bool? MessageIsEncoded { get; set; }
        public bool? IsSMSEnable { get; set; }
        public int? ClientId { get; set; }

        public string QueryString { get; set; }

        public string WhatsAppApi { get; set; }
    }
    /// <summary>
    /// StatusId is an int?, the same type as StatusType.Id, and nothing here requires it to be set,
    /// so a reason can exist with StatusId null.
    /// </summary>
    public class StatusReason
    {
        public int Id { get; set; }
        public int? StatusId { get; set; }
        public string Reason { get; set; }
    }
    public class StatusType
    {
        public int Id { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// cStod_Key is the only non-nullable field. cStod_cStoh_Key has the same long type as
    /// StockOutHeader_POS.cStoh_Key, and cStod_Stod_Key and cStod_Stod_Stoh_Key hold two further
    /// long? references that are set independently.
    /// </summary>
    public class StockOutDetail_POS
    {


        public long cStod_Key { get; set; }
        public long? cStod_cStoh_Key { get; set; }
        public long? cStod_Stod_Key { get; set; }
        public long? cStod_Stod_Stoh_Key { get; set; }
        /// <summary>
        /// cStod_MmId is decimal?, whereas SalesInvoiceItemDetail_POS.Sid_Mm_Id is long?.
        /// Converting to long needs an explicit cast that truncates, so (long)12.7m gives 12, and a
        /// value outside the long range throws OverflowException.
        /// </summary>
        public decimal? cStod_MmId { get; set; }
        public string cStod_BatchNo { get; set; }
        public DateTime? cStod_MnfDate { get; set; }
        public DateTime? cStod_ExpDate { get; set; }
        public decimal? cStod_SalesQty { get; set; }
        public decimal? cStod_SalesRate { get; set; }
        public int? cStod_SalesUom { get; set; }
        public decimal? cStod_Mrp { get; set; }
        public decimal? cStod_PurchaseQty { get; set; }
        public int? cStod_PurchaseUom { get; set; }
        public decimal? cStod_PurchaseRate { get; set; }
        public int? cStod_LmId { get; set; }

    }

    /// <summary>
    /// cStoh_From, cStoh_To and cStoh_Status are free strings, so comparisons on them depend on
    /// exact text and case unless the caller uses a case-insensitive comparison. cStoh_Stoh_Key is
    /// a second, nullable reference beside the non-nullable cStoh_Key.
    /// </summary>
    public class StockOutHeader_POS
    {


        public long cStoh_Key { get; set; }
        public string cStoh_From { get; set; }
        public long? cStoh_Stoh_Key { get; set; }
        public decimal? cStoh_No { get; set; }
        public DateTime? cStoh_Date { get; set; }
        public string cStoh_To { get; set; }
        public int? cStoh_YearId { get; set; }
        public int? cStoh_CreatedBy { get; set; }
        public DateTime? cStoh_CreatedOn { get; set; }
        public int? cStoh_UpdatedBy { get; set; }
        public DateTime? cStoh_UpdatedOn { get; set; }
        public string cStoh_Status { get; set; }
        public string cStoh_Remarks { get; set; }

    }
    /// <summary>
    /// Sipd_Inv_No is long?, while SalesInvoiceHeader.Sih_No is decimal?. A long converts to
    /// decimal implicitly, but going from decimal to long needs an explicit cast.
    /// </summary>
    public class StoreInvoicePaymentDetail
    {
        public long Sipd_Id { get; set; }
        public long? Sipd_Payment_Rec_No { get; set; }
        public long? Sipd_Inv_No { get; set; }
        public decimal? Sipd_Paid_Amt { get; set; }
        public DateTime? Sipd_Last_Updated { get; set; }
    }

    /// <summary>
    /// Store_Id is the only non-nullable field, so a new instance has Store_Id 0 and every other
    /// field null, including the Store_Logo byte array, which is the one binary field.
    /// Document-related fields such as Store_PanDoc and Store_GstDoc are strings.
    /// </summary>
    public class StoreMaster_POS
    {
        public long Store_Id { get; set; }
        public string Store_Code { get; set; }
        public string Store_Name { get; set; }
        public string Store_Address1 { get; set; }
        public long? Store_CountryId { get; set; }
        public long? Store_StateId { get; set; }
        public long? Store_CityId { get; set; }
        public long? Store_AreaId { get; set; }
        public string Store_Taluka { get; set; }
        public string Store_PoVillage { get; set; }
        public string Store_Landmark { get; set; }
        public string Store_Pincode { get; set; }
        public string Store_StoreOwner { get; set; }
        public string Store_MobNo { get; set; }
        public DateTime? Store_DateOfOpening { get; set; }
        public string Store_Category { get; set; }
        /// <summary>
        /// Latitude and longitude are decimal?, so they keep the exact decimal digits assigned and
        /// read null when no position is set.
        /// </summary>
        public decimal? Store_Latitude { get; set; }
        public decimal? Store_Longitude { get; set; }
        public string Store_ContactPerson { get; set; }
        public string Store_ContactPersonPh { get; set; }
        public string Store_PhNo { get; set; }
        public string Store_PhNo1 { get; set; }
        public string Store_Email { get; set; }
        public string Store_Email2 { get; set; }
        public string Store_Pan_No { get; set; }
        public string Store_PanDoc { get; set; }
        public string Store_Adhaar_No { get; set; }
        public string Store_AdhaarDoc { get; set; }
        public string Store_FaxNo { get; set; }
        public string Store_Web { get; set; }
        public string Store_CstNo { get; set; }
        public DateTime? Store_CstDt { get; set; }
        public string Store_GstNo { get; set; }
        public string Store_GstDoc { get; set; }
        public DateTime? Store_GstDt { get; set; }
        public string Store_RegNo { get; set; }
        public DateTime? Store_RegDt { get; set; }
        public int? Store_CreatedBy { get; set; }
        public string Store_District { get; set; }
        public string Store_State { get; set; }
        public DateTime? Store_CreatedDt { get; set; }
        public int? Store_UpdatedBy { get; set; }
        public DateTime? Store_UpdatedDt { get; set; }
        public byte[] Store_Logo { get; set; }
        public bool? Store_GstRegisted { get; set; }
        public bool? Store_UnderCompositeScheme { get; set; }
        public string Store_DrugLice { get; set; }
        public DateTime? Store_DrugLiceDt { get; set; }
        public decimal? Store_Comm_Perc { get; set; }
        public string Store_Aadhar_No { get; set; }
        public string Store_NoDecDoc { get; set; }
        public string Store_DrugLicDoc1 { get; set; }
        public string Store_DrugLicDoc2 { get; set; }
        public DateTime? Store_DrugLiceDt2 { get; set; }
        public string Store_DrugLice2 { get; set; }
        public string Store_BranchCode { get; set; }
        /// <summary>
        /// Store_IsActive, Store_IsFunctional and Store_IsCustomer_App are strings, while
        /// Store_IsBlocked, Store_AllowStockAdjust, Store_GstRegisted and IsSelsalinStore are
        /// bool?. The string fields are compared as text, and a null string equals no non-null
        /// string.
        /// </summary>
        public string Store_IsActive { get; set; }
        public string Store_IsFunctional { get; set; }
        public bool? Store_AllowStockAdjust { get; set; }
        public bool? Store_IsBlocked { get; set; }
        public string Store_DrugLice21C { get; set; }
        public string Store_Type { get; set; }
        public string Store_PermOpenDoc { get; set; }
        public string Store_StoreAggreDoc { get; set; }
        public string Store_AuthPersonPhoto { get; set; }
        public string Store_AuthLetterDoc { get; set; }
        public string Store_SecChequeDoc { get; set; }
        public string Store_SecCheque2Doc { get; set; }
        public string Store_SecCheque3Doc { get; set; }
        public string PharmacistName { get; set; }
        /// <summary>
        /// Each of the three ...TillDate values is a separate DateTime? beside its matching
        /// Store_SecCheque...Doc string. Nothing here checks one against the other or against the
        /// current time.
        /// </summary>
        public DateTime? SecChequeDocTillDate { get; set; }
        public DateTime? SecCheque2DocTillDate { get; set; }
        public DateTime? SecCheque3DocTillDate { get; set; }
        public int? AcceptDocuemntLevel { get; set; }
        public int? DocumentApprovedBy { get; set; }
        public string Store_Bank_Name { get; set; }
        public string Store_Bank_Branch_Name { get; set; }
        public string Store_Bank_IFSC_Code { get; set; }
        public string Store_SalesEmployeeName { get; set; }
        public string Store_Bank_Acc_No { get; set; }
        public int? Store_STId { get; set; }
        public int? Store_NTId { get; set; }
        public int? Store_GENId { get; set; }
        public int? Store_ELId { get; set; }
        public string Store_TypeOfAccount { get; set; }
        public DateTime? Store_Dob { get; set; }
        public string Store_AccountHolderName { get; set; }
        public string Store_MobileNoInBank { get; set; }
        public DateTime? Store_Sync_Date { get; set; }
        public string Emp_Code { get; set; }
        public long? Store_ErpId { get; set; }
        public int? Store_ScmId { get; set; }
        public string Store_StateCode { get; set; }
        public string Store_CityCode { get; set; }
        public string Store_VirtualAcNo { get; set; }
        public string Store_SocialNo { get; set; }
        public string Store_VP_No { get; set; }
        public string Store_MappedWith { get; set; }
        public string Store_IsCustomer_App { get; set; }
        public string Store_Address { get; set; }
        public DateTime? Store_LiveDate { get; set; }
        public bool? IsSelsalinStore { get; set; }
        public string Store_Area { get; set; }
        public string Store_SBN { get; set; }
        public string Store_DrugLice21F { get; set; }
        public string fssai_no { get; set; }
    }

    /// <summary>
    /// Both values are non-nullable, so an unset instance reads 0 stores and a 0m saving rather
    /// than null. A count above int.MaxValue cannot be held in TotalStore.
    /// </summary>
    public class OdooData
    {
        public int TotalStore { get; set; }
        public decimal TotalSavingOfStore { get; set; }
    }

    /// <summary>
    /// GenerateDateTime is a non-nullable DateTime and reads DateTime.MinValue until set. No expiry
    /// field or method exists, so any age check against it must be done by the caller, for example
    /// comparing DateTime.Now minus GenerateDateTime to a limit.
    /// </summary>
    public class StoreOTPDetail
    {

        public int StoreId { get; set; }
        public string StoreNo { get; set; }
        public string Otp { get; set; }
        public DateTime GenerateDateTime { get; set; }

    }

    /// <summary>
    /// Spd_Pay_Rec_No is long?, the same type as StoreInvoicePaymentDetail.Sipd_Payment_Rec_No. The
    /// amount is decimal? and reads null when unset.
    /// </summary>
    public class StorePaymentDetail
    {
        public long Spd_Id { get; set; }
        public string Spd_Store_Code { get; set; }
        public long? Spd_Pay_Rec_No { get; set; }
        public DateTime? Spd_Pay_Rec_Date { get; set; }
        public decimal? Spd_Pay_Amt { get; set; }
        public DateTime? Spd_Last_Updated { get; set; }
    }

    /// <summary>
    /// Compared with StoreMaster_POS, many names differ (StoreNo against Store_Code, Mobile_No
    /// against Store_MobNo), so name-based copying matches only identical names such as Store_Id,
    /// Store_Name, Store_Latitude and Store_Longitude. Store_Id is the only non-nullable field.
    /// </summary>
    public class Store_Detail
    {
        public long Store_Id { get; set; }
        public string StoreNo { get; set; }
        public string Store_Name { get; set; }
        public string Store_Contact_Person { get; set; }
        public string Store_Area_Name { get; set; }
        public string Address { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string Pincode { get; set; }
        public string Email_ID { get; set; }
        public string Mobile_No { get; set; }
        public string FileNo { get; set; }
        public DateTime? DateofOpening { get; set; }
        public string Category { get; set; }
        public string Organisation { get; set; }
        public DateTime? Store_Time { get; set; }
        public decimal? Store_Latitude { get; set; }
        public decimal? Store_Longitude { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? UpdatedBy { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public string GST_NO { get; set; }
        public string Aadhar_No { get; set; }
        public string Bank_AccountNo { get; set; }
        public string Bank_Name { get; set; }
        public string Bank_IFSCCode { get; set; }
        public string MainCategory { get; set; }
        public string SalesEmployeeName { get; set; }
        public string SubCategory { get; set; }
        public string ZonalManager { get; set; }
        public string Zone { get; set; }
        /// <summary>
        /// CreditLimit is a decimal? found here but not in Store_Detail_Clone or Store_Detail_old,
        /// so copying into either drops it.
        /// </summary>
        public decimal? CreditLimit { get; set; }
        public string Store_Drug_LIC1 { get; set; }
        public string Store_Drug_LIC2 { get; set; }
        public string BranchCode { get; set; }
        public string VirtualAccountNo { get; set; }
        public string IsActive { get; set; }
        public string IsFunctional { get; set; }
        public string StoreType { get; set; }
    }

    /// <summary>
    /// Has no Store_Id or other numeric key; StoreNo is a string that defaults to null.
    /// store_Area_Name begins with a lowercase s, so a case-sensitive match against
    /// Store_Detail.Store_Area_Name fails. IsVerifySecurityCheck is bool? and UserId is long?.
    /// </summary>
    public class Store_Detail_Clone
    {
        public string StoreNo { get; set; }
        public string Store_Name { get; set; }
        public string Store_Contact_Person { get; set; }
        public string Email_ID { get; set; }
        public string Mobile_No { get; set; }
        public DateTime? InstllationDate { get; set; }
        public DateTime? LiveDate { get; set; }
        public bool? IsVerifySecurityCheck { get; set; }
        public string store_Area_Name { get; set; }
        public string Address { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string Pincode { get; set; }
        public string Category { get; set; }
        public decimal? Store_Latitude { get; set; }
        public decimal? Store_Longitude { get; set; }
        public string GST_NO { get; set; }
        public string Aadhar_No { get; set; }
        public string Bank_AccountNo { get; set; }
        public string Bank_Name { get; set; }
        public string Bank_IFSCCode { get; set; }
        public string MainCategory { get; set; }
        public string SalesEmployeeName { get; set; }
        public string SubCategory { get; set; }
        public string Store_Drug_LIC1 { get; set; }
        public string Store_Drug_LIC2 { get; set; }
        public string VirtualAccountNo { get; set; }
        public string IsActive { get; set; }
        public string IsFunctional { get; set; }
        public string StoreType { get; set; }
        public string Store_DrugLice21C { get; set; }
        public string Social_No { get; set; }
        public string City { get; set; }
        public string VpCode { get; set; }
        public string StoreMappedWith { get; set; }
        public string CustomerApp { get; set; }
        public long? UserId { get; set; }
    }

    /// <summary>
    /// Declares a subset of Store_Detail's fields using Nullable&lt;T&gt;, which is the same type
    /// as T?, so Nullable&lt;decimal&gt; and decimal? values assign to each other with no
    /// conversion. It lacks every field that Store_Detail declares from MainCategory onward.
    /// </summary>
    public class Store_Detail_old
    {
        public long Store_Id { get; set; }
        public string StoreNo { get; set; }
        public string Store_Name { get; set; }
        public string Store_Contact_Person { get; set; }
        public string Store_Area_Name { get; set; }
        public string Address { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string Pincode { get; set; }
        public string Email_ID { get; set; }
        public string Mobile_No { get; set; }
        public string FileNo { get; set; }
        public Nullable<System.DateTime> DateofOpening { get; set; }
        public string Category { get; set; }
        public string Organisation { get; set; }
        public Nullable<System.DateTime> Store_Time { get; set; }
        public Nullable<decimal> Store_Latitude { get; set; }
        public Nullable<decimal> Store_Longitude { get; set; }
        public string GST_NO { get; set; }
        public string Aadhar_No { get; set; }
        public string Bank_AccountNo { get; set; }
        public string Bank_Name { get; set; }
        public string Bank_IFSCCode { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedOn { get; set; }
    }

    /// <summary>
    /// AU_Version is a string, so ordering by it is text order: "10.0" sorts before "9.0". A
    /// numeric comparison needs parsing, for example with System.Version.Parse.
    /// </summary>
    public class tblAutoUpdateVersion
    {
        public long AU_id { get; set; }
        public string AU_Filepath { get; set; }
        public string AU_Filename { get; set; }
        public string AU_Version { get; set; }
        public Nullable<bool> AU_IsActive { get; set; }
        public Nullable<System.DateTime> AU_Uploaded_Date { get; set; }
    }

    /// <summary>
    /// Store_Id is a long?, the same type as StoreMaster_POS.Store_Id. IsCurrent, IsActive and
    /// IsSync are independent bool? flags, and nothing here stops several rows for one store from
    /// all having IsCurrent set to true.
    /// </summary>
    public class tblPublish_Store
    {
        public long id { get; set; }
        public Nullable<long> Store_Id { get; set; }
        public string StoreNo { get; set; }
        public Nullable<long> ExeId { get; set; }
        public Nullable<long> DbId { get; set; }
        public Nullable<bool> IsCurrent { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsSync { get; set; }
        public Nullable<System.DateTime> SyncDate { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedOn { get; set; }
    }

    /// <summary>
    /// Uom_ID is an int, the same type underlying the int? unit ids on line classes such as
    /// Sid_UomId and Prd_UomId, whereas PoItemDetail.Pi_Uom is decimal?. Uom_Size is long?, and the
    /// three flags are bool?.
    /// </summary>
    public class UomMaster
    {
        public int Uom_ID { get; set; }
        public string Uom_Name { get; set; }
        public string Uom_Code { get; set; }
        public Nullable<int> Uom_CreatedBy { get; set; }
        public Nullable<System.DateTime> Uom_CreatedDate { get; set; }
        public Nullable<int> Uom_UpdatedBy { get; set; }
        public Nullable<System.DateTime> Uom_UpdatedDate { get; set; }
        public Nullable<bool> Uom_IsActive { get; set; }
        public Nullable<bool> Uom_IsSysGen { get; set; }
        public Nullable<bool> Uom_IsSync { get; set; }
        public Nullable<System.DateTime> Uom_LastSyncDate { get; set; }
        public Nullable<long> Uom_Size { get; set; }
    }

    public class UserRightsAccessType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Holds three strings and no key. UserId is text here, unlike int? user fields such as
    /// Prh_CreatedBy, so a numeric id must be converted, for example 42 becomes "42" through
    /// ToString().
    /// </summary>
    public class UserWiseMenu
    {
        public string UserId { get; set; }
        public string UserRole { get; set; }
        public string UserMenu { get; set; }
    }

    /// <summary>
    /// Pi_SrNo (long), Mm_Code, Pi_Qty (decimal?), Pi_Remarks and Pi_Make (int?) have the same
    /// names and types as in PoItemDetail, so these five copy across by name without conversion.
    /// Mm_Name has no counterpart there.
    /// </summary>
    public class USP_PurchaseOrder_Result
    {
        public long Pi_SrNo { get; set; }
        public string Mm_Code { get; set; }
        public string Mm_Name { get; set; }
        public Nullable<decimal> Pi_Qty { get; set; }
        public string Pi_Remarks { get; set; }
        public Nullable<int> Pi_Make { get; set; }
    }

    /// <summary>
    /// Carries SalesInvoiceHeader's fields up to Sih_Doc_No, but Sih_Key is nullable and the four
    /// tax fields are non-nullable decimal. Copying Sih_Sgst_Amt from there needs ?? 0 or .Value:
    /// with null, ?? 0 stores 0, while .Value throws InvalidOperationException. Sih_Ref_Key has a
    /// capital K here and a lowercase k there.
    /// </summary>
    public class vwSalesInvoiceHeader
    {
        public Nullable<long> Sih_Key { get; set; }
        public string Sih_Store_Code { get; set; }
        public Nullable<decimal> Sih_No { get; set; }
        public Nullable<System.DateTime> Sih_Date { get; set; }
        public string Sih_Sales_Order_No { get; set; }
        public string Sih_Po_No { get; set; }
        public Nullable<decimal> Sih_SubTotal { get; set; }
        public Nullable<decimal> Sih_Total { get; set; }
        public Nullable<System.DateTime> Sih_LastUpdated { get; set; }
        public Nullable<decimal> Sih_Disc_Per { get; set; }
        public Nullable<decimal> Sih_DiscAmount { get; set; }
        public Nullable<System.DateTime> Sih_DueDate { get; set; }
        public decimal Sih_Sgst_Amt { get; set; }
        public decimal Sih_Cgst_Amt { get; set; }
        public decimal Sih_Igst_Amt { get; set; }
        public decimal Sih_Total_Tax { get; set; }
        public string Sih_Docket_No { get; set; }
        public string Sih_Transporter_Name { get; set; }
        public string Sih_Lr_No { get; set; }
        public Nullable<System.DateTime> Sih_Lr_Date { get; set; }
        public Nullable<long> Sih_Ref_Key { get; set; }
        public string Sih_Doc_No { get; set; }
        /// <summary>
        /// Flag is a non-nullable int, so an unset Flag reads 0, the same as an explicitly assigned
        /// 0.
        /// </summary>
        public int Flag { get; set; }
    }

    /// <summary>
    /// Compared with SalesInvoiceItemDetail, nullability is reversed: Sid_Key and Sid_Sih_Key
    /// become long?, and the three tax rates become non-nullable decimal. Copying in needs ?? 0 on
    /// each rate; copying back needs .Value or a null check on each key, or it fails to compile.
    /// </summary>
    public class vwSalesInvoiceItemDetail
    {
        public Nullable<long> Sid_Key { get; set; }
        public Nullable<long> Sid_Sih_Key { get; set; }
        public Nullable<int> Sid_SrNo { get; set; }
        public string Sid_Item_Code { get; set; }
        public Nullable<decimal> Sid_Item_MRP { get; set; }
        public Nullable<System.DateTime> Sid_ExpDate { get; set; }
        public Nullable<decimal> Sid_Qty { get; set; }
        public Nullable<decimal> Sid_Item_Rate { get; set; }
        public Nullable<decimal> Sid_SubTotal { get; set; }
        public Nullable<decimal> Sid_Total { get; set; }
        public Nullable<System.DateTime> Sid_MnfDate { get; set; }
        public Nullable<decimal> Sid_Disc { get; set; }
        public Nullable<decimal> Sid_DiscAmount { get; set; }
        public Nullable<decimal> Sid_Free_Qty { get; set; }
        public Nullable<int> Sid_UomId { get; set; }
        public decimal Sid_Sgst_Per { get; set; }
        public decimal Sid_Cgst_Per { get; set; }
        public decimal Sid_Igst_Per { get; set; }
        public string Sid_Batch_No { get; set; }
        public Nullable<System.DateTime> Sid_LastUpdated { get; set; }
        public int Flag { get; set; }
        public string Sid_MnfName { get; set; }
    }
}
