/*
 * Pairs one purchase order header with its list of item detail rows.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using System.Collections.Generic;

namespace VELBEZA.CPOS.BAL.PurchaseOrder
{
    public class PoHeadersVM
    {
        public PoHeader poheader { get; set; }

        public List<PoItemDetail> podetails { get; set; }
    }
}
