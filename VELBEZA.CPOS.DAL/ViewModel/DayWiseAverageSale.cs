/*
 * One day of sales figures; SalesDate is held as a string, not a DateTime, and no field may be
 * null.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class DayWiseAverageSale
    {
        public string SalesDate { get; set; }
        public decimal SalesTotal { get; set; }
        public decimal Avg_Sales { get; set; }
        public long StoreCount { get; set; }
        public decimal Week_Avg { get; set; }

    }
}
