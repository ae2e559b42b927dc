using System;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// Both lists are typed as Object, so their items have no compile-time shape.
    /// </summary>
    public class ReturnBatchData
    {
        /// <summary>
        /// ItemList for return 
        /// </summary>
        public List<Object> ItemList { get; set; }
        /// <summary>
        /// BatchList for return
        /// </summary>
        public List<Object> BatchList { get; set; }
    }
}
