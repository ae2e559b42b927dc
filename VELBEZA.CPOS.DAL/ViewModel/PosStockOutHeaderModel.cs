/*
 * Header of a stock-out: key, number, the from and to sides as strings, date, year, status and
 * remarks, every field nullable.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosStockOutHeaderModel
    {
        public long? Stoh_Key { get; set; }
        public decimal? Stoh_No { get; set; }
        public string Stoh_From { get; set; }
        public DateTime? Stoh_Date { get; set; }
        public string Stoh_To { get; set; }
        public int? Stoh_YearId { get; set; }
        public string Stoh_Status { get; set; }
        public string Stoh_Remarks { get; set; }
    }
}
