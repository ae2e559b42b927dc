/*
 * Extends Store_Detail_Clone with nullable flags, a LeadTime and a list of StoreDocumentLibrary
 * entries, each tying a store code and document id to a file path.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
  public class StoreDeatailModel: Store_Detail_Clone
    {
        /// <summary>
        /// std starts as an empty list, so entries can be added without a null check.
        /// </summary>
        public StoreDeatailModel()
        {
            std = new List<StoreDocumentLibrary>();
            
        }
        public bool? IsBlocked { get; set; }

        public bool? AllowStockAdjust { get; set; }

        public List<StoreDocumentLibrary> std { get; set; }

        public int? LeadTime { get; set; }

        public string store_DrugLice21F { get; set; }

        public bool? IsLineDiscAllowed { get; set; }

        public bool? IsUniversalDiscAllowed { get; set; }

        public bool? store_schememandatory { get; set; }
    }
    public class StoreDocumentLibrary
    {
        public string Sd_StoreCode { get; set; }
        public int? Sd_Doc_ID { get; set; }

        public string Sd_DocPath { get; set; }
    }
}
