/*
 * Header of a sales return: number, date, reference, linked Srh_SihKey, remarks, branch, year,
 * total, customer and store code. Unlike PosSalesReturnModel it has Srh_Id and Srh_SihKey, and its
 * Srh_CustId is a decimal rather than an int.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosSalesReturnHeaderModel
    {

        public Int64? Srh_Id { get; set; }
        public decimal? Srh_No { get; set; }
        public DateTime? Srh_Date { get; set; }
        public string Srh_RefNo { get; set; }
        public DateTime? Srh_RefDate { get; set; }
        public long? Srh_SihKey { get; set; }
        public string Srh_Remarks { get; set; }
        public long? Srh_BranchId { get; set; }
        public long? Srh_YearId { get; set; }
        public decimal? Srh_Total { get; set; }
        public decimal? Srh_CustId { get; set; }
        public string Srh_Store_Code { get; set; }
    }
}
