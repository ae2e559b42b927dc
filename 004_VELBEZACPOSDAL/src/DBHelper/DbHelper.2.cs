using System;
using System.Data.Entity;
using Ethics.HelperModules.UIHelper;
using VELBEZA.CPOS.DAL.Common;
using VELBEZA.CPOS.DAL.Extension;
using VELBEZA.CPOS.DAL.ViewModel;
using System.Data.SqlClient;

namespace VELBEZA.CPOS.DAL.DBHelper
{
    public class Store_Detail_Clone
    {
        public string StoreNo { get; set; }
        public string Store_Name { get; set; }
        public string Store_Contact_Person { get; set; }
        public string Email_ID { get; set; }
        public string Mobile_No { get; set; }
        public DateTime? InstllationDate { get; set; }
        public DateTime? LiveDate { get; set; }
        public bool? IsVerifySecurityCheck { get; set; }
        public string store_Area_Name { get; set; }
        public string Address { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string Pincode { get; set; }
        public string Category { get; set; }
        public decimal? Store_Latitude { get; set; }
        public decimal? Store_Longitude { get; set; }
        public string GST_NO { get; set; }
        public string Aadhar_No { get; set; }
        public string Bank_AccountNo { get; set; }
        public string Bank_Name { get; set; }
        public string Bank_IFSCCode { get; set; }
        public string MainCategory { get; set; }
        public string SalesEmployeeName { get; set; }
        public string SubCategory { get; set; }
        public string Store_Drug_LIC1 { get; set; }
        public string Store_Drug_LIC2 { get; set; }
        public string VirtualAccountNo { get; set; }
        public string IsActive { get; set; }
        public string IsFunctional { get; set; }
        public string StoreType { get; set; }
        public string Store_DrugLice21C { get; set; }
        public string Social_No { get; set; }
        public string City { get; set; }
        public string VpCode { get; set; }
        public string StoreMappedWith { get; set; }
        public string CustomerApp { get; set; }
        public long? UserId { get; set; }
    }

    public class Store_Detail_old
    {
        public long Store_Id { get; set; }
        public string StoreNo { get; set; }
        public string Store_Name { get; set; }
        public string Store_Contact_Person { get; set; }
        public string Store_Area_Name { get; set; }
        public string Address { get; set; }
        public string District { get; set; }
        public string State { get; set; }
        public string Pincode { get; set; }
        public string Email_ID { get; set; }
        public string Mobile_No { get; set; }
        public string FileNo { get; set; }
        public Nullable<System.DateTime> DateofOpening { get; set; }
        public string Category { get; set; }
        public string Organisation { get; set; }
        public Nullable<System.DateTime> Store_Time { get; set; }
        public Nullable<decimal> Store_Latitude { get; set; }
        public Nullable<decimal> Store_Longitude { get; set; }
        public string GST_NO { get; set; }
        public string Aadhar_No { get; set; }
        public string Bank_AccountNo { get; set; }
        public string Bank_Name { get; set; }
        public string Bank_IFSCCode { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedOn { get; set; }
    }

    public class tblAutoUpdateVersion
    {
        public long AU_id { get; set; }
        public string AU_Filepath { get; set; }
        public string AU_Filename { get; set; }
        public string AU_Version { get; set; }
        public Nullable<bool> AU_IsActive { get; set; }
        public Nullable<System.DateTime> AU_Uploaded_Date { get; set; }
    }

