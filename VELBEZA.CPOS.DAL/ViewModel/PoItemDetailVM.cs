/*
 * Extends PoItemDetail with dispatch and available quantities for an order item, plus nullable
 * sums and per-warehouse quantity fields.
 */
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.DBHelper;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PoItemDetailVM : PoItemDetail
    {
        /// <summary>
        /// DispatchQuantity and AvailableQuantity are nullable ints, while their Sum-prefixed
        /// counterparts below are nullable decimals.
        /// </summary>
        public int? DispatchQuantity { get; set; }
        public int? AvailableQuantity { get; set; }

        public decimal? SumDIS_QTY { get; set; }
        public decimal? SumAvailableQuantity { get; set; }
        public decimal? SumPi_Qty { get; set; }
        public decimal? suratwhqty { get; set; }
        public decimal? bilaspurwhqty { get; set; }
        public decimal? suratstkqty { get; set; }
        public decimal? bilaspurstkqty { get; set; }
        public decimal? homebranchwarehouse { get; set; }

    }
}
