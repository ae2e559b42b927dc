/*
 * Defines the data shapes for the store execution workflow: one class for each stage
 * (infrastructure, branding, finalisation, account, dispatch, opening), plus location history and
 * status, document approval, tab ordering, policy approval and disapproval requests. All six stage
 * classes share a nullable Store_Id, an IsApprove flag for their stage and a nullable VersionNo.
 * Three of them carry ImageStatus lists for their pictures. There is no behaviour; Storestaus and
 * LocationStatus mark their store id as LoggingPrimaryKey and give display names to other fields.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using Ethics.HelperModules.ChangeTracking;
using Ethics.HelperModules.DataContext;
using System;
using System.Collections.Generic;
using System.ComponentModel;



namespace VELBEZA.CPOS.DAL.ViewModel
{


    /// <summary>
    /// One entry in a store's location trail: the current coordinates beside the previous ones,
    /// with the user who changed the status and the remark. createdon is a string, so it is not
    /// parsed as a date here.
    /// </summary>
    public class LocationHistory
    {
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public string Status { get; set; }
        public string createdon { get; set; }


        public string StatusChangedByUser { get; set; }
        public string StatusRemarks { get; set; }

        public Nullable<long> Store_Id { get; set; }


        public decimal? latitude_Old { get; set; }
        public decimal? longitude_Old { get; set; }
    }
    /// <summary>
    /// Infrastructure stage payload. It also carries the approval flags of all six stages and
    /// several later-stage dates (software live, dispatch, first invoice, first kit, account
    /// approval), so one instance holds the approval state of the whole workflow.
    /// </summary>
    public class StoreExecutionInfrastructureProcess
    {
        public long? Store_Id { get; set; }
        /// <summary>
        /// These are strings, not booleans; StoreDocumentStatus has string counterparts named
        /// IsColorPreApplied and IsFurniturePreApplied.
        /// </summary>
        public string ColorPreApplied { get; set; }
        public string FurniturePreApplied { get; set; }
        public long? UserId { get; set; }
        /// <summary>
        /// Picture lists by category, one each for shop, colour and furniture. Each ImageStatus
        /// holds its own path, approval state and rejection remark.
        /// </summary>
        public List<ImageStatus> lstshoppic { get; set; }
        public List<ImageStatus> lstcolorpic { get; set; }
        public List<ImageStatus> lstfurniturepic { get; set; }
        public string StoreStatus { get; set; }



        public bool? InfrastructrureApproved { get; set; }
        public DateTime? CompletionDate { get; set; }
        public bool? IsApproveInfrastructure { get; set; }
        public Nullable<bool> IsApproveBranding { get; set; }
        public Nullable<bool> IsApproveFinalisation { get; set; }
        public Nullable<bool> IsApproveAccount { get; set; }
        public Nullable<bool> IsApproveDispatch { get; set; }
        public Nullable<bool> IsApproveOpening { get; set; }


        public DateTime? SoftwareLiveDate { get; set; }

        public DateTime? StockDispatchDate { get; set; }
        public DateTime? FirstInvoiceDate { get; set; }
        public DateTime? FirstKitGenerationDate { get; set; }
        public DateTime? ApproveAccountDate { get; set; }
        public int? VersionNo { get; set; }


    }
    /// <summary>
    /// Branding stage: each step is a nullable bool paired with a nullable date (measurement,
    /// approval on PPT, graphics, link shared), so each step has three states: null, false and
    /// true.
    /// </summary>
    public class StoreBrandingProcess
    {
        public long? Store_Id { get; set; }
        public DateTime? SiteAnalysisDate { get; set; }
        public bool? MeasurementDone { get; set; }
        public DateTime? MeasurementDate { get; set; }
        public bool? MeasurementApprovalOnPPT { get; set; }
        public DateTime? MeasurementApprovalOnPPTDate { get; set; }
        public bool? GraphicsDone { get; set; }
        public DateTime? GrapcsDoneDate { get; set; }
        public bool? LinkShared { get; set; }
        public DateTime? LinkSharedDate { get; set; }
        public long? UserId { get; set; }

        /// <summary>
        /// DocumentMasterId is a string here and in the finalisation and account classes, while
        /// StoreDocumentStatus spells the same value Documentmasterid.
        /// </summary>
        public string DocumentMasterId { get; set; }
        public bool? DocumentStatus { get; set; }
        public bool? IsApproveBranding { get; set; }
        public int? VersionNo { get; set; }
    }
    /// <summary>
    /// Finalisation stage: milestone dates running from branding installation to software going
    /// live, plus separate picture lists for finalisation details and for branding.
    /// </summary>
    public class StoreFinalisationProcess
    {
        public long? Store_Id { get; set; }
        public DateTime? BrandingInstallationDate { get; set; }
        public DateTime? StoreApprovalDate { get; set; }
        public DateTime? DlSubmitDate { get; set; }
        public DateTime? SoftwareInstallationDate { get; set; }
        public DateTime? SoftwareTrainingDate { get; set; }
        public DateTime? ComplaintPortalTrainingDate { get; set; }
        public DateTime? StockPaymentDate { get; set; }
        public DateTime? SoftwareLiveDate { get; set; }
        public long? UserId { get; set; }
        public List<ImageStatus> lstfinalizationdetailspic { get; set; }
        public List<ImageStatus> lstbrandingpic { get; set; }

        //for document detail
        public bool? IsApproveFinalisation { get; set; }
        public string DocumentMasterId { get; set; }
        public bool? DocumentStatus { get; set; }
        public int? VersionNo { get; set; }
    }


    /// <summary>
    /// Opening stage: the event date, time and chief guest, the opening address in the OP_ fields,
    /// and the invitation card state. OpeningTime is text kept apart from OpeningDate.
    /// InvitationCardGenerated is a string, while InvitationCardGeneratedCPOS is a nullable bool.
    /// </summary>
    public class StoreOpeningProcess
    {
        public long? Store_Id { get; set; }
        public DateTime? OpeningDate { get; set; }
        public string ChiefGuestName { get; set; }
        public string ChiefGuestDesignation { get; set; }
        public string OP_ShopNo { get; set; }
        public string OP_Area { get; set; }
        public string OP_Landmark { get; set; }
        public string OP_Tehsil { get; set; }
        public string OP_City { get; set; }
        public string OP_PinCode { get; set; }
        public string OP_State { get; set; }
        public string OpeningTime { get; set; }
        public bool? OpeningDateApproved { get; set; }
        public string InvitationCardGenerated { get; set; }
        public bool? InvitationCardGeneratedCPOS { get; set; }
        public long? UserId { get; set; }


        public string InvitationCardPath { get; set; }
        public string InvitationCardName { get; set; }
        public DateTime? SoftwareInstallationDate { get; set; }
        public DateTime? StockReceivedDate { get; set; }
        public bool? IsApproveOpening { get; set; }
        public int? VersionNo { get; set; }



    }

    /// <summary>
    /// Approval record for one document. Refid and Id are both nullable longs, DocumentStatus is
    /// the three-state approval and DocumentComment the text remark. It also carries the
    /// infrastructure completion date and approval flag.
    /// </summary>
    public class StoreDocumentStatus
    {
        public Nullable<long> Refid { get; set; }
        public Nullable<long> Id { get; set; }
        public Nullable<bool> DocumentStatus { get; set; }
        public string DocumentComment { get; set; }
        public string Documentmasterid { get; set; }
        public string DocumentPageName { get; set; }
        public string IsColorPreApplied { get; set; }
        public string IsFurniturePreApplied { get; set; }
        public DateTime? CompletionDate { get; set; }
        public bool? IsApproveInfrastructure { get; set; }

    }
    /// <summary>
    /// Account stage: one stock payment, identified by StockPaymentId, with its date, remark,
    /// approval date and pictures.
    /// </summary>
    public class AccountDetailProcess
    {
        public long? StockPaymentId { get; set; }
        public long? Store_Id { get; set; }
        public DateTime? StockPaymentDate { get; set; }
        public string StockPaymentRemark { get; set; }
        public bool? IsApproveAccount { get; set; }
        public string DocumentMasterId { get; set; }
        public bool? DocumentStatus { get; set; }
        public DateTime? ApproveAccountDate { get; set; }
        public List<ImageStatus> lstaccountstockpaymentpic { get; set; }
        public int? VersionNo { get; set; }
    }
    /// <summary>
    /// Dispatch stage: the same three dates that the infrastructure class also carries, plus the LR
    /// number.
    /// </summary>
    public class DispatchDetailProcess
    {
        public long? Store_Id { get; set; }
        public DateTime? StockDispatchDate { get; set; }
        public DateTime? FirstInvoiceDate { get; set; }
        public DateTime? FirstKitGenerationDate { get; set; }
        public string LRNumber { get; set; }
        public bool? IsApproveDispatch { get; set; }
        public int? VersionNo { get; set; }


    }

    /// <summary>
    /// Status change for one store: storeid is marked as the logging primary key, and the status
    /// and person name get display names.
    /// </summary>
    public class Storestaus
    {

        [DisplayName("Status")]
        public string Status { get; set; }
        [LoggingPrimaryKey]
        public long? storeid { get; set; }
        [DisplayName("storepersonname")]
        public string storepersonname { get; set; }
    }

    /// <summary>
    /// IsApprovedFromDI is three-state, while showreason is a plain bool that defaults to false. Id
    /// and DocumentName identify the stored file alongside DocumentPath.
    /// </summary>
    public class ImageStatus
    {
        public string DocumentPath { get; set; }
        public bool? IsApprovedFromDI { get; set; }
        public long? Id { get; set; }
        public bool showreason { get; set; }
        public string RejectRemarks { get; set; }
        public string DocumentName { get; set; }
    }
    /// <summary>
    /// Location approval for one store. The relationship manager name and contact number are marked
    /// IgnoreSqlParameter as well as given display names, unlike the other fields.
    /// </summary>
    public class LocationStatus
    {
        [LoggingPrimaryKey]
        public long? StoreId { get; set; }
        [DisplayName("Status")]
        public bool? Status { get; set; }
        [IgnoreLogging]
        public string Remarks { get; set; }
        [IgnoreLogging]
        public long? RmId { get; set; }
        [DisplayName("RelationShipManager")]
        [IgnoreSqlParameter]
        public string RelationShipManager { get; set; }
        [DisplayName("RelationShipManagerContactNo")]
        [IgnoreSqlParameter]
        public string RelationShipManagerContactNo { get; set; }
        /// <summary>
        /// Nullable coordinates, so a status can be sent without a position.
        /// </summary>
        [DisplayName("Longitude")]
        public decimal? Longitude { get; set; }
        [DisplayName("Latitude")]
        public decimal? Latitude { get; set; }
        /// <summary>
        /// Re-approval request with its own remark, kept separate from Remarks above.
        /// </summary>
        public bool? IsForStoreReApproval { get; set; }
        public string Remarks_ForStoreReApproval { get; set; }
    }

    public class StateCityMapping
    {
        public string city { get; set; }
        public string state { get; set; }
        public long storeId { get; set; }
    }
    public class Todayusers
    {
        public string UserName { get; set; }
        public string DecryptedPassword { get; set; }
        public string EncryptedPassword { get; set; }
        /// <summary>
        /// A total count repeated on every row rather than held once for the list.
        /// </summary>
        public int TotalRecord { get; set; }
    }

    public class StoreTypeList
    {
        public int id { get; set; }
        public string Name { get; set; }

    }
    
    public class StoreTabNameList
    {
        public string Tab_Name { get; set; }
    }

    /// <summary>
    /// Request to set the tab order for one store type. Each TabSeq carries only a tab name, with
    /// no sequence number of its own.
    /// </summary>
    public class TabSeqRequest
    {
        public int storeTypeid { get; set; }
        public List<TabSeq> lstTabSeq { get; set; }
    }
    public class TabSeq
    {       
        public string Tab_Name { get; set; }
    }
    /// <summary>
    /// Row form of a tab: id, type and sequence, all nullable ints, plus the name.
    /// </summary>
    public class TabSeq1
    {
        public int? TabD_TabId { get; set; }
        public int? Tab_Type { get; set; }
        public int? Tab_Seq { get; set; }
        public string Tab_Name { get; set; }
    }

    public class PolicyDetails
    {
        public long? Store_Id { get; set; }
        public string Policy_PersonName { get; set; }   //for Approved Policy by
        public string Policy_Remarks { get; set; }  //for Remark of Policy
        public bool? Policy_IsApprove { get; set; } //for Approve Policy
        public string AttachemntPath { get; set; }  //for Assign by attachemnetpath
        public string DigSignpath { get; set; }       //for the image link
        public string DigSignName { get; set; }
        /// <summary>
        /// Entries are typed as object, so the history has no fixed shape here.
        /// </summary>
        public List<Object> ApprovalHistory { get; set; }
    }

    public class DisapproveProcess
    {
        public long? Store_Id { get; set; }
        /// <summary>
        /// A nullable StoreExecutionRights value, so the request may omit which stage it refers to.
        /// </summary>
        public StoreExecutionRights? TabDetails { get; set; }
        public string Remarks { get; set; }
    }
}