    public class tblPublish_Store
    {
        public long id { get; set; }
        public Nullable<long> Store_Id { get; set; }
        public string StoreNo { get; set; }
        public Nullable<long> ExeId { get; set; }
        public Nullable<long> DbId { get; set; }
        public Nullable<bool> IsCurrent { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsSync { get; set; }
        public Nullable<System.DateTime> SyncDate { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> UpdatedBy { get; set; }
        public Nullable<System.DateTime> UpdatedOn { get; set; }
    }

    public class UomMaster
    {
        public int Uom_ID { get; set; }
        public string Uom_Name { get; set; }
        public string Uom_Code { get; set; }
        public Nullable<int> Uom_CreatedBy { get; set; }
        public Nullable<System.DateTime> Uom_CreatedDate { get; set; }
        public Nullable<int> Uom_UpdatedBy { get; set; }
        public Nullable<System.DateTime> Uom_UpdatedDate { get; set; }
        public Nullable<bool> Uom_IsActive { get; set; }
        public Nullable<bool> Uom_IsSysGen { get; set; }
        public Nullable<bool> Uom_IsSync { get; set; }
        public Nullable<System.DateTime> Uom_LastSyncDate { get; set; }
        public Nullable<long> Uom_Size { get; set; }
    }

    public class UserRightsAccessType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class UserWiseMenu
    {
        public string UserId { get; set; }
        public string UserRole { get; set; }
        public string UserMenu { get; set; }
    }

    public class USP_PurchaseOrder_Result
    {
        public long Pi_SrNo { get; set; }
        public string Mm_Code { get; set; }
        public string Mm_Name { get; set; }
        public Nullable<decimal> Pi_Qty { get; set; }
        public string Pi_Remarks { get; set; }
        public Nullable<int> Pi_Make { get; set; }
    }

    public class vwSalesInvoiceHeader
    {
        public Nullable<long> Sih_Key { get; set; }
        public string Sih_Store_Code { get; set; }
        public Nullable<decimal> Sih_No { get; set; }
        public Nullable<System.DateTime> Sih_Date { get; set; }
        public string Sih_Sales_Order_No { get; set; }
        public string Sih_Po_No { get; set; }
        public Nullable<decimal> Sih_SubTotal { get; set; }
        public Nullable<decimal> Sih_Total { get; set; }
        public Nullable<System.DateTime> Sih_LastUpdated { get; set; }
        public Nullable<decimal> Sih_Disc_Per { get; set; }
        public Nullable<decimal> Sih_DiscAmount { get; set; }
        public Nullable<System.DateTime> Sih_DueDate { get; set; }
        public decimal Sih_Sgst_Amt { get; set; }
        public decimal Sih_Cgst_Amt { get; set; }
        public decimal Sih_Igst_Amt { get; set; }
        public decimal Sih_Total_Tax { get; set; }
        public string Sih_Docket_No { get; set; }
        public string Sih_Transporter_Name { get; set; }
        public string Sih_Lr_No { get; set; }
        public Nullable<System.DateTime> Sih_Lr_Date { get; set; }
        public Nullable<long> Sih_Ref_Key { get; set; }
        public string Sih_Doc_No { get; set; }
        public int Flag { get; set; }
    }

    public class vwSalesInvoiceItemDetail
    {
        public Nullable<long> Sid_Key { get; set; }
        public Nullable<long> Sid_Sih_Key { get; set; }
        public Nullable<int> Sid_SrNo { get; set; }
        public string Sid_Item_Code { get; set; }
        public Nullable<decimal> Sid_Item_MRP { get; set; }
        public Nullable<System.DateTime> Sid_ExpDate { get; set; }
        public Nullable<decimal> Sid_Qty { get; set; }
        public Nullable<decimal> Sid_Item_Rate { get; set; }
        public Nullable<decimal> Sid_SubTotal { get; set; }
        public Nullable<decimal> Sid_Total { get; set; }
        public Nullable<System.DateTime> Sid_MnfDate { get; set; }
        public Nullable<decimal> Sid_Disc { get; set; }
        public Nullable<decimal> Sid_DiscAmount { get; set; }
        public Nullable<decimal> Sid_Free_Qty { get; set; }
        public Nullable<int> Sid_UomId { get; set; }
        public decimal Sid_Sgst_Per { get; set; }
        public decimal Sid_Cgst_Per { get; set; }
        public decimal Sid_Igst_Per { get; set; }
        public string Sid_Batch_No { get; set; }
        public Nullable<System.DateTime> Sid_LastUpdated { get; set; }
        public int Flag { get; set; }
        public string Sid_MnfName { get; set; }
    }
}
