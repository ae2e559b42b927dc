/*
 * Holds one cash book line under a header; accept and reject are separate flags that nothing here
 * keeps exclusive.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class CashBookDetail
    {
        public bool accept { get; set; }
        public decimal amount { get; set; }
        public string categoryName { get; set; }
        public long cposDetailId { get; set; }
        public long cposHeaderId { get; set; }
        public string reason { get; set; }
        public bool reject { get; set; }

    }
}
