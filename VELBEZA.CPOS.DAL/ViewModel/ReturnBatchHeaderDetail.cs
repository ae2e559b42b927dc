/*
 * Collects a return header as an untyped Object, its store details, and untyped lists for header
 * mapping, items and batches.
 */
using System;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class ReturnBatchHeaderDetail
    {
        public Object ReturnHeader { get; set; }

        public List<StoreCodeWiseAllData> StoreDetails { get; set; }

        public List<Object> ReturnHeaderMapping { get; set; }

        public List<Object> ItemList { get; set; }

        public List<Object> BatchList { get; set; }

    }
}
