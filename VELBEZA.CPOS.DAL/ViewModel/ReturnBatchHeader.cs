/*
 * Carries the search and approval state of a batch return: date range, type, search text, the
 * chosen stores as StoreCodeWiseAllData, batch and item filters, and the ReturnBatchDetail items.
 * StoreWiseStateCityData and StoreCodeWiseAllData are selectable entries whose constructors start
 * them unselected.
 */
using System;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class ReturnBatchHeader
    {
        public int? Id { get; set; }

        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

		/// <summary>
		/// Type is not nullable, so an instance always holds some ReturnBatchType value.
		/// </summary>
		public ReturnBatchType Type { get; set; }

		public string SearchData { get; set; }

		public List<StoreCodeWiseAllData> SearchstoreData { get; set; }

        public bool? IsApprove { get; set; }

        public int? ApprovedBy { get; set; }

        public string SearchBatchNo { get; set; }

        public string SearchItemCode { get; set; }

        public List<ReturnBatchDetail> ReturnBatchDetail { get; set; }
    }

    public class ReturnBatchDetail
    {
        public ReturnBatchDetail()
        {
            BatchNo = Name;
        }

        public string ItemCode { get; set; } 

        public string ItemName { get; set; }

        public string BatchNo { get; set; }

        public string Name { get; set; }

    }

    public class StoreWiseStateCityData
    {
        public StoreWiseStateCityData()
        {
            selected = false;
            name = string.Empty;
        }

        public string name { get; set; }


        public bool? selected { get; set; }
    }
    public class StoreCodeWiseAllData
    {
        public StoreCodeWiseAllData()
        {
            // storecode, State and District start as empty strings, but Storecategory is left
            // null, so readers of it must allow for null.
            selected = false;
            storecode = string.Empty;
            State = string.Empty;
            District = string.Empty;
        }

        public string storecode { get; set; }

        public string State { get; set; }

        public string District { get; set; }

        public bool? selected { get; set; }

        public string Storecategory { get; set; }
    }
}
