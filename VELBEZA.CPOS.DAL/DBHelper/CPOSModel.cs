/*
 * Plain entity classes that the CPOSEntities context maps to store tables through its DbSet
 * properties. They hold column values only, with no behaviour, validation or navigation properties
 * between them. A Nullable<T> property marks a column that can hold NULL. A non-nullable value
 * property starts at 0 or false on a new instance and is written that way unless it is set. EF6
 * maps these classes by exact property name against the conceptual model, so mixed spellings such
 * as Mm_ and MM_, or pm_AadharNo, must stay as they are; renaming one breaks materialisation.
 */
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// All four members are reference types, so a new instance carries nulls for every column until
    /// each is set. Model is a raw byte array that is carried through unchanged and never
    /// interpreted by these classes.
    /// </summary>
    public class C__MigrationHistory
    {
        public string MigrationId { get; set; }
        public string ContextKey { get; set; }
        public byte[] Model { get; set; }
        public string ProductVersion { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// IsSuccess is a three-state flag, so a null result is different from false. Row_Count keeps
    /// null apart from 0 in the same way.
    /// </summary>
    public class Dataload_Log
    {
        public long Log_Id { get; set; }
        public string Log_Text { get; set; }
        public Nullable<int> Row_Count { get; set; }
        public Nullable<System.DateTime> Log_Date { get; set; }
        public Nullable<bool> IsSuccess { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// Keys here are decimal rather than integer, so lookups must compare decimal values. Nothing
    /// derives Did_Amount or Did_AmountTotal from quantity, rate and discount. Whoever fills the
    /// row has to set them consistently.
    /// </summary>
    public class DispatchDetail
    {
        public decimal Did_Key { get; set; }
        public decimal Did_PihKey { get; set; }
        public Nullable<int> Did_SrNo { get; set; }
        public Nullable<long> Did_MmId { get; set; }
        public Nullable<decimal> Did_Qty { get; set; }
        public Nullable<decimal> Did_FreeQty { get; set; }
        public string Did_BatchNo { get; set; }
        public Nullable<System.DateTime> Did_ExpiryDt { get; set; }
        public Nullable<System.DateTime> Did_MfgDt { get; set; }
        public Nullable<decimal> Did_MRP { get; set; }
        public Nullable<decimal> Did_UomId { get; set; }
        public Nullable<decimal> Did_Rate { get; set; }
        public Nullable<decimal> Did_Disc { get; set; }
        public Nullable<decimal> Did_DiscAmount { get; set; }
        public Nullable<decimal> Did_Amount { get; set; }
        public Nullable<decimal> Did_AmountTotal { get; set; }
        public Nullable<int> Did_LmId { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// Dih_Key is a non-nullable decimal, so an unset instance carries 0. Dih_GrossValue,
    /// Dih_DiscAmt and Dih_NetValue are independent columns, and no arithmetic ties them together
    /// here.
    /// </summary>
    public class DispatchHeader
    {
        public string StoreCode { get; set; }
        public decimal Dih_Key { get; set; }
        public Nullable<long> Dih_No { get; set; }
        public Nullable<System.DateTime> Dih_Date { get; set; }
        public string Dih_RefNo { get; set; }
        public Nullable<long> Dih_VenId { get; set; }
        public Nullable<long> Dih_VenAddId { get; set; }
        public Nullable<decimal> Dih_GrossValue { get; set; }
        public Nullable<decimal> Dih_Disc { get; set; }
        public Nullable<decimal> Dih_DiscAmt { get; set; }
        public Nullable<decimal> Dih_NetValue { get; set; }
        public Nullable<System.DateTime> Dih_Duedate { get; set; }
        public Nullable<long> Dih_BmId { get; set; }
        public Nullable<long> Dih_YearId { get; set; }
        public Nullable<System.DateTime> Dih_CreatedDt { get; set; }
        public Nullable<System.DateTime> Dih_RefDate { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// Only stored amounts are kept, and no outstanding balance is computed. C# arithmetic on these
    /// nullable decimals propagates null: Total 100 minus a null Paid gives null, not 100. Callers
    /// therefore need GetValueOrDefault before subtracting.
    /// </summary>
    public class InvoicePendingPayment
    {
        public long Ipp_Id { get; set; }
        public string Ipp_Store_Code { get; set; }
        public Nullable<long> Ipp_Invoice_No { get; set; }
        public Nullable<decimal> Ipp_Total_Amt { get; set; }
        public Nullable<decimal> Ipp_Paid_Amt { get; set; }
        public Nullable<decimal> Ipp_Adj_Amt { get; set; }
        public Nullable<System.DateTime> Ipp_Last_Updated { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// TaxPercentage is a short, so only whole percentages fit. Casting 12.5m to short truncates it
    /// to 12, while MedicineMaster.Mm_TaxPercent is decimal and keeps the fraction.
    /// </summary>
    public class MaxMRP
    {
        public long DrugId { get; set; }
        public string DrugCode { get; set; }
        public Nullable<int> InventoryUOM { get; set; }
        public Nullable<decimal> MaximumMRP { get; set; }
        public Nullable<short> TaxPercentage { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// The class carries both a long Id and an int MBM_ID, and neither property states which one is
    /// the key. The entity key is whichever one the model declares.
    /// </summary>
    public class MedicineBrandMater
    {
        public long Id { get; set; }
        public int MBM_ID { get; set; }
        public Nullable<int> MBM_MmId { get; set; }
        public Nullable<int> MBM_BmId { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    public class MedicineCategoryMaster
    {
        public long Id { get; set; }
        public int Mcm_ID { get; set; }
        public string Mcm_Code { get; set; }
        public string Mcm_Name { get; set; }
        public Nullable<System.DateTime> Mcm_LastUpdatedDt { get; set; }
        public Nullable<bool> Mcm_IsActive { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    public class MedicineGroupMaster
    {
        public long Id { get; set; }
        public string Mgm_Code { get; set; }
        public string Mgm_Name { get; set; }
        public Nullable<System.DateTime> Mgm_LastUpdatedDt { get; set; }
        public Nullable<bool> Mgm_IsActive { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// Rates, MRP, tax percent, discount and the two ratio columns are all nullable decimals with
    /// no range check. A negative or null value is stored exactly as assigned.
    /// </summary>
    public class MedicineMaster
    {
        public long Id { get; set; }
        public string Mm_Code { get; set; }
        public string Mm_Name { get; set; }
        public string Mm_HsnCode { get; set; }
        public Nullable<int> Mm_MtmId { get; set; }
        public Nullable<int> Mm_MgmId { get; set; }
        public Nullable<int> Mm_McmId { get; set; }
        public Nullable<int> Mm_LmId { get; set; }
        public Nullable<decimal> Mm_SaleRate { get; set; }
        public Nullable<decimal> Mm_PurRate { get; set; }
        public Nullable<decimal> Mm_MRP { get; set; }
        public Nullable<bool> Mm_IsActive { get; set; }
        public string Mm_BarCode { get; set; }
        public string Mm_SapItemId { get; set; }
        public string Mm_SapCode { get; set; }
        public Nullable<System.DateTime> Mm_LastUpdatedDate { get; set; }
        public Nullable<int> Mm_PurUomId { get; set; }
        public Nullable<int> Mm_SalesUomId { get; set; }
        public Nullable<decimal> Mm_TaxPercent { get; set; }
        public Nullable<decimal> Mm_PurRatio { get; set; }
        public Nullable<decimal> Mm_SalesRatio { get; set; }
        public string Mm_Manufactureby { get; set; }
        public string MM_PackSize { get; set; }
        public string Mm_Primary_Size { get; set; }
        public string Mm_Second_Size { get; set; }
        public string Mm_Tertairy_Size { get; set; }
        public string Mm_Schedule { get; set; }
        public string Mm_Is_Functional { get; set; }
        public Nullable<long> Mm_ErpId { get; set; }
        public Nullable<decimal> Mm_Disc { get; set; }
        public Nullable<bool> Mm_SchemeEligible { get; set; }
        /// <summary>
        /// Each of these document-type flags has three states. In LINQ to Entities with EF6's
        /// default null handling, x.MM_SalesInvoice == true excludes NULL rows, while
        /// !(x.MM_SalesInvoice == false) includes them.
        /// </summary>
        public Nullable<bool> MM_SalesQuotation { get; set; }
        public Nullable<bool> MM_SalesOrder { get; set; }
        public Nullable<bool> MM_SalesChallan { get; set; }
        public Nullable<bool> MM_SalesInvoice { get; set; }
        public Nullable<bool> MM_SalesReturn { get; set; }
        public Nullable<bool> MM_PurchaseRequest { get; set; }
        public Nullable<bool> MM_PurchaseOrder { get; set; }
        public Nullable<bool> MM_PurchaseInvoice { get; set; }
        public Nullable<bool> MM_CreditNote { get; set; }
        public Nullable<bool> MM_DebitNote { get; set; }
        public Nullable<bool> MM_StockOut { get; set; }
        public Nullable<bool> MM_StockIn { get; set; }
        public string MM_GenericName { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// Isd_Qty is a nullable int, so it holds whole units only, and a null quantity is distinct
    /// from 0.
    /// </summary>
    public class MedicineStockDetail
    {
        public long Isd_Id { get; set; }
        public string Isd_Item_Code { get; set; }
        public string Isd_Warehouse_Code { get; set; }
        public Nullable<int> Isd_Qty { get; set; }
        public string Isd_Batch_No { get; set; }
        public Nullable<System.DateTime> Isd_Exp_Date { get; set; }
        public Nullable<System.DateTime> Isd_Mfg_Date { get; set; }
        public Nullable<System.DateTime> Isd_Last_Updated { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// Same property names and types as MedicineStockDetail, so values can be copied between the
    /// two member by member without conversion.
    /// </summary>
    public class MedicineStockDetail_old
    {
        public long Isd_Id { get; set; }
        public string Isd_Item_Code { get; set; }
        public string Isd_Warehouse_Code { get; set; }
        public Nullable<int> Isd_Qty { get; set; }
        public string Isd_Batch_No { get; set; }
        public Nullable<System.DateTime> Isd_Exp_Date { get; set; }
        public Nullable<System.DateTime> Isd_Mfg_Date { get; set; }
        public Nullable<System.DateTime> Isd_Last_Updated { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// The purchase and issue ratios are nullable decimals that are stored as given. Nothing here
    /// converts quantities between the two units.
    /// </summary>
    public class MedicineUomMaster
    {
        public long Id { get; set; }
        public int MUom_Id { get; set; }
        public Nullable<int> MUom_PurchaseId { get; set; }
        public Nullable<decimal> MUom_PurchaseRation { get; set; }
        public Nullable<int> MUom_IssueId { get; set; }
        public Nullable<decimal> MUom_IssueRation { get; set; }
        public Nullable<int> MUom_CreatedBy { get; set; }
        public Nullable<System.DateTime> MUom_CreatedDt { get; set; }
        public Nullable<int> MUom_UpdatedBy { get; set; }
        public Nullable<System.DateTime> MUom_UpdatedDt { get; set; }
        public Nullable<int> MUom_Mm_ID { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    public class MedicineWiseTaxMaster
    {
        public long Id { get; set; }
        public Nullable<long> Mtm_Id { get; set; }
        public Nullable<long> Mtm_MmId { get; set; }
        public Nullable<long> Mtm_TaxId { get; set; }
        public Nullable<decimal> Mtm_TaxValue { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// ParentId is nullable, so code that builds a menu tree from these rows has to handle entries
    /// with no parent value. AccessLevel and IsHome are also nullable and need a default when read.
    /// </summary>
    public class NavMenuDetail
    {
        public int Id { get; set; }
        public Nullable<int> ParentId { get; set; }
        public string Name { get; set; }
        public string RouteAddress { get; set; }
        public Nullable<int> AccessLevel { get; set; }
        public Nullable<bool> IsHome { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedOn { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// Ope_IsSync is a nullable bool, so a row can be unsynced (false), synced (true) or unmarked
    /// (null). A filter on == false skips the null rows.
    /// </summary>
    public class OpeningSalesPurchase
    {
        public int Ope_ID { get; set; }
        public string Ope_Store_Code { get; set; }
        public Nullable<System.DateTime> Ope_FromDate { get; set; }
        public Nullable<System.DateTime> Ope_ToDate { get; set; }
        public Nullable<decimal> Ope_SalesAmt { get; set; }
        public Nullable<decimal> Ope_PurchaseAmt { get; set; }
        public Nullable<int> Ope_CreatedBy { get; set; }
        public Nullable<System.DateTime> Ope_CreatedDt { get; set; }
        public Nullable<int> Ope_UpdatedBy { get; set; }
        public Nullable<System.DateTime> Ope_UpdatedDt { get; set; }
        public Nullable<bool> Ope_IsSync { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// Month and Year are separate nullable ints with no range check, so a Month of 13 or 0 is
    /// accepted as is. Any date built from them has to validate first.
    /// </summary>
    public class Paid_Incentive
    {
        public int Id { get; set; }
        public string StoreCode { get; set; }
        public Nullable<int> Month { get; set; }
        public Nullable<int> Year { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreateDateTime { get; set; }
        public Nullable<int> UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedDateTime { get; set; }
        public Nullable<int> BatchNo { get; set; }
        public string UtcNumber { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// Pm_Id is a non-nullable int that sits beside a string Store_Code. Pm_Gender is stored as a
    /// number, and this class attaches no meaning to its values.
    /// </summary>
    public class PatientMaster_POS
    {
        public string Store_Code { get; set; }
        public int Pm_Id { get; set; }
        public string Pm_Fullname { get; set; }
        public Nullable<int> Pm_Gender { get; set; }
        public Nullable<System.DateTime> Pm_Dob { get; set; }
        public string Pm_Mob { get; set; }
        public string Pm_EmailId { get; set; }
        public string Pm_Address { get; set; }
        public Nullable<int> Pm_CreatedBy { get; set; }
        public Nullable<System.DateTime> Pm_CreatedDate { get; set; }
        public Nullable<int> Pm_UpdatedBy { get; set; }
        public Nullable<System.DateTime> Pm_UpdatedDate { get; set; }
        public Nullable<bool> Pm_IsActive { get; set; }
        public Nullable<int> Pm_Ledger_Id { get; set; }
        public string pm_AadharNo { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// Pod_Amount is nullable, so sums over these rows in C# need GetValueOrDefault to avoid a null
    /// total.
    /// </summary>
    public class PaymentOutstandingDetail
    {
        public long Pod_Id { get; set; }
        public string Pod_Store_Code { get; set; }
        public Nullable<decimal> Pod_Amount { get; set; }
        public Nullable<System.DateTime> Pod_Date { get; set; }
        public Nullable<System.DateTime> Pod_LastUpdatedDate { get; set; }
    }
}
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;
    
    /// <summary>
    /// Po_Key and Po_No are non-nullable decimals that default to 0 on a new header. Po_YearId is a
    /// decimal while DispatchHeader.Dih_YearId is a long, so comparing them needs an explicit
    /// conversion.
    /// </summary>
    public class PoHeader
    {
        public long Id { get; set; }
        public string Po_Store_Code { get; set; }
        public decimal Po_Key { get; set; }
        public decimal Po_No { get; set; }
        public Nullable<System.DateTime> Po_Date { get; set; }
        public string Po_RefNo { get; set; }
        public Nullable<System.DateTime> Po_RefDate { get; set; }
        public Nullable<int> Po_RevNo { get; set; }
        public Nullable<System.DateTime> Po_RevDate { get; set; }
        public Nullable<decimal> Po_Cate { get; set; }
        public Nullable<decimal> Po_Type1 { get; set; }
        public Nullable<decimal> Po_Type2 { get; set; }
        public Nullable<bool> Po_IsCashPurchase { get; set; }
        public Nullable<int> Po_EnqMode { get; set; }
        public string Po_QtNo { get; set; }
        public Nullable<bool> Po_IsAmmendment { get; set; }
        public Nullable<long> Po_VenId { get; set; }
        public Nullable<long> Po_VenAddId { get; set; }
        public Nullable<System.DateTime> Po_DelDate { get; set; }
        public Nullable<decimal> Po_Cur { get; set; }
        public Nullable<decimal> Po_ExchRate { get; set; }
        public Nullable<decimal> Po_BasicVal { get; set; }
        /// <summary>
        /// Po_Disc, Po_Disc_Val, Po_BasicVal and Po_TotVal are stored independently. Changing one
        /// does not update the others, so all of them must be set together.
        /// </summary>
        public Nullable<decimal> Po_Disc { get; set; }
        public Nullable<decimal> Po_Disc_Val { get; set; }
        public Nullable<decimal> Po_TotVal { get; set; }
        public string Po_Annexure { get; set; }
        public string Po_CoverLetter { get; set; }
        public string Po_Remarks { get; set; }
        public string Po_PaymentTerms { get; set; }
        public Nullable<int> Po_CreditDays { get; set; }
        public Nullable<long> Po_BmId { get; set; }
        public Nullable<decimal> Po_YearId { get; set; }
        public Nullable<int> Po_AuthId { get; set; }
        public Nullable<System.DateTime> Po_AuthDate { get; set; }
        public Nullable<int> Po_CreatedBy { get; set; }
        public Nullable<System.DateTime> Po_CreatedDt { get; set; }
        public Nullable<int> Po_UpdatedBy { get; set; }
        public Nullable<System.DateTime> Po_UpdatedDt { get; set; }
        public string Po_Sales_Order_No { get; set; }
        public Nullable<int> ApproveUserId { get; set; }
        public Nullable<System.DateTime> DateOfApprovedOrReject { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// StatusMarkAs is a nullable short code, and this class gives no meaning to its values.
        /// </summary>
        public Nullable<short> StatusMarkAs { get; set; }
        public string Po_Ven_Code { get; set; }
        public Nullable<int> StatusReasonId { get; set; }
        public Nullable<System.DateTime> Po_SyncDate { get; set; }
        public string Po_StatusTable { get; set; }
    }
}
