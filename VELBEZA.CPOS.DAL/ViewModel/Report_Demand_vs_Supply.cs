/*
 * One store and item row comparing DemandQty with SupplyQty; CurrentStock is an int while both
 * quantities are decimals.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class Report_Demand_vs_Supply
    {
        public string StoreNo { get; set; }
        public string Store_Name { get; set; }

        public long Mm_Code { get; set; }
        public string Mm_Name { get; set; }

        public decimal DemandQty { get; set; }
        public decimal SupplyQty { get; set; }

        public int CurrentStock { get; set; }
    }
}
