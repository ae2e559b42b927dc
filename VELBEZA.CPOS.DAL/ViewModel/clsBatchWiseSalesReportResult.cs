/*
 * Holds one batch row with user, store, mmCode and batch number; dates appear both as nullable
 * DateTime and as the expfromDate and exptoDate strings.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class clsBatchWiseSalesReportResult
    {
        public long? UserId { get; set; }
        public string store { get; set; }
        public string mmCode { get; set; }
        public string mmBatchNo { get; set; }

        public DateTime?  fromDate { get; set; }
        public DateTime?  toDate { get; set; }
        public string expfromDate { get; set; }
        public string exptoDate { get; set; }

        public string retailerstoreCode { get; set; }
    }
}
