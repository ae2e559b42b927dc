/*
 * Shapes the data for printing an invoice. EWayBillHeader is one flat row that puts branch, store,
 * party, transport, e-invoice and tax values beside product, batch, quantity and rate values.
 * EWayBillTax holds a set of tax amounts: taxable amount, SGST, CGST, IGST and cess. EInvoicePrint
 * bundles a StoreInfo with one list of each, so one object carries everything a print needs. Every
 * member in these classes is an auto-property with no logic. Nullable types let absent values stay
 * null instead of reading as zero.
 */
using System;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// Class For Generating EWay Bill
    /// </summary>
    public class EWayBillHeader
    {

        

        /// <summary>
        /// SR_NO is nullable, so a row can exist without a serial value; nothing here assigns or
        /// orders it.
        /// </summary>
        public long? SR_NO { get; set; }
        /// <summary>
        /// Id 
        /// </summary>
        public Nullable<long> Sid_Key { get; set; }
        public Nullable<long> Sid_Sih_Key { get; set; }
        public Nullable<int> Sid_SrNo { get; set; }
        public Nullable<long> Sid_Mm_Id { get; set; }
        public string sid_HsnCode { get; set; }
        /// <summary>
        /// Sih_No is a nullable decimal rather than a string or integer, so any formatting for
        /// display is left to the code that prints it.
        /// </summary>
        public Nullable<decimal> Sih_No { get; set; }
        public Nullable<decimal> Sid_MRP { get; set; }
        public string Sid_BatchNo { get; set; }
        public Nullable<System.DateTime> Sid_ExpDate { get; set; }
        public Nullable<decimal> Sid_Qty { get; set; }
        public Nullable<decimal> Sid_FreeQty { get; set; }
        public Nullable<decimal> Sid_Rate { get; set; }
        public Nullable<decimal> Sid_SubTotal { get; set; }
        public Nullable<decimal> Sid_Total { get; set; }
        public Nullable<System.DateTime> Sid_MnfDate { get; set; }
        public Nullable<decimal> Sid_Disc { get; set; }
        public Nullable<decimal> Sid_DiscAmount { get; set; }
        public string Mm_Code { get; set; }
        public string MedicineName { get; set; }
        public string Uom_Name { get; set; }
        public string Sih_PatientName { get; set; }
        public string Sih_PatientMob { get; set; }
        public string Sih_DoctorName { get; set; }
        public Nullable<System.DateTime> Sih_Date { get; set; }
        public Nullable<decimal> Sih_DiscAmount { get; set; }
        public Nullable<decimal> Sih_SubTotal { get; set; }
        public Nullable<decimal> Sih_Total { get; set; }
        public Nullable<bool> Sih_IsOriginal { get; set; }
        public string Print_Status { get; set; }
        public Nullable<decimal> OtherBrandRate { get; set; }
        public string Branch_Name { get; set; }
        public string BranchAddress { get; set; }
        /// <summary>
        /// Raw image bytes, null unless the caller loads them; the class does not check size or
        /// format.
        /// </summary>
        public byte[] BranchLogo { get; set; }
        public string BranchGSTNO { get; set; }
        public string BranchCity { get; set; }
        public string sid_PackSize { get; set; }
        public Nullable<decimal> TAX { get; set; }
        /// <summary>
        /// Each tax amount and its percentage are separate properties. Setting SGSTPer does not
        /// recompute SGST, so whoever fills a row must keep each pair consistent.
        /// </summary>
        public Nullable<decimal> SGST { get; set; }
        public Nullable<decimal> CGST { get; set; }
        public Nullable<decimal> IGST { get; set; }
        public Nullable<decimal> SGSTPer { get; set; }
        public Nullable<decimal> CGSTPer { get; set; }
        public Nullable<decimal> IGSTPer { get; set; }
        public Nullable<decimal> TaxPer { get; set; }
        public string BillType { get; set; }
        public string DrugLic { get; set; }
        public string GstNo { get; set; }
        public string Store_Code { get; set; }
        public string ContactPerson { get; set; }
        public string Sih_LR_NO { get; set; }
        public Nullable<System.DateTime> Sih_Lr_Date { get; set; }
        public string Sih_Transporter_Name { get; set; }
        /// <summary>
        /// Unlike its nullable neighbours this is a plain int, so an unset value reads as 0 rather
        /// than null.
        /// </summary>
        public int Sih_No_Of_Cases { get; set; }
        public Nullable<decimal> Sih_Freight_Amount { get; set; }
        public string CopyType { get; set; }
        /// <summary>
        /// CopyOrder is non-nullable and defaults to 0, so rows left unset all share the same order
        /// value.
        /// </summary>
        public int CopyOrder { get; set; }
        public string StoreCity { get; set; }
        /// <summary>
        /// Nothing here derives this text from Sih_Total, so it must be set separately and kept in
        /// step with the totals.
        /// </summary>
        public string AmtInWords { get; set; }
        public string Pm_Address { get; set; }
        public string Pm_Mob { get; set; }
        public string Pm_PanNo { get; set; }
        public string Store_MobNo { get; set; }
        public string Email_ID { get; set; }
        public decimal? CESS { get; set; }
        public decimal? CessPer { get; set; }
        public string EI_TRANS_NAME { get; set; }
        public string EI_LR_NO { get; set; }
        public DateTime? EI_LR_DT { get; set; }
        public string EI_VEH_NO { get; set; }
        public string EI_EWB_NO { get; set; }
        public DateTime? EI_EWB_DT { get; set; }
        public string EI_ACK_NO { get; set; }
        public string EI_IRN_NO { get; set; }
        public string QR_CODE { get; set; }
    }

    /// <summary>
    /// No calculation links TaxableAmt to the tax amounts; each value is stored exactly as
    /// assigned.
    /// </summary>
    public class EWayBillTax
    {
        public decimal? TaxVal { get; set; }
        public decimal? TaxableAmt { get; set; }
        public decimal? SGSTAmt { get; set; }
        public decimal? CGSTAmt { get; set; }
        public decimal? IGSTAmt { get; set; }
        public decimal? CESSAmt { get; set; }
        public decimal? CessPer { get; set; }

    }
    /// <summary>
    /// Both lists start as null. A caller must assign them before enumerating, or the enumeration
    /// throws.
    /// </summary>
    public class EInvoicePrint
    {
        public StoreInfo objStoreInfo { get; set; }
        public List<EWayBillHeader> lstEWayBill { get; set; }
        public List<EWayBillTax> lstEwayBillTax { get; set; }
    }
}
