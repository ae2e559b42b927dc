/*
 * A store's detail row plus its invoice rows, held as untyped objects.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System.Collections.Generic;

namespace VELBEZA.CPOS.BAL.ReturnPolicyHeader
{
    public class StoreData
    {
        public object StoreDetail { get; set; }
        public List<object> InvoiceDetail { get; set; }
    }
}
