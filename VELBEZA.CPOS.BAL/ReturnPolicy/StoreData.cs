/*
 * Carries a store's detail row and its invoice rows from GetStoreDetail's two result sets.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System.Collections.Generic;

namespace VELBEZA.CPOS.BAL.ReturnPolicy
{
    public class StoreData
    {
        public object StoreDetail { get; set; }
        public List<object> InvoiceDetail { get; set; }
    }
}
