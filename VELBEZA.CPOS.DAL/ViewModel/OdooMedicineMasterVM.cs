/*
 * OdooMedicineMasterVM carries one product's master data: code, name, HSN code, group and category
 * ids, rates, tax percentage, three size strings, schedule, generic name and active flag. Its
 * ERPId is non-nullable. OdooMedicineMasterResponse pairs a MedicineId with an ERPId, so a caller
 * can report which MedicineId matched which ERPId.
 */
using System;
using System.Web;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class OdooMedicineMasterVM
    {
        public Nullable<int> Id { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string HSNCode { get; set; }

        public Nullable<int> MedicineGroup { get; set; }

        public Nullable<int> MedicineCategory { get; set; }

        public Nullable<decimal> SalesRate { get; set; }

        public Nullable<decimal> PurchaseRate { get; set; }

        public Nullable<decimal> MRP { get; set; }

        public Nullable<bool> isActive { get; set; }

        public Nullable<int> UpperUom { get; set; }

        public Nullable<decimal> TaxPercentage { get; set; }

        public string PrimarySize { get; set; }

        public string SecondarySize { get; set; }

        public string TertairySize { get; set; }

        public string Schedule { get; set; }

        public string GenericName { get; set; }

        public int ERPId { get; set; }

    }

    public class OdooMedicineMasterResponse
    {
        public int MedicineId { get; set; }
        public int ERPId { get; set; }
    }
}
