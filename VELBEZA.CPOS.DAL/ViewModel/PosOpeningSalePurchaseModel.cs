/*
 * Opening sales and purchase amounts for a store over a from-to date range, with created and
 * updated audit fields. Ope_IsSync is a nullable flag, so null stays distinct from false.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosOpeningSalePurchaseModel
    {
        public int Ope_ID { get; set; }
        public string Ope_Store_Code { get; set; }
        public DateTime? Ope_FromDate { get; set; }
        public DateTime? Ope_ToDate { get; set; }
        public decimal? Ope_SalesAmt { get; set; }
        public decimal? Ope_PurchaseAmt { get; set; }
        public int? Ope_CreatedBy { get; set; }
        public DateTime? Ope_CreatedDt { get; set; }
        public int? Ope_UpdatedBy { get; set; }
        public DateTime? Ope_UpdatedDt { get; set; }
        public bool? Ope_IsSync { get; set; }
    }
}
