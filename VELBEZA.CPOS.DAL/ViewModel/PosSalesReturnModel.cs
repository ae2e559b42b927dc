/*
 * Extends Store_Detail with sales return header fields; it holds Srh_SihNo instead of a key, and
 * Srh_CustId is a nullable int here.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosSalesReturnModel : Store_Detail
    {
        public decimal? Srh_No { get; set; }
        public string Srh_Store_Code { get; set; }
        public DateTime? Srh_Date { get; set; }
        public string Srh_RefNo { get; set; }
        public DateTime? Srh_RefDate { get; set; }
        public decimal? Srh_SihNo { get; set; }
        public string Srh_Remarks { get; set; }
        public decimal? Srh_Total { get; set; }
        public int? Srh_CustId { get; set; }
    }
}
