/*
 * Thin wrappers over DBHelper entity types. Each adds a nullable TotalRecord count to the
 * inherited columns, and some add more fields. PaymentViewModel has no access modifier, so it is
 * internal, and it has no members.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
 class PaymentViewModel
    {
    }
    public class InvoicePendingPaymentVM : VELBEZA.CPOS.DAL.DBHelper.InvoicePendingPayment
    {
        public int?  TotalRecord { get; set; }
    }
    public class PaymentOutstandingDetailVM : VELBEZA.CPOS.DAL.DBHelper.PaymentOutstandingDetail
    {
        public int? TotalRecord { get; set; }
        public decimal? SumPod_Amount { get; set; }
    }
    /// <summary>
    /// Derives from Store_Detail rather than from a payment entity, so it declares the Spd_ payment
    /// columns itself next to the inherited store columns.
    /// </summary>
    public class StorePaymentDetailVM : VELBEZA.CPOS.DAL.DBHelper.Store_Detail
    {
        public long Spd_Id { get; set; }
        public string Spd_Store_Code { get; set; }
        public long? Spd_Pay_Rec_No { get; set; }
        public DateTime? Spd_Pay_Rec_Date { get; set; }
        public decimal? Spd_Pay_Amt { get; set; }
        public DateTime? Spd_Last_Updated { get; set; }
        public int? TotalRecord { get; set; }
    }
    public class StoreInvoicePaymentDetailVM : VELBEZA.CPOS.DAL.DBHelper.StoreInvoicePaymentDetail
    {
        public int? TotalRecord { get; set; }
    }
}
