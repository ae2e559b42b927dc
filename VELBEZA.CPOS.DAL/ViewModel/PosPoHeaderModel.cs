/*
 * Full purchase order header: keys, order and reference dates, revision data, vendor and vendor
 * address, delivery date, currency and exchange rate, value fields, annexure, cover letter,
 * remarks, payment terms, authorisation and audit stamps. It holds data only and computes nothing.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosPoHeaderModel
    {
        /// <summary>
        /// Id, Po_Key and Po_No are the only non-nullable fields. An unset object therefore reads
        /// them as 0 and cannot mark a missing key with null.
        /// </summary>
        public long Id { get; set; }
        public string Po_Store_Code { get; set; }
        public decimal Po_Key { get; set; }
        public decimal Po_No { get; set; }
        public DateTime? Po_Date { get; set; }
        public string Po_RefNo { get; set; }
        public DateTime? Po_RefDate { get; set; }
        public int? Po_RevNo { get; set; }
        public DateTime? Po_RevDate { get; set; }
        public decimal? Po_Cate { get; set; }
        public decimal? Po_Type1 { get; set; }
        public decimal? Po_Type2 { get; set; }
        public bool? Po_IsCashPurchase { get; set; }
        public int? Po_EnqMode { get; set; }
        public string Po_QtNo { get; set; }
        public bool? Po_IsAmmendment { get; set; }
        /// <summary>
        /// The vendor appears twice, as the numeric Po_VenId and as the string Po_Ven_Code at the
        /// end, and nothing here keeps the two in step.
        /// </summary>
        public long? Po_VenId { get; set; }
        public long? Po_VenAddId { get; set; }
        public DateTime? Po_DelDate { get; set; }
        public decimal? Po_Cur { get; set; }
        public decimal? Po_ExchRate { get; set; }
        /// <summary>
        /// Po_BasicVal, Po_Disc, Po_Disc_Val and Po_TotVal are stored side by side. The class
        /// derives none of them from the others, so the caller has to keep them consistent.
        /// </summary>
        public decimal? Po_BasicVal { get; set; }
        public decimal? Po_Disc { get; set; }
        public decimal? Po_Disc_Val { get; set; }
        public decimal? Po_TotVal { get; set; }
        public string Po_Annexure { get; set; }
        public string Po_CoverLetter { get; set; }
        public string Po_Remarks { get; set; }
        public string Po_PaymentTerms { get; set; }
        public int? Po_CreditDays { get; set; }
        public long? Po_BmId { get; set; }
        public decimal? Po_YearId { get; set; }
        public int? Po_AuthId { get; set; }
        public DateTime? Po_AuthDate { get; set; }
        public int? Po_CreatedBy { get; set; }
        public DateTime? Po_CreatedDt { get; set; }
        public int? Po_UpdatedBy { get; set; }
        public DateTime? Po_UpdatedDt { get; set; }
        public string Po_Ven_Code { get; set; }
    }
}
