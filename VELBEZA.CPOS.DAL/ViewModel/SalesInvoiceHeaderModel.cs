/*
 * Sales invoice header row whose dates and amounts are nullable, so an unfilled column reads null
 * rather than zero; only Sih_Key is non-nullable.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
   public class SalesInvoiceHeaderModel
    {
        public Int64 Sih_Key { get; set; } 
        public string Sih_Store_Code { get; set; } 

        public decimal? Sih_No { get; set; } 
        public DateTime? Sih_Date { get; set; } 

        public string Sih_Sales_Order_No { get; set; } 

        public string Sih_Po_No { get; set; } 
        public decimal? Sih_SubTotal { get; set; } 
        public decimal? Sih_Total { get; set; } 
        public DateTime? Sih_LastUpdated { get; set; } 
   
        public DateTime? Sih_DueDate { get; set; } 

        public decimal? Sih_Total_Tax { get; set; } 

        public string Sih_Docket_No { get; set; } 

        public string Sih_Transporter_Name { get; set; } 

        public string Sih_Lr_No { get; set; }
        /// <summary>
        /// TotalRecord and the three Sum fields carry aggregates beside the row values, so each row
        /// can also hold an overall count and totals of subtotal, tax and total.
        /// </summary>
        public int? TotalRecord { get; set; }
        public decimal? SumSih_SubTotal { get; set; }
        public decimal? SumTotal_Tax { get; set; }

        public decimal? SumSih_Total { get; set; }
    }
}
