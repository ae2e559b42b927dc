using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// Describes one item in a scheme detail: its id, the parent detail id, mm code, MM_MRP, batch,
    /// category with its id, and name.
    /// </summary>
    public class clsSchemeDetailItemViewModel
    {

        public Nullable<long> schDetItmId { get; set; }


        public Nullable<long> schDetItm_SCDeatilID { get; set; }


        public string mm_Code { get; set; }


        public Nullable<decimal> MM_MRP { get; set; }


        public string mm_Batch { get; set; }


        public string mm_Category { get; set; }
        public Nullable<long> mm_cat_id { get; set; }


        public string mm_name { get; set; }
    }
}
