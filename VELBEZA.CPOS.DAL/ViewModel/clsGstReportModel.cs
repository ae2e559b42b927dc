/*
 * Requests a report for one store over a date range whose dates are non-nullable.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class clsGstReportModel
    {
        public string storeCode { get; set; }
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
    }
}
