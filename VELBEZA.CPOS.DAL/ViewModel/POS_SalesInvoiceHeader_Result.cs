/*
 * Extends Store_Detail with one sales invoice header: number, store code, date, and the sub-total,
 * total, discount and pay amounts, all nullable.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class POS_SalesInvoiceHeader_Result : Store_Detail
    {
        public decimal? Sih_No { get; set; }
        public string Sih_Store_Code { get; set; }
        public DateTime? Sih_Date { get; set; }
        public decimal? Sih_SubTotal { get; set; }
        public decimal? Sih_Total { get; set; }
        public decimal? Sih_DiscAmount { get; set; }
        public decimal? Sih_TotalPay { get; set; }
        public int? TotalRecord { get; set; }
        /// <summary>
        /// Each Sum-prefixed field pairs with the Sih_ amount of the same suffix; they are separate
        /// properties and nothing here computes one from the other.
        /// </summary>
        public decimal? SumSih_SubTotal { get; set; }
        public decimal? SumSih_Total { get; set; }
        public decimal? SumSih_DiscAmount { get; set; }
        public decimal? SumSih_TotalPay { get; set; }

    }
}
