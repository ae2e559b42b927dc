/*
 * Bundles a sequence of purchase order headers with a sequence of purchase details; either may be
 * null.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosPurchaseModel
    {
        public IEnumerable<PosPoHeaderModel> PoHeaders { get; set; }
        public IEnumerable<PosPurchaseDetail> PoDetails { get; set; }
    }
}
