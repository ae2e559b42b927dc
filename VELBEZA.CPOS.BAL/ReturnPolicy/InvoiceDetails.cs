/*
 * Holds one invoice's id, number, date, optional amount and optional checked flag, plus a separate
 * sales invoice number.
 */
using System;

namespace VELBEZA.CPOS.BAL.ReturnPolicy
{
    public class InvoiceDetails
    {
        public long InvoiceId { get; set; }
        public string InvoiceNo { get; set; }
        public DateTime InvoiceDate { get; set; }
        public decimal? InvoiceAmount { get; set; }
        public bool? ischecked { get; set; }

        public string SalesInvoiceNo {get; set;}
        
    }
}
