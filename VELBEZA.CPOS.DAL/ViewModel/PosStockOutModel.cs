/*
 * Pairs stock-out headers with detail lines as two separate sequences; details reference headers
 * through Stod_Stoh_Key.
 */
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosStockOutModel
    {
        public IEnumerable<PosStockOutHeaderModel> StockOutHeader { get; set; }

        public IEnumerable<PosStockOutDetailModel> StockOutDetail { get; set; }
    }
}
