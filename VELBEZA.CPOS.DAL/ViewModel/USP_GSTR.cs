/*
 * One bill row for a GST report: store, bill number and date, party, sub-total, SGST, CGST, IGST,
 * tax and total amounts, plus TotalRecord; every value may be null.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class USP_GSTR
    {
        public string StoreCode { get; set; }
        public decimal? BillNo { get; set; }
        public DateTime? BillDate { get; set; }
        public string PartyName { get; set; }
        public decimal? SubTotal { get; set; }
        public decimal? SGST { get; set; }
        public decimal? CGST { get; set; }
        public decimal? IGST { get; set; }
        public decimal? TaxAmount { get; set; }
       public decimal? TotalAmount { get; set; }
        public int? TotalRecord { get; set; }
    }
}
