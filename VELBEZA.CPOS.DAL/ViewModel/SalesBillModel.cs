/*
 * Holds a store bill summary whose number, date and amounts are all kept as strings.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
   public class SalesBillModel
    {
        public string StoreCode { get; set; }
        public string BillNo { get; set; }
        public string BillDate { get; set; }
        public string Amount { get; set; }
        public string SavedMoney { get; set; }
    }
}
