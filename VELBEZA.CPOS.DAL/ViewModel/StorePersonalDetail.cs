/*
 * Models of store data. PersonalDetails, FirmDetails, StoreDetails, SecondaryDetails, DlDetails
 * and StoreAgreement each hold one section of a store's profile, keyed by a nullable Store_Id.
 * SchemeBillStore and StoreList are small store-code holders. File references are held throughout
 * as a path plus a separate name property. Only StoreDetails initializes a collection, so every
 * other list starts null.
 */
using System;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// Store choice row: StoreCodeWithName beside the bare StoreCode, and Selected, set explicitly
    /// to false, which equals the bool default.
    /// </summary>
    public class SchemeBillStore
    {                 
        public string StoreCodeWithName { get; set; }
        public string StoreCode { get; set; }
        public bool Selected { get; set; } = false;
    }
    /// <summary>
    /// Wraps a single StoreCode; Notification.lstStore holds a list of these.
    /// </summary>
    public class StoreList
    {
        public string StoreCode { get; set; }
    }
    /// <summary>
    /// Declares no members.
    /// </summary>
    public class StoreDocumentProcess
    {
    }
    /// <summary>
    /// Contact person section. AgrementAggreed is a plain bool that reads false when unset, while
    /// StoreApproved and PolicyAggreed are nullable so that unset stays distinct from false.
    /// ApprovalHistory is an untyped List&lt;object&gt; and stays null until assigned.
    /// </summary>
    public class PersonalDetails
    {
        public long? Store_Id { get; set; }
        public string Store_Contact_Person_Name { get; set; }
        public string Gender { get; set; }
        public string Education { get; set; }
        public string Experience { get; set; }
        public string Email { get; set; }
        public DateTime? DOB { get; set; }
        public string Designation { get; set; }
        public string AadharNo { get; set; }
        public string AdharFrontImagePath { get; set; }
        public string AdharBackImagePath { get; set; }
        public string adharFrontImageName { get; set; }
        public string adharBackImageName { get; set; }
        public string StoreStatus { get; set; }
        public bool AgrementAggreed { get; set; }
        public bool? StoreApproved { get; set; }
        public bool? PolicyAggreed { get; set; }
        public string MobileNo { get; set; }
        public List<object> ApprovalHistory { get; set; }
    }
    /// <summary>
    /// Firm section. PanNo and GstNo each carry front and back images as a path and a name.
    /// Agreement and change permission appear both as bool? (Firm_Isagree, CanChangeFirmName) and
    /// as strings (FirmDetails_IsAgree, FirmDetails_Canchange), and nothing here keeps the two in
    /// step.
    /// </summary>
    public class FirmDetails
    {
        public long? Store_Id { get; set; }
        public string Firm_Name { get; set; }
        public string Firm_Type { get; set; }
        public string Firm_ShopNo { get; set; }
        public string Firm_Area { get; set; }
        public string Firm_Landmark { get; set; }
        public string Firm_Town_Vilage { get; set; }
        public string Firm_City { get; set; }
        public int? Firm_Pincode { get; set; }
        public string Firm_State { get; set; }
        public string PreferedLanguage { get; set; }
        public string PanNoType { get; set; }
        public string PanNo { get; set; }
        public string PanNoFrontPath { get; set; }
        public string PanNoBackPath { get; set; }
        public string GstNoFrontPath { get; set; }
        public string GstNoBackPath { get; set; }
        public string GstType { get; set; }
        public string GstNo { get; set; }
        public string PanNoFrontName { get; set; }
        public string PanNoBackName { get; set; }
        public string GstNoFrontName { get; set; }
        public string GstNoBackName { get; set; }
        public bool? CanChangeFirmName { get; set; }
        public bool? Firm_Isagree { get; set; }
        public string Firm_ProprietorName { get; set; }
        public string FirmDetails_IsAgree { get; set; }
        public string FirmDetails_Canchange { get; set; }
        public string Designation {get;set;}
        public string PartnerName { get; set; }
    }
    public class StoreDetails 
    {
        /// <summary>
        /// NearbyPicPath starts as an empty list so images can be added at once; no other member is
        /// initialized.
        /// </summary>
        public StoreDetails()
        {
            NearbyPicPath = new List<ImageStatus>();
        }
        public long? Store_Id { get; set; }
        public string StoreType { get; set; }
        /// <summary>
        /// Coordinates are nullable decimals and stay null when unset.
        /// </summary>
        public decimal? Store_Latitude { get; set; }
        public decimal? Store_Longitude { get; set; }
        public string VideoPath { get; set; }
        public List<ImageStatus> NearbyPicPath { get; set; }
        public bool? IsAgreedtoConditions { get; set; }
        public string VideoName { get; set; }
        public bool? LocationApproved { get; set; }
        public DateTime? LocationApprovedDate { get; set; }
        public string LocationRemarks { get; set; }
        public string RmName { get; set; }
        public long? RmId { get; set; }
        /// <summary>
        /// Store and shutter dimensions are nullable decimals, while the rent, tenure and license
        /// validity date below are held as strings.
        /// </summary>
        public decimal? Store_carpet_area { get; set; }
        public decimal? Store_Length { get; set; }
        public decimal? Store_Breath { get; set; }
        public decimal? Store_Height { get; set; }
        public decimal? Shutter_Length { get; set; }
        public decimal? Shutter_Breath { get; set; }
        public decimal? Shutter_Height { get; set; }
        public string Store_existing_DL { get; set; }
        public string Store_property_Type { get; set; }
        public string Store_RentPerMonth { get; set; }
        public string Store_HowLogAtSameplace { get; set; }
        public string Store_DLValidTIllDate { get; set; }
        public decimal? Store_SalePerDay { get; set; }
        public decimal? Store_MedicineSale { get; set; }
        public decimal? Store_OTC_Sale { get; set; }
        public string Shop_ShopNo { get; set; }
        public string Shop_Area { get; set; }
        public string Shop_Landmark { get; set; }
        public string Shop_Tehsil { get; set; }
        public string Shop_City { get; set; }
        public int? Shop_Pincode { get; set; }
        public string Shop_State { get; set; }
        /// <summary>
        /// Google_City and Google_State are separate from Shop_City and Shop_State, and nothing
        /// here keeps them equal.
        /// </summary>
        public string Google_City { get; set; }
        public string Google_State { get; set; }
        public bool? Store_Walkinfacility { get; set; }
        public string StoreNo { get; set; }
        /// <summary>
        /// Re-approval flag paired with its remark string.
        /// </summary>
        public bool? isForStoreReApproval { get; set; }
        public string remarks_ForStoreReApproval { get; set; }
    }
    /// <summary>
    /// Secondary contact. The mobile number is held as long? and the date of birth as DateTime?.
    /// </summary>
    public class SecondaryDetails
    {
        public long? Store_Id { get; set; }
        public string Secn_Name { get; set; }
        public long? Secn_MobineNo { get; set; }
        public string Secn_Email { get; set; }
        public string Secn_Designation { get; set; }
        public DateTime? Secn_DOB { get; set; }
        public string Secn_PaseExp { get; set; }
    }
    /// <summary>
    /// License and premises documents. Most follow a value, path and name triple, such as
    /// Dl_20_20B, _20_20B_Path and _20_20B_Name, while the rent agreement and property document
    /// have only a name and a path. Dl_PinCode is a plain int that reads 0 when never set, unlike
    /// the nullable pincodes in other sections.
    /// </summary>
    public class DlDetails
    {
        public long? Store_Id { get; set; }
        public string Dl_ShopNo { get; set; }
        public string Dl_Area { get; set; }
        public string Dl_Landmark { get; set; }
        public string Dl_Tehsil { get; set; }
        public string Dl_City { get; set; }
        public int Dl_PinCode { get; set; }
        public string Dl_State { get; set; }
        public DateTime? ValidTillDate { get; set; }
        public string Area { get; set; }
        public string DlNo { get; set; }
        public string _20_20B_Path { get; set; }
        public string _21_21B_Path { get; set; }
        public string _21C_Path { get; set; }
        public string Dl_20_20B { get; set; }
        public string Dl_21_21B { get; set; }
        public string Dl_21C { get; set; }
        public string _20_20B_Name { get; set; }
        public string _21_21B_Name { get; set; }
        public string _21C_Name { get; set; }
        public string  DL_Name { get; set; }
        public bool? DL_IsApprove { get; set; }
        public string DL_IsApproveMsg { get; set; }
        public string RentAgreement_Name { get; set; }
        public string RentAgreement_Path { get; set; }
        public string DocumentofProperty_Name { get; set; }
        public string DocumentofProperty_Path { get; set; }
        /// <summary>
        /// ReraDocument and ApprovalHistory are not created here and stay null until assigned.
        /// </summary>
        public List<ImageStatus> ReraDocument { get; set; }
        public List<Object> ApprovalHistory { get; set; }
        public string Dl_20F { get; set; }
        public string _20F_Name { get; set; }
        public string _20F_Path { get; set; }
        /// <summary>
        /// The apply date has its own approval flag, separate from DL_IsApprove, and re-approval
        /// has its own flag and remark.
        /// </summary>
        public bool? DLApplyDate_Approve { get; set; }
        public DateTime? DL_ApplyDate { get; set; }
        public string DLChallanReceipt { get; set; }
        public bool? DL_IsReApproval { get; set; }
        public string DL_ReApprovalRemark { get; set; }
    }
    /// <summary>
    /// Agreement section: the attachment, selfie and digital signature, each as a path and a name,
    /// with an approval flag and message and an untyped ApprovalHistory.
    /// </summary>
    public class StoreAgreement
    {
        public long? Store_Id { get; set; }
        public string AttachemntPath { get; set; }
        public string Agrement_IsApproveMsg { get; set; }
        public bool? Agrement_IsApprove { get; set; }
        public string Agrement_Witness { get; set; }
        public string selfie_Name { get; set; }
        public string selfie_Path { get; set; }
        public string Digitalsign_Path { get; set; }
        public string Digitalsign_Name { get; set; }
        public string AttachemntName { get; set; }
        public List<Object> ApprovalHistory { get; set; }
    }
}
