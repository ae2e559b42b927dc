/*
 * Groups purchase return headers and details in two separate lists, both null until assigned.
 */
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PurchaseReturnModel
    {
        public List<PurchaseReturnHeaderModel> PrHeaders { get; set; }
        public List<PurchaseReturnDetailModel> PrDetails { get; set; }
    }
}
