/*
 * Defines the store master shapes: the store execution profile, list filters, search and export
 * rows built on Store_Detail and StoreMaster_POS, store documents, and bank, backup, stock, GST
 * and OTP payloads. It also holds per-store percentage and vendor mapping requests. Most classes
 * are plain data, and the logic sits in four places. CposFilter blanks its Example text when it
 * holds certain keywords. StoreDocuments builds a file entry from a named property of a
 * SyncStoreMaster and checks the file on disk. CustomStoreCodeWisePercentage and SaveMapping join
 * their arrays into comma-separated strings.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using Ethics.HelperModules.ChangeTracking;
using Ethics.HelperModules.DataContext;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;


namespace VELBEZA.CPOS.DAL.ViewModel
{
    #region StoreExtension
    /// <summary>
    /// Store profile grouped into contact, firm, shop address, KYC, drug licence (Dl_) address and
    /// go-live fields. Pincodes are nullable ints, while other address parts are strings.
    /// </summary>
    public class StoreExectuionStore
    {
        public string Store_Contact_Person_Name { get; set; }
        public string Gender { get; set; }                                                   //Store Contact Details
        public string Education { get; set; }
        public string Experience { get; set; }
        public string Email { get; set; }
        public DateTime? DOB { get; set; }
        public string AadharNo { get; set; }
        public string Designation { get; set; }

        public string Firm_Name { get; set; }
        public string Firm_Type { get; set; }                                                //Frim Information
        public string Firm_ShopNo { get; set; }
        public string Firm_Area { get; set; }
        public string Firm_Landmark { get; set; }
        public string Firm_Town_Vilage { get; set; }
        public string Firm_City { get; set; }
        public int? Firm_Pincode { get; set; }
        public string Firm_State { get; set; }
        //Address Detail
        public string Shop_ShopNo { get; set; }
        public string Shop_Area { get; set; }
        public string Shop_Landmark { get; set; }
        public string Shop_Tehsil { get; set; }
        public string Shop_City { get; set; }
        public int? Shop_Pincode { get; set; }
        public string Shop_State { get; set; }

        public string PreferedLanguage { get; set; }


        //KYC information
        public string PanNoType { get; set; }
        public string PanNo { get; set; }
        public string GstType { get; set; }
        public string GstNo { get; set; }
        public string StoreType { get; set; }

        public string Dl_ShopNo { get; set; }
        public string Dl_Area { get; set; }
        public string Dl_Tehsil { get; set; }
        public string Dl_City { get; set; }
        public int? Dl_PinCode { get; set; }
        public string Dl_State { get; set; }
        public DateTime? ValidTillDate { get; set; }
        public string DlNo { get; set; }

        public decimal? Store_Latitude { get; set; }
        public decimal? Store_Longitude { get; set; }
        public string RelationShipManager { get; set; }
        public string StoreNO { get; set; }


        public string ActTranId { get; set; }
        public bool? IsActive { get; set; }
        public DateTime? LiveDate { get; set; }
    }

    /// <summary>
    /// Adds store type, a selection mode and free-text filter data to the shared Commonfilter
    /// fields.
    /// </summary>
    public class StoreExecutionTracker : Commonfilter
    {
        public int? StoreTypeId { get; set; }
        public int? StoreSelection { get; set; }
        public string StoreFilterData { get; set; }
    }
    #endregion

    public class CposFilter : Commonfilter
    {
        /// <summary>
        /// State starts as an empty string rather than null, and FilterArray as an empty list, so
        /// callers can add filters without creating the list first.
        /// </summary>
        public CposFilter()
        {
            State = string.Empty;
            FilterArray = new List<FilterList>();
        }

        public string SearchField { get; set; }
        public string SearchValue { get; set; }

        public string ItemCode { get; set; }
        public string InvoiceNo { get; set; }
        public string ReceiptNo { get; set; }
        public string BatchNo { get; set; }
        public int? Status { get; set; }
        public ReportType? ReportType { get; set; }
        public int? ReportId { get; set; }

        /// <summary>
        /// Backing field for Example. It only ever holds what the setter below stored.
        /// </summary>
        private string _example;
        public string Example
        {
            get
            {
                return _example;
            }
            // Non-empty input is lower-cased, then replaced with an empty string if it contains
            // truncate, drop, select or delete anywhere, even inside a longer word. For example,
            // "Selection" becomes "" and "Paracetamol" becomes "paracetamol". Null and empty
            // values are stored unchanged.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Lower-casing happens before the check, so the getter returns the lower-cased
                    // form, not the caller's casing.
                    var t_input = value.ToLower();
                    if ((t_input.IndexOf("truncate") != -1) || (t_input.IndexOf("drop") != -1) 
                        || (t_input.IndexOf("select") != -1) || (t_input.IndexOf("delete") != -1))
                    {
                        t_input = string.Empty;
                    }
                    _example = t_input;
                }
                else
                {
                    _example = value;
                }
            }

        }

        public string State { get; set; }
        /// <summary>
        /// Key and value pairs with object values, so each value's type is left to the consumer.
        /// </summary>
        public List<FilterList> FilterArray { get; set; }      
    }
    public class FilterList
    {
        public string Key { get; set; }
        public object Value { get; set; }
    }
    /// <summary>
    /// Stock row for one store item batch: codes, quantity, batch dates and rates, layered on the
    /// Store_Detail fields. TotalRecord is repeated on each row.
    /// </summary>
    public class USP_StoreStockList_Result : Store_Detail
    {
        public string Pms_Store_Code { get; set; }
        public string Pms_Item_code { get; set; }
        public Nullable<int> Pms_Qty { get; set; }
        public string Pms_Batch_No { get; set; }
        public Nullable<System.DateTime> Pms_Exp_Date { get; set; }
        public Nullable<System.DateTime> Pms_Mfg_Date { get; set; }
        public Nullable<decimal> Pms_Pur_Rate { get; set; }
        public Nullable<decimal> Pms_Sales_Rate { get; set; }
        public Nullable<decimal> Pms_Mrp { get; set; }
        public Nullable<int> TotalRecord { get; set;}

    }

    /// <summary>
    /// Store_Detail widened with list, status, export and assigned-employee fields. TotalRecord is
    /// repeated on each row, as in the other list results.
    /// </summary>
    public class Store_DetailVM : Store_Detail
    {
        public Nullable<int> TotalRecord { get; set; }
        public DateTime? InstllationDate { get; set; }
        public DateTime? LiveDate { get; set; }
        public bool? IsVerifySecurityCheck { get; set; }
        public bool? IsBlocked { get; set; }
        public bool? AllowStockAdjust { get; set; }

        //score field
        public string StoreType { get; set; }
        //for export
        public string Store_DrugLice21C { get; set; }

        public string Social_No { get; set; }
        public string City { get; set; }
        public string VpCode { get; set; }
        public string StoreMappedWith { get; set; }
        public string CustomerApp { get; set; }
        //fro Relationship Manager and sales person
        public string VPEMPName { get; set; }
        public string SalesEMPName { get; set; }
    }

    /// <summary>
    /// Trimmed store row for advanced search. Store_Id is non-nullable here, unlike most store ids
    /// in these models.
    /// </summary>
    public class Store_DetailAdvSearch
    {
        public string StoreNo { get; set; }
        public long Store_Id { get; set; }
        public string Store_Name { get; set; }
        public string Store_Contact_Person { get; set; }
        public Nullable<int> TotalRecord { get; set; }
        public DateTime? InstallationDate { get; set; }
        public DateTime? LiveDate { get; set; }

    }

    /// <summary>
    /// StoreMaster_POS row with the state name and a per-row total count.
    /// </summary>
    public class Store_InfoVM : StoreMaster_POS
    {
        public string State { get; set; }
        public Nullable<int> TotalRecord { get; set; }
    }
    /// <summary>
    /// Store list filter. IsAllFilteredStoreSelect is three-state, and MappingType is a nullable
    /// int with no values defined here.
    /// </summary>
    public class StoreFilter : Commonfilter
    {

        public string Store_Name { get; set; }
        public string Address { get; set; }
        public string District { get; set; }

        public String State { get; set; }

        /// <summary>
        /// Provide filter selection for all stores, For provision of store actions in-list
        /// </summary>
        public bool? IsAllFilteredStoreSelect { get; set; }

        //For search by assined
        public string AssignedStore { get; set; }
        public int? MappingType { get; set; }
    }

    /// <summary>
    /// StoreMaster_POS plus a non-nullable active flag. StoreDocuments reads its document name
    /// properties, code and acceptance level.
    /// </summary>
    public class SyncStoreMaster : StoreMaster_POS
    {
        public bool Store_IsActive { get; set; }
    }

    public class StoreDocuments
    {
        /// <summary>
        /// Both flags start false rather than null. The other constructor sets IsApprove but leaves
        /// IsCheque null.
        /// </summary>
        public StoreDocuments()
        {
            IsApprove = false;
            IsCheque = false;
        }
        /// <summary>
        /// Reads the property named by propName from doc through reflection. That property must
        /// exist and hold a string or null. Otherwise GetProperty returns null and GetValue throws,
        /// or the cast throws. DispName, Filetype and ApprovedBy are left unset.
        /// </summary>
        public StoreDocuments(SyncStoreMaster doc, string propName, int accessCode)
        {
            StoreId = doc.Store_Id;
            AccessCode = accessCode;
            FileName = (string)doc.GetType().GetProperty(propName).GetValue(doc, null);
            // Needs FileName assigned first, because getFilePath checks that name on disk under
            // the store code's folder.
            FilePath = getFilePath(FileName, doc.Store_Code);

            // Approved when the access code shares at least one bit with the store's accepted
            // level. For example, level 6 (binary 110) with code 2 gives 6 & 2 = 2, so approved;
            // with code 1 it gives 0, so not.
            IsApprove = (doc.AcceptDocuemntLevel & AccessCode) > 0 ? true : false;
        }
        public Nullable<long> StoreId { get; set; }
        public string DispName { get; set; }

        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string Filetype { get; set; }

        public Nullable<int> ApprovedBy { get; set; }
        public Nullable<int> AccessCode { get; set; }
        public bool? IsApprove { get; set; }
        public bool? IsCheque { get; set; }



        /// <summary>
        /// Applicable For Cheques
        /// </summary>
        public DateTime? TillDate { get; set; }


        /// <summary>
        /// Reused by each getFilePath call and left holding the last file checked.
        /// </summary>
        private System.IO.FileInfo fi = null;
        /// <summary>
        /// Maps ~/Files/{storeCode}/{docName} to a physical path through the System.Web hosting
        /// environment. It returns the site-relative path only if that file exists, so store S1 and
        /// file a.pdf give /Files/S1/a.pdf. An empty name or a missing file returns an empty
        /// string.
        /// </summary>
        private string getFilePath(string docName, string storeCode)
        {
            if (!string.IsNullOrEmpty(docName))
            {
                fi = new System.IO.FileInfo(System.Web.Hosting.HostingEnvironment.MapPath(string.Format("~/Files/{0}/{1}", storeCode, docName)));
                return fi.Exists ? string.Format("/Files/{0}/{1}", storeCode, docName) : string.Empty;
            }
            else
                return string.Empty;
        }
    }

    public class StoreBankDetails
    {
        public string StoreNo { get; set; }
        public string Store_Name { get; set; }
        public string VirtualAccountNo { get; set; }
        public string Bank_Name { get; set; }
        public string Bank_IFSCCode { get; set; }
        public string Bank_Branch_Name { get; set; }
    }
    /// <summary>
    /// FTP target for one store's database backup: server address, user name, password and remote
    /// path.
    /// </summary>
    public class DBAutoBackup
    {
        public string StoreNo { get; set; }
        public string ftpUrl { get; set; }
        
        public string ftpUserName { get; set; }
        public string ftpPassword { get; set; }
        
        public string ftpPath { get; set; }
    }
     
    public class StoreStockStatus
    {
        public string StoreCode { get; set; }
        public string StockStatus { get; set; }
    }

    /// <summary>
    /// Two non-nullable flags, so each reads false when the source does not set it.
    /// </summary>
    public class StoreValidationStatus
    {
        public bool SS_VALIDATE_STORE_INFO { get; set; }
        public bool SS_LOCKED { get; set; }
    }

    public class StoreGstDataModel
    {
        public string StoreNo { get; set; }
        public string Store_Name { get; set; }
        public string Address { get; set; }
        public string Pincode { get; set; }
        public string Mobile_No { get; set; }
    }

    /// <summary>
    /// One-time password check request: the store number, mobile number and the OTP as text.
    /// </summary>
    public class StoreOTPVerifyModel
    {
        public string StoreNo { get; set; }
        public string MobileNo { get; set; }
        public string OTP { get; set; }

    }

     public class StoreTypeWisePercentage
    {
        public string storeType { get; set; }
        public decimal storePercentage { get; set; }
    }
    public class StoreCodeWisePercentage
    {
        /// <summary>
        /// selected starts false rather than null, and storecode starts empty rather than null.
        /// </summary>
        public StoreCodeWisePercentage()
        {
            selected = false;
            storecode = string.Empty;
        }
        public string storecode { get; set; }
        public bool? selected { get; set; }
    }
    public class CustomStoreCodeWisePercentage
    {
        /// <summary>
        /// Left null here; TypeDetails treats a null array as empty.
        /// </summary>
        public CustomStoreCodeWisePercentage()
        {
            objary = null;
        }
        public int? Type { get; set; }
        /// <summary>
        /// Computed on every read by joining the code of each entry with commas. Codes A1 and B2
        /// give "A1,B2", and a null array gives "". The selected flag is not checked, so unselected
        /// entries are included.
        /// </summary>
        public string TypeDetails { get { return string.Join(",", (objary ?? new StoreCodeWisePercentage[0]).Select(x => x.storecode)); } }
        public long? UserId { get; set; }
        public decimal storePercentage { get; set; }
        public StoreCodeWisePercentage[] objary { get; set; }
    }

    /// <summary>
    /// Saved percentage row: the percentage, the comma-joined store codes, a header id and the
    /// total count.
    /// </summary>
    public class TypewiseDetails
    {
        public decimal Percentage { get; set; }
        public string SelectedStoreCode { get; set; }
        public long HdrId { get; set; }
        public long TotalRecord { get; set; }
    }
    public class StoreVendorMapping
    {
        public string storeCode { get; set; }
        public string storeName { get; set; }
    }
    /// <summary>
    /// Vendor candidate for a store code. isSelected is three-state.
    /// </summary>
    public class AllVendorsForStoreCode
    {
        public string storeCode { get; set; }
        public string storeName { get; set; }
        public bool? isSelected { get; set; }
    }
    /// <summary>
    /// Vendor mapping save request. storeCode is the logging primary key, and the raw array is
    /// marked IgnoreLogging.
    /// </summary>
    public class SaveMapping
    {
        [LoggingPrimaryKey]
        public string storeCode { get; set; }
        [IgnoreLogging]
        public string[] aryselectedVendors { get; set; }

        /// <summary>
        /// Read-only comma join of the selected vendors, with a null array treated as empty. For
        /// example, ["V1","V2"] gives "V1,V2".
        /// </summary>
        public string selectedVendors { get { return string.Join(",", aryselectedVendors ?? new string[0]); } }
    }
}
