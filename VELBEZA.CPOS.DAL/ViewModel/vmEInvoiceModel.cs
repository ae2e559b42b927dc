/*
 * Plain data shapes for electronic invoice and e-way bill work: API settings, a status row for
 * each document, request and response envelopes, a listing row, header and line-item rows for a
 * sales invoice, transporter details and store details. None of these types has logic of its own.
 * Other code fills them and reads them back. Several shapes repeat the same field with different
 * types, such as EI_LR_DT as a string in clsEInvoiceModel and as DateTime? in EInvoiceHeader.
 * Values copied from one shape to another must therefore be converted.
 */
using System;
using System.Collections.Generic;
using VELBEZA.CPOS.DAL.Models;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// One set of connection settings: endpoint, subscription key, login and a GST number.
    /// ApiConfiguration below holds a similar set, with separate live and test URLs and a
    /// QR_CODE_PATH.
    /// </summary>
    public class clsAPIConfiguration
    {
        public string API_URL { get; set; }
        public string Subscription_Key { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public string GST_NO { get; set; }
    }
    /// <summary>
    /// Flat row that holds the document keys and transport inputs (DOC_KEY, DOC_TYP, BRANCH_ID,
    /// transporter and vehicle fields) together with the returned values (IRN, EI_ACK_NO, signed
    /// invoice, QR text, e-way bill number and dates), plus SP_STATUS and the raw EI_RESP_JSON.
    /// </summary>
    public class clsEInvoiceModel
    {
        public string SP_STATUS { get; set; }
        public string DOC_KEY { get; set; }
        public string DOC_TYP { get; set; }
        public int BRANCH_ID { get; set; }
        public long EI_DOC_ENTRY { get; set; }
        public string EI_DOC_TYPE { get; set; }
        public string EI_IRN_NO { get; set; }
        public string EI_ACK_NO { get; set; }
        public DateTime? EI_ACK_DATE { get; set; }
        public string EI_SIGN_INV { get; set; }
        public string EI_SIGN_QR_CODE { get; set; }
        public string EI_EWB_NO { get; set; }
        public DateTime? EI_EWB_DT { get; set; }
        public DateTime? EI_EWB_VALID_TILL { get; set; }

        public string EI_USER_NAME { get; set; }
        public string EI_PASSWORD { get; set; }

        public string EI_TRANS_ID { get; set; }
        public string EI_TRANS_NAME { get; set; }
        public string EI_TRANS_MODE { get; set; }
        /// <summary>
        /// A non-nullable int, so it is 0 when never set. TransporterDetail uses int? for the same
        /// field.
        /// </summary>
        public int EI_DISTANCE { get; set; }
        public string EI_LR_NO { get; set; }
        /// <summary>
        /// A string here but DateTime? in EInvoiceHeader and TransporterDetail; this type sets no
        /// date format.
        /// </summary>
        public string EI_LR_DT { get; set; }
        public string EI_VEH_NO { get; set; }
        public string EI_VEH_TYP { get; set; }
        /// <summary>
        /// Raw response text kept as a string; nothing in this type parses it.
        /// </summary>
        public string EI_RESP_JSON { get; set; }
        public string EI_DOC_NO { get; set; }
    }

    /// <summary>
    /// A pair of two strings; no other type in this file has a member of this type.
    /// </summary>
    public class AttribDtl
    {
        public string Nm { get; set; }
        public string Val { get; set; }
    }

    public class DocPerdDtls
    {
        /// <summary>
        /// Both period bounds are strings, so the date format is whatever the code filling them
        /// uses.
        /// </summary>
        public string InvStDt { get; set; }
        public string InvEndDt { get; set; }
    }
    
    /// <summary>
    /// eInvoiceGstResponse, eInvoiceResponse and eWayBillResponse have the same four members. Data
    /// is a string, not a typed object, so any structured payload inside it needs its own parsing
    /// step.
    /// </summary>
    public class eInvoiceGstResponse {
        public string Status { get; set; }
        public string Data { get; set; }
        /// <summary>
        /// ErrorDetails and InfoDtls have no initializer and stay null unless they are set or
        /// filled by deserialization.
        /// </summary>
        public List<eInvoiceResponseError> ErrorDetails { get; set; }
        public List<InfoDtl> InfoDtls { get; set; }
    }

    public class eInvoiceResponse
    {
        public string Status { get; set; }
        public string Data { get; set; }
        public List<eInvoiceResponseError> ErrorDetails { get; set; }
        public List<InfoDtl> InfoDtls { get; set; }
    }

    /// <summary>
    /// Code and message pair used by every response envelope in this file, the token response
    /// included.
    /// </summary>
    public class eInvoiceResponseError {
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Pairs the InfCd string with a structured Desc value.
    /// </summary>
    public class InfoDtl
    {
        public string InfCd { get; set; }
        public Desc Desc { get; set; }
    }

    public class eWayBillResponse
    {
        public string Status { get; set; }
        public string Data { get; set; }
        public List<eInvoiceResponseError> ErrorDetails { get; set; }
        public List<InfoDtl> InfoDtls { get; set; }
    }

    /// <summary>
    /// EwbDt and EwbValidTill are non-nullable, so an unset value stays DateTime.MinValue.
    /// clsEInvoiceModel and EInvoiceHeader hold the same dates as DateTime?.
    /// </summary>
    public class eWayBillReponseData
    {
        public string EwbNo { get; set; }
        public DateTime EwbDt { get; set; }
        public DateTime EwbValidTill { get; set; }
        public EwbDtls EwbDtls { get; set; }
        public string Remarks { get; set; }
    }

    /// <summary>
    /// Unlike the other envelopes, Status is an int, Data is a typed eInvoiceTokenResponseData, and
    /// Info is a single string instead of an InfoDtl list.
    /// </summary>
    public class eInvoiceTokenResponse {
        public int Status { get; set; }
        public eInvoiceTokenResponseData Data { get; set; }
        public List<eInvoiceResponseError> ErrorDetails { get; set; }
        public string Info { get; set; }
    }

    /// <summary>
    /// Request envelope whose whole payload is one string in Data. eInvoiceTokenRequestNew has the
    /// same shape, while eInvoiceTokenRequest carries a typed eInvoiceTokenRequestData.
    /// </summary>
    public class eInvoiceRequest
    {
        public string Data { get; set; }
    }
    
    public class eInvoiceTokenRequest {
        public eInvoiceTokenRequestData Data { get; set; }
    }
    
    public class eInvoiceTokenRequestNew {
        public string Data { get; set; }
    }

    /// <summary>
    /// Listing row for one document. Dates are strings, Doc_Total is nullable, and both
    /// Doc_Generate_ fields are strings rather than bool, so their accepted values are set by
    /// whoever fills them.
    /// </summary>
    public class EInvoiceData
    {
        public string Doc_Cust_Code { get; set; }
        public string Doc_Cust_Name { get; set; }
        public string Doc_No { get; set; }
        public string Doc_Date { get; set; }
        public decimal? Doc_Total { get; set; } 
        public string DocType { get; set; }
        public string Doc_Generate_EInvoice { get; set; }
        public string Doc_Generate_E_Way_Bill { get; set; }
        public string Doc_IRN { get; set; }
        public string Doc_E_Way_No { get; set; }
        public string EI_ACK_NO { get; set; }
        /// <summary>
        /// An int here but long in EInvoiceHeader and in EI_DOC_ENTRY of clsEInvoiceModel, so a key
        /// above 2,147,483,647 cannot be copied into this field.
        /// </summary>
        public int DocEntry { get; set; }
        public string EI_CREATED_DATE { get; set; }
        public string EI_BUY_Gstin { get; set; }
        public string EI_EWB_NO { get; set; }
        
    }
    
    /// <summary>
    /// Stored result for one document. EI_QR_IMAGE keeps image bytes next to the EI_ImagePath
    /// string, and EI_SIGN_QR_CODE is kept separately as text.
    /// </summary>
    public class EInvoiceHeader
    {
        public long EI_DOC_ENTRY { get; set; }
        public string EI_DOC_TYPE { get; set; }
        public string EI_IRN_NO { get; set; }
        public string EI_ACK_NO { get; set; }
        public DateTime? EI_ACK_DATE { get; set; }
        public string EI_SIGN_INV{get; set;}
        public string EI_SIGN_QR_CODE {get; set;}
        public string EI_EWB_NO {get; set;}
        public DateTime? EI_EWB_DT {get; set;}
        public DateTime? EI_EWB_VALID_TILL {get; set;}
        public byte[] EI_QR_IMAGE {get; set;}
        public string EI_TRANS_ID {get; set;}
        public string EI_TRANS_NAME {get; set;}
        public string EI_TRANS_MODE {get; set;}
        /// <summary>
        /// An int that defaults to 0, while TransporterDetail allows null for the same field.
        /// </summary>
        public int EI_DISTANCE {get; set;}
        public string EI_LR_NO {get; set;}
        public DateTime? EI_LR_DT {get; set;}
        public string EI_VEH_NO {get; set;}
        public string EI_VEH_TYP {get; set;}
        public string EI_ImagePath { get; set; }
    }
    /// <summary>
    /// EIC_URL and EIC_TEST_URL are separate fields, so the code using this type chooses which
    /// endpoint to call.
    /// </summary>
    public class ApiConfiguration
    {
        public string API_USER_NAME { get; set; }
        public string API_PASSWORD { get; set; }
        public string API_SEC_KEY { get; set; }
        public string GST_NO { get; set; }
        public string EIC_URL { get; set; }
        public string EIC_TEST_URL { get; set; }
        public string QR_CODE_PATH { get; set; }
    }

    /// <summary>
    /// Puts DIS_ fields next to EI_ fields for one document. Transporter and LR data appear twice
    /// (DIS_TRANS_ID and EI_TRANS_ID, DIS_LR_DATE and EI_LR_DT), and nothing here keeps each pair
    /// in step.
    /// </summary>
    public class TransporterDetail
    {
        public string DIS_DOC_NO { get; set; }
        public string DIS_TRANS_ID { get; set; }
        public string DIS_TRANSPORT_NAME { get; set; }
        public string DIS_LR_NO { get; set; }
        public DateTime? DIS_LR_DATE { get; set; }
        public string EI_IRN_NO{get ; set;}
        public string EI_ACK_NO{get ; set;}
        public string EI_EWB_NO {get; set;}
        public DateTime? EI_EWB_DT {get; set;}
        public DateTime? EI_EWB_VALID_TILL {get; set;}
        public string EI_TRANS_ID {get; set;}
        public string EI_TRANS_NAME {get; set;}
        public string EI_TRANS_MODE {get; set;}
        public int? EI_DISTANCE {get; set;}
        public string EI_LR_NO {get; set;}
        public DateTime? EI_LR_DT {get; set;}
        public string EI_VEH_NO {get; set;}
        public string EI_VEH_TYP {get; set;}
    }

    /// <summary>
    /// A pair of strings with the same shape as Dropdown but different member names, so the two
    /// cannot be bound interchangeably by member name.
    /// </summary>
    public class TransporterMode
    {
        public string Dis { get; set; }
        public string Val { get; set; }
    }

    /// <summary>
    /// Invoice header as flat fields. The EI_SEL_, EI_DISP_ and EI_BUY_ prefixes each repeat the
    /// same block (Gstin, TrdNm, Add1, Add2, Loc, Pin, Stcd, Ph, Em), followed by nullable totals.
    /// </summary>
    public class SalesInvoiceHeader
    {
        public Nullable<long> DocEntry { get; set; }
        public string EI_TaxSch { get; set; }
        public string EI_Version { get; set; }
        public string EI_Irn { get; set; }
        public string SupTyp { get; set; }
        public string EI_RegRev { get; set; }
        public string IgstOnIntra { get; set; }
        public string EI_EcmTrn { get; set; }
        public string EI_EcmGstin { get; set; }
        public string EI_Typ { get; set; }
        public string EI_CUST_CODE { get; set; }
        public string EI_No { get; set; }
        public string EI_Dt { get; set; }
        public string EI_SEL_Gstin { get; set; }
        public string EI_SEL_TrdNm { get; set; }
        public string EI_SEL_Add1 { get; set; }
        public string EI_SEL_Add2 { get; set; }
        public string EI_SEL_Loc { get; set; }
        public string EI_SEL_Pin { get; set; }
        public string EI_SEL_Stcd { get; set; }
        public string EI_SEL_Ph { get; set; }
        public string EI_SEL_Em { get; set; }
        public string EI_DISP_Gstin { get; set; }
        public string EI_DISP_TrdNm { get; set; }
        public string EI_DISP_Add1 { get; set; }
        public string EI_DISP_Add2 { get; set; }
        public string EI_DISP_Loc { get; set; }
        public string EI_DISP_Pin { get; set; }
        public string EI_DISP_Stcd { get; set; }
        public string EI_DISP_Ph { get; set; }
        public string EI_DISP_Em { get; set; }
        public string EI_BUY_Gstin { get; set; }
        public string EI_BUY_TrdNm { get; set; }
        public string EI_BUY_Add1 { get; set; }
        public string EI_BUY_Add2 { get; set; }
        public string EI_BUY_Loc { get; set; }
        public string EI_BUY_Pin { get; set; }
        public string EI_BUY_Stcd { get; set; }
        public string EI_BUY_Ph { get; set; }
        public string EI_BUY_Em { get; set; }
        /// <summary>
        /// Totals are decimal?, so a missing amount stays null rather than 0, and code that sums
        /// them must handle null.
        /// </summary>
        public decimal? EI_AssVal { get; set; }
        public decimal? EI_SgstVal { get; set; }
        public decimal? EI_CgstVal { get; set; }
        public decimal? EI_IgstVal { get; set; }
        public decimal? EI_CesVal { get; set; }
        public decimal? EI_StCesVal { get; set; }
        public decimal? EI_CesNonAdVal { get; set; }
        public decimal? EI_Disc { get; set; }
        public decimal? EI_OthChrg { get; set; }
        public decimal? EI_ROUND_Off { get; set; }
        public decimal? EI_TotInvVal { get; set; }
        /// <summary>
        /// Doc_IRN sits next to EI_Irn above; nothing in this type ties the two together.
        /// </summary>
        public string Doc_IRN { get; set; }
        public string EI_ACK_NO { get; set; }
        public string EI_EWB_NO { get; set; }

    }
    /// <summary>
    /// One line item. DocEntry is a string here but long? in SalesInvoiceHeader, so matching lines
    /// to their header needs a conversion.
    /// </summary>
    public class SalesInvoiceDetail
    {
        public string DocEntry { get; set; }
        public string ItemCode { get; set; }
        public string ItemNo { get; set; }
        public string EID_PrdNm { get; set; }
        public string EID_PrdDesc { get; set; }
        public string EID_HsnCd { get; set; }
        public string EID_Barcde { get; set; }
        /// <summary>
        /// Quantities, prices and tax amounts are decimal? and hold whatever is loaded. No member
        /// works out EID_TotItemVal or EID_AssAmt from the others.
        /// </summary>
        public decimal? EID_Qty { get; set; }
        public decimal? EID_FreeQty { get; set; }
        public string EID_Unit { get; set; }
        public decimal? EID_Price { get; set; }
        public decimal? EID_UnitPrice { get; set; }
        public decimal? EID_TotAmt { get; set; }
        public decimal? EID_Discount { get; set; }
        public decimal? EID_OthChrg { get; set; }
        public decimal? EID_AssAmt { get; set; }
        public decimal? EID_GstRt { get; set; }
        public decimal? EID_SgstAmt { get; set; }
        public decimal? EID_CgstAmt { get; set; }
        public decimal? EID_IgstAmt { get; set; }
        public decimal? EID_TotItemVal { get; set; }
        public decimal? EID_CesRt { get; set; }
        public decimal? EID_CesAmt { get; set; }
        public decimal? EID_CesNonAdval { get; set; }
        public decimal? EID_StateCesRt { get; set; }
        public decimal? EID_StateCesAmt { get; set; }
        public decimal? EID_StateCesNonAdvlAmt { get; set; }
        public string EID_OrdLineRef { get; set; }
        public string EID_OrgCntry { get; set; }
        public string EID_PrdSlNo { get; set; }
    }

    /// <summary>
    /// Branch, contact and bank details, all as strings. Pincode and the phone numbers therefore
    /// keep any leading zeros.
    /// </summary>
    public class StoreInfo
    {
        public  string Branch_Name { get; set; }
        public  string Branch_Address { get; set; }
        public  string Branch_GstNo { get; set; }
        public  string Branch_DrugLice { get; set; }
        public  string Branch_MobNo { get; set; }
        public  string Branch_Email { get; set; }
        public  string Store_City { get; set; }
        public  string Phoneno1 { get; set; }
        public  string Phoneno2 { get; set; }
        public  string Pincode { get; set; }
        public  string StateName { get; set; }
        public  string BankName { get; set; }
        public  string AccountNo { get; set; }
        public  string IFSCCode { get; set; }
        public  string BankBranch { get; set; }
        public  string Store_Pan_No { get; set; }
    }
    
}
