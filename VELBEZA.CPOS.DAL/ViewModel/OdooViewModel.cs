/*
 * Plain property bags with no behaviour: two invoice shapes, each a header that holds a list of
 * line items, several small response types that pair a local key with an ERPId, a store-product
 * mapping record and a sync envelope. A header owns its lines through a list property, so a whole
 * invoice moves as one object graph. Only the response headers create their list in a constructor.
 * The request headers leave theirs null until a caller assigns one, so code that reads
 * OdooSalesInvoiceItemDetail or OdooSalesInvoiceItemDetailNew must allow for null.
 */
using System;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// Flat invoice header that holds the invoice columns (Sih_ prefix) and the customer columns
    /// (Pm_ prefix) side by side, with no nested customer object. Sih_Pm_Id and Pm_Id are separate
    /// properties, as are Sih_Store_Code and Store_Code, and nothing in the class keeps either pair
    /// equal.
    /// </summary>
    public class OdooSalesInvoiceHeaderNewVM
    {
        public long? Sih_Key { get; set; }
        public long? Sih_No { get; set; }
        public string Sih_Store_Code { get; set; }
        public DateTime? Sih_Date { get; set; }
        public int? Sih_Invtype { get; set; }
        public long? Sih_Pm_Id { get; set; }
        public long? Sih_Dm_Id { get; set; }
        public int? Sih_GstType { get; set; }
        public int? Sih_RateType { get; set; }
        public long? Sih_SubTotal { get; set; }
        public decimal? Sih_Total { get; set; }
        public DateTime? Sih_CreatedDate { get; set; }
        public DateTime? Sih_UpdatedOn { get; set; }
        public long? Sih_YearId { get; set; }
        public decimal? Sih_Disc { get; set; }
        public decimal? Sih_DiscAmount { get; set; }
        public string Sih_Status { get; set; }
        public int? Sih_BranchId { get; set; }
        public decimal? Sih_CardPay { get; set; }
        public decimal? Sih_CashPay { get; set; }
        public decimal? Sih_TotalPay { get; set; }
        public bool? Sih_IsCreditBill { get; set; }
        public int? Sih_AccId { get; set; }
        public int? Sih_BookId { get; set; }
        public DateTime? Sih_DueDate { get; set; }
        public bool? Sih_IsOriginal { get; set; }
        public string Sih_CardRemarks { get; set; }
        public string Sih_Remark { get; set; }
        public string Sih_Cust_Code { get; set; }
        public decimal? Sih_Sgst_Amt { get; set; }
        public decimal? Sih_Cgst_Amt { get; set; }
        public decimal? Sih_Igst_Amt { get; set; }
        public decimal? Sih_Cess_Amt { get; set; }
        public decimal? Sih_Total_Tax { get; set; }
        public string Sih_Transporter_Name { get; set; }
        public string Sih_Lr_No { get; set; }
        public DateTime? Sih_Lr_Date { get; set; }
        public decimal? Sih_ExtraCharge { get; set; }
        public decimal? Sih_Freight_Amount { get; set; }

        /// <summary>
        /// From Store_Code to Pm_IsActive the fields repeat the columns of PatientMaster_POSModel.
        /// Pm_Id here is long? while the patient model's is a plain int, so copying a value back
        /// needs a narrowing cast.
        /// </summary>
        public string Store_Code { get; set; }
        public long? Pm_Id { get; set; }
        public string Pm_Fullname { get; set; }
        public int? Pm_Gender { get; set; }
        public DateTime? Pm_Dob { get; set; }
        public string Pm_Mob { get; set; }
        public string Pm_EmailId { get; set; }
        public string Pm_Address { get; set; }
        public string pm_AadharNo { get; set; }
        public DateTime? Pm_CreatedDate { get; set; }
        public DateTime? Pm_UpdatedDate { get; set; }
        public bool? Pm_IsActive { get; set; }

        public decimal? Sih_PosPoKey { get; set; }
        public int? Sih_SchemeId { get; set; }
        public string Sih_PoKeys { get; set; }
        public int? Sih_No_Of_Cases { get; set; }
        public float? Sih_Freight_Weight { get; set; }
        public decimal? OodoId { get; set; }
        public string Sih_Vehicle_No { get; set; }
        public string Sih_Vehicle_Type { get; set; }
        public int? Sih_Trans_Mode { get; set; }
        public string Sih_RefNo { get; set; }  

        /// <summary>
        /// Lines of this header, null until assigned because the class has no constructor. Each
        /// line's Sid_Sih_Key is set on its own, so whoever fills the list has to match it to
        /// Sih_Key.
        /// </summary>
        public List<OdooSalesInvoiceItemDetailNewVM> OdooSalesInvoiceItemDetailNew { get; set; }
    }
    /// <summary>
    /// One invoice line in the same prefixed style as its header. Beside the numeric Sid_Mm_Id it
    /// also carries the item as the strings Mm_Code and Sid_ItemCode.
    /// </summary>
    public class OdooSalesInvoiceItemDetailNewVM
    {
        public long? Sid_Key { get; set; }
        public long? Sid_Sih_Key { get; set; }
        public int? Sid_SrNo { get; set; }
        public long? Sid_Mm_Id { get; set; }
        public string Mm_Code { get; set; }     // Extra Item for send to Odoo
        public decimal? Sid_MRP { get; set; }
        public string Sid_BatchNo { get; set; }
        public DateTime? Sid_ExpDate { get; set; }
        public decimal? Sid_SalesQty { get; set; }
        public decimal? Sid_SalesRate { get; set; }
        public decimal? Sid_SubTotal { get; set; }
        public decimal? Sid_Total { get; set; }
        public DateTime? Sid_MnfDate { get; set; }
        public decimal? Sid_FreeQty { get; set; }
        public decimal? Sid_Disc { get; set; }
        public decimal? Sid_DiscAmount { get; set; }
        public decimal? Sid_PurchaseQty { get; set; }
        /// <summary>
        /// Each tax comes as a percent and an amount pair, through CESS. The class derives neither
        /// from the other, so the caller has to set both consistently.
        /// </summary>
        public decimal? Sid_Sgst_Per { get; set; }
        public decimal? Sid_SGST { get; set; }
        public decimal? Sid_Cgst_Per { get; set; }
        public decimal? Sid_CGST { get; set; }
        public decimal? Sid_Igst_Per { get; set; }
        public decimal? Sid_IGST { get; set; }
        public decimal? Sid_Cess_Per { get; set; }
        public decimal? Sid_CESS { get; set; }
        public string Sid_So_No { get; set; }
        public long? Sid_PO_No { get; set; }
        public long? Sid_GrpId { get; set; }
        public string Sid_ItemCode { get; set; }
        public decimal? Sid_PiKey { get; set; }
        public decimal? Sid_PiPoKey { get; set; }
        public string Sid_PoRef { get; set; }
        /// <summary>
        /// Two discount levels, each with its own resulting rate, then Sid_FinalSalesRate. All are
        /// plain stored values and none is computed here.
        /// </summary>
        public decimal? Line1_Discount { get; set; }
        public decimal? Line2_Discount { get; set; }
        public decimal? Line1discountsalesrate { get; set; }
        public decimal? Line2discountsalesrate { get; set; }
        public decimal? Sid_FinalSalesRate { get; set; }
        public decimal? OodoId { get; set; }
        public string Sid_MnfName { get; set; }

    }
    /// <summary>
    /// Invoice header with plain names instead of prefixed columns. Key and POKey are int? while
    /// InvoiceNo is decimal?. ERPId is a non-nullable int, so an unset value reads as 0 rather than
    /// null.
    /// </summary>
    public class OdooSalesInvoiceHeaderVM
    {
        public int? Key { get; set; }
        public string StoreCode { get; set; }
        public decimal? InvoiceNo { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public string SONo { get; set; }
        public int? POKey { get; set; }
        public string PONo { get; set; }
        public decimal? SubTotal { get; set; }
        public decimal? TaxTotal { get; set; }
        public decimal? Disc { get; set; }
        public decimal? DiscountAmount { get; set; }
        public decimal? ExtraCharge { get; set; }
        public decimal? Total { get; set; }
        public decimal? SGSTTotal { get; set; }
        public decimal? CGSTTotal { get; set; }
        public decimal? IGSTTotal { get; set; }
        public string InvoiceRefNo { get; set; }
        public int ERPId { get; set; }
        public long? Store_Id { get; set; }

        /// <summary>
        /// Null until a caller assigns a list, because this class has no constructor either.
        /// </summary>
        public List<OdooSalesInvoiceItemDetailVM> OdooSalesInvoiceItemDetail { get; set; }

    }
    /// <summary>
    /// One line of OdooSalesInvoiceHeaderVM. ItemId, HeaderId, SrNo and ERPId are non-nullable ints
    /// that default to 0. Qty is int?, so this shape cannot hold a fractional quantity, unlike the
    /// decimal Sid_SalesQty on the New line.
    /// </summary>
    public class OdooSalesInvoiceItemDetailVM
    {
        public int ItemId { get; set; }
        public int HeaderId { get; set; }
        public int SrNo { get; set; }
        public string ProductCode { get; set; }
        public string BatchNo { get; set; }
        public DateTime? ManufactureDate { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public string ManufactureBy { get; set; }
        public int? Qty { get; set; }
        public decimal? SalesRate { get; set; }
        public decimal? MRP { get; set; }
        public decimal? DiscountPer { get; set; }
        public decimal? DiscountAmount { get; set; }
        public decimal? SubTotal { get; set; }
        public decimal? TaxTotal { get; set; }
        public decimal? Total { get; set; }
        public decimal? SGSTPer { get; set; }
        public decimal? SGSTAmount { get; set; }
        public decimal? CGSTPer { get; set; }
        public decimal? CGSTAmount { get; set; }
        public decimal? IGSTPer { get; set; }
        public decimal? IGSTAmount { get; set; }
        public int ERPId { get; set; }
    }
    /// <summary>
    /// Result for one invoice: a Key and ERPId for the header and a list of per-line results. The
    /// constructor creates the list, so a newly constructed response has an empty, non-null list
    /// that lines can be added to at once.
    /// </summary>
    public class OdooSalesInvoiceHeaderResponse
    {
        public OdooSalesInvoiceHeaderResponse()
        {
            odooSalesInvoiceItemDetailResponse = new List<OdooSalesInvoiceItemDetailResponse>();
        }
        public int Key { get; set; }
        public int ERPId { get; set; }
        public List<OdooSalesInvoiceItemDetailResponse> odooSalesInvoiceItemDetailResponse { get; set; }
    }
    public class OdooSalesInvoiceItemDetailResponse
    {
        public OdooSalesInvoiceItemDetailResponse()
        {
        }
        /// <summary>
        /// Pairs a line Id with an ERPId, and both default to 0.
        /// </summary>
        public int Id { get; set; }
        public int ERPId { get; set; }
    }
    /// <summary>
    /// The same pattern for the New invoice shape. It is keyed by a decimal Sih_Key, although the
    /// request's Sih_Key is long?, and it has no header-level ERPId. Its list is created in the
    /// constructor, as in the response above.
    /// </summary>
    public class OdooSalesInvoiceHeaderNewResponse
    {
        public OdooSalesInvoiceHeaderNewResponse()
        {
            odooSalesInvoiceItemDetailNewResponse = new List<OdooSalesInvoiceItemDetailNewResponse>();
        }
        public decimal Sih_Key { get; set; }
        public List<OdooSalesInvoiceItemDetailNewResponse> odooSalesInvoiceItemDetailNewResponse { get; set; }
    }
    public class OdooSalesInvoiceItemDetailNewResponse
    {
        public OdooSalesInvoiceItemDetailNewResponse()
        {
        }
        /// <summary>
        /// Each line result repeats the decimal Sih_Key instead of holding a line id, so within one
        /// invoice the results differ only by ERPId.
        /// </summary>
        public decimal Sih_Key { get; set; }
        public int ERPId { get; set; }
    }
    /// <summary>
    /// Store address and store detail results follow the same pattern of a local id paired with an
    /// ERPId, both non-nullable ints.
    /// </summary>
    public class OdooStoreAddressResponse
    {
        public int Id { get; set; }
        public int ERPId { get; set; }
    }
    public class OdooStoreDetailResponse
    {
        public int StoreId { get; set; }
        public int ERPId { get; set; }
    }
    // Store Product Mapping Send (POSToOdoo)
    public class OdooStoreProductMappingVM
    {
        /// <summary>
        /// Id is nullable while ERPId is not, so a mapping can be sent with no Id, but it always
        /// carries an ERPId, which is 0 if never set.
        /// </summary>
        public int? Id { get; set; }
        public string StoreCode { get; set; }
        public string ProductCode { get; set; }
        public int ERPId { get; set; }
    }
    public class OdooStoreProductMappingResponse
    {
        public int Id { get; set; }
        public int ERPId { get; set; }
    }
    /// <summary>
    /// Envelope that pairs an OdooSyncType with a payload typed as object. Nothing in the class
    /// ties Type to the runtime type of Data, so whoever fills and reads it must keep the two
    /// consistent before casting Data.
    /// </summary>
    public class OdooSyncModel
    {
        public OdooSyncType Type { get; set; }
        public object Data { get; set; }
    }
}
