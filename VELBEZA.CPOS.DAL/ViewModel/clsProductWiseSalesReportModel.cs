/*
 * Filters a product-wise sales report by page, month and year, state, district, category and
 * rcategory, storeCode and rstoreCode, two active flags, product category and code, date range and
 * invoice status.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class clsProductWiseSalesReportModel
    {
        /// <summary>
        /// Only pageId is a non-nullable value; every other filter is nullable or a string, so an
        /// unset one reads as null.
        /// </summary>
        public int pageId { get; set; }
        public DateTime? monthYear { get; set; }
        public string state { get; set; }
        public string district { get; set; }
        public string category { get; set; }
        public string rcategory { get; set; }
        public string storeCode { get; set; }
        public string rstoreCode { get; set; }
        public bool? isactivestore { get; set; }
        public bool? isactiveretail { get; set; }
        public string productCategory { get; set; }
        public string productCode { get; set; }
        public DateTime? fromdate { get; set; }
        public DateTime? todate { get; set; }
        public int? salesInvoiceStatus { get; set; }
    }
}
