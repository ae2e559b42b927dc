using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// Used for the Store Adjustment
    /// </summary>
    public class StoreAdjustmentDto {

        /// <summary>
        /// Used for the Store Codes
        /// </summary>
        public List<string> StoreCode { get; set; }
    }
}
