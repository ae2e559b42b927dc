/*
 * Filters a batch-wise sales report by state, store, store category, mmCodes, optional date range,
 * tertiary flag and retailer store code.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class clsBatchWiseSalesReport
    {
        public string state { get; set; }
        public string storeCode { get; set; }
        public string storeCategory { get; set; }
        public string mmCodes { get; set; }

        public DateTime? fromDate { get; set; }
        public DateTime? toDate { get; set; }
        public bool? isTertiary { get; set; }
        public string retailerstoreCode { get; set; }
    }
}
