/*
 * Holds one row of a sales report that follows a purchase order from its date and authorisation,
 * through the ordering store's contact details and item counts, to the sales invoice and shipment
 * details. It is a plain property bag with no logic. Nullable and non-nullable fields are mixed,
 * so absent values surface differently per field.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class CPOSSalesMISReport
    {
        public string WH { get; set; }
        /// <summary>
        /// Po_No is a non-nullable decimal, so an unset value reads as 0 rather than null.
        /// </summary>
        public Decimal Po_No { get; set; }
        public string OrderFrom { get; set; }
        public DateTime? Po_Date { get; set; }
        public DateTime? Po_AuthDate { get; set; }
        public string Po_Store_Code { get; set; }
        public string Store_Contact_Person { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string Pincode { get; set; }
        public string Email_ID { get; set; }
        public string Mobile_No { get; set; }
        public string Po_Sales_Order_No { get; set; }
        public int? OrderItems { get; set; }
        /// <summary>
        /// AvailableItems, Diffrence, NOOfCases and Weight are non-nullable ints, so a missing
        /// value reads as 0, unlike the nullable OrderItems and DispatchItems.
        /// </summary>
        public int AvailableItems { get; set; }
        public int? DispatchItems { get; set; }
        public int Diffrence { get; set; }
        public string DiffrenceRemarks { get; set; }
        public string StatusMarkAs { get; set; }
        public DateTime? Sih_Lr_Date { get; set; }
        public decimal? Sih_No { get; set; }
        public DateTime? Sih_Date { get; set; }
        public decimal? Sih_Total { get; set; }
        public string Sih_Transporter_Name { get; set; }
        public string Sih_Lr_No { get; set; }
        public int NOOfCases { get; set; }
        public int Weight { get; set; }
        public string ModeOfTransport { get; set; }
        public string Remarks { get; set; }
        public string WHRemarks { get; set; }
        public int? TotalRecord { get; set; }
    }
}
