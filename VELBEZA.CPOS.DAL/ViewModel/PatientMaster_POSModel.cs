/*
 * Patient record held per store: identity, contact details, created and updated stamps, an active
 * flag and a ledger link. Pm_Id is a non-nullable int here, while the Odoo invoice header holds
 * the same column as long?, so moving values between them needs a cast.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PatientMaster_POSModel
    {
        public string Store_Code { get; set; }
        public int Pm_Id { get; set; }
        public string Pm_Fullname { get; set; }
        public int? Pm_Gender { get; set; }
        public DateTime? Pm_Dob { get; set; }
        public string Pm_Mob { get; set; }
        public string Pm_EmailId { get; set; }
        public string Pm_Address { get; set; }
        public int? Pm_CreatedBy { get; set; }
        public DateTime? Pm_CreatedDate { get; set; }
        public int? Pm_UpdatedBy { get; set; }
        public DateTime? Pm_UpdatedDate { get; set; }
        public bool? Pm_IsActive { get; set; }
        public int? Pm_Ledger_Id { get; set; }
        public string pm_AadharNo { get; set; }
    }
}
