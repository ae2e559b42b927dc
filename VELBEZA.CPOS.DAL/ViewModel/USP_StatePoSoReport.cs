/*
 * Per-state totals: purchase order count and amount, SI amount and count, and total and live store
 * counts, all nullable.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class USP_StatePoSoReport
    {
        public string State { get; set; }

        public int? TotalPO { get; set; }

        public decimal? POTotalAmount { get; set; }

        public decimal? SITotalAmount { get; set; }

        public int? SICount { get; set; }
        public int? TotalStore { get; set; }

        public int? LiveStore { get; set; }
       
    }
}
