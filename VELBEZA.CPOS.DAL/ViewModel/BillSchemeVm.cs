/*
 * Holds a bill scheme's store type, bill value, item code, free quantity, date range and active
 * flag, with its list of store codes and display text for the item name and active state.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    using System;
    using System.Collections.Generic;

    public class BillSchemeStores
    {
        public string Bss_StoreCode { get; set; }
}
    public class BillSchemeMasterVM
    {
        public int? TotalRecord { get; set; }
        /// <summary>
        /// Not initialized, so it is null until a caller assigns a list.
        /// </summary>
        public List<BillSchemeStores> objBillSchemeStores
        { get; set; }


        public long Id { get; set; }
        public string Bsm_StoreType { get; set; }
        public long Bsm_No { get; set; }       
        public decimal Bsm_BillValue { get; set; }        
        public string Bsm_ItemCode { get; set; }        
        public short Bsm_FreeQty { get; set; }        
        public DateTime Bsm_FromDate_For_Edit { get; set; }
        public DateTime Bsm_FromDate { get; set; }
        public DateTime Bsm_ToDate { get; set; }
        public bool Bsm_IsActive { get; set; }

        public string Mm_Name { get; set; }
        public string IsActiveName { get; set; }
    }

}
