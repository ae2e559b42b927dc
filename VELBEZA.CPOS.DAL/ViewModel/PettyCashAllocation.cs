/*
 * Pairs a store code with a petty cash amount.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PettyCashAllocation
    {
        public string storeCode { get; set; }
        public decimal amount { get; set; }
    }
}
