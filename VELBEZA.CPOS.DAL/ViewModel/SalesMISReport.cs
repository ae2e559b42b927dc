/*
 * Holds one row of a sales report tracing a purchase order to its customer, item counts, status,
 * dispatch, invoice and courier details. It mirrors CPOSSalesMISReport, with customer, invoice and
 * courier names in place of store and Sih_ fields, and without Email_ID or Mobile_No.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class SalesMISReport
    {
        public string WH { get; set; }
        public Decimal Po_No { get; set; }
        public string OrderFrom { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? ApproveDate { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string Pincode { get; set; }
        public string SalesOrderNo { get; set; }
        public int? OrderItems { get; set; }
        /// <summary>
        /// AvailableItems, Diffrence, NOOfCases and Weight are non-nullable, so missing values read
        /// as 0.
        /// </summary>
        public int AvailableItems { get; set; }
        public int? DispatchItems { get; set; }
        public int Diffrence { get; set; }
        public string DiffrenceRemarks { get; set; }
        public string Status { get; set; }
        public DateTime? DispatchDate { get; set; }
        public decimal? InvoiceNo { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public decimal? InvoiceAmount { get; set; }
        public string CourierName { get; set; }
        public string DocketNo { get; set; }
        public int NOOfCases { get; set; }
        public int Weight { get; set; }
        public string ModeOfTransport { get; set; }
        public string Remarks { get; set; }
        public int? TotalRecord { get; set; }
        public string WHRemarks { get; set; }
    }
}
