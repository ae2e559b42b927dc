/*
 * Returns store-vendor mappings together with petty cash allocation records.
 */
using System;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PettyCashResponse
    {
        public List<StoreVendorMapping> storeCodes { get; set; }
        public List<pettyCashAllocation> DailyStoreExpenseAllocation { get; set; }
    }

    /// <summary>
    /// Differs from PettyCashAllocation only in letter case; C# treats the two as distinct types.
    /// </summary>
    public class pettyCashAllocation
    {
        public long dsea_id { get; set; }
        public string dsea_storeCode { get; set; }
        public System.DateTime? dsea_CreatedDt { get; set; }
        public decimal? dsea_allocatedAmt { get; set; }
    }
}
