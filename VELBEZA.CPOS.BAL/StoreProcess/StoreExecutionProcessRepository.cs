/*
 * Handles the store execution workflow: it reads and saves each stage of a store's setup
 * (infrastructure, branding, finalisation, account, dispatch, opening), and also handles location
 * approval, RM changes, state and city lookups, follow-up remarks and re-approvals. Almost every
 * method builds Dapper parameters that begin with an action name, runs a stored procedure through
 * inherited query helpers, and puts the result into the inherited response object it returns.
 * Readers take a version number: a positive version is read from the history procedure, anything
 * else from the current one. Many save methods then read a base URL from the Configuration table
 * and call a separate HTTP API to send SMS, email or app notifications, logging the outcome. The
 * user id is captured once in the constructor and sent with most calls.
 */
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using VELBEZA.CPOS.DAL.ViewModel;
using VELBEZA.CPOS.DAL.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Threading.Tasks;
using Ethics.HelperModules.CommonClass;
using Dapper;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net;
using System.Configuration;
using Ethics.HelperModules.Logging;
using VELBEZA.CPOS.BAL.FollowUp;
using GridReader = Dapper.SqlMapper.GridReader;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.StoreProcess
{
    /// <summary>
    /// Takes UOW, the query helpers (QueryMultiple, FirstOrDefaultQueryAsync,
    /// ExecuteScalarQueryAsync, SqlQueryToListAsync) and the response object from SyncRepository;
    /// this class creates none of them itself.
    /// </summary>
    public class StoreExecutionProcessRepository : SyncRepository
    {
        #region [Global Variable]
        string sp_Name = "StoreExecutionProcess_Operation";
        string sp_Name_History = "StoreExecutionProcess_Operation_History";
        int UserId = 0;
        #endregion
        #region [Constructor]
        /// <summary>
        /// The unit of work goes to the base class first, which is where UOW comes from; the
        /// session user id is then copied into UserId so later calls need not reach into the
        /// session.
        /// </summary>
        public StoreExecutionProcessRepository(UnitOfWork _sync) : base(_sync)
        {
            // Both checks are needed because either the unit of work or its session may be absent;
            // in that case UserId keeps its default of 0.
            if (UOW != null && UOW.session != null)
            {
                UserId = Convert.ToInt32(UOW.session.UserId);
            }
        }
        #endregion
        #region [Public Repository Methods]
        #region [Citywise_StoreExecution]
        /// <summary>
        /// Returns the infrastructure stage of a store, with its three photo lists filled with
        /// placeholders up to a fixed slot count. The procedure returns a header row followed by
        /// three image result sets, read in the order shop, colour, furniture. A version above zero
        /// reads the history procedure for that version; 0 or below reads the current data.
        /// </summary>
        public async Task<ApiResponse> GetInfrastructureDetails(long storeid, int version)
        {
            try
            {
                GridReader reader;
                StoreExecutionInfrastructureProcess objStoreDetails;

                // The history branch is the only one that sets VersionNo; in the current branch
                // the builder sends the model's default VersionNo.
                if (version > 0)
                {
                    reader = await QueryMultiple(sp_Name_History, GetStoreInfrastructurePara("GetInfrastructureDetails", new StoreExecutionInfrastructureProcess { Store_Id = storeid, VersionNo = version }), CommandType.StoredProcedure);
                    objStoreDetails = new StoreExecutionInfrastructureProcess();
                }
                else
                {
                    reader = await QueryMultiple(sp_Name, GetStoreInfrastructurePara("GetInfrastructureDetails", new StoreExecutionInfrastructureProcess { Store_Id = storeid }), CommandType.StoredProcedure);
                    objStoreDetails = new StoreExecutionInfrastructureProcess();

                }

                // This replaces the empty object created in either branch. When the procedure
                // returns no header row, the value is null and the else branch builds a default
                // object, leaving the image result sets unread.
                objStoreDetails = reader.Read<StoreExecutionInfrastructureProcess>().FirstOrDefault();
                if (objStoreDetails != null)
                {
                    // The image sets must be read in the order the procedure emits them. The first
                    // set goes into lstshoppic even though it is stored in a variable named for
                    // store pictures.
                    List<ImageStatus> lststorepic = reader.Read<ImageStatus>().ToList();
                    List<ImageStatus> lstcolorpic = reader.Read<ImageStatus>().ToList();
                    List<ImageStatus> lstfurniturepic = reader.Read<ImageStatus>().ToList();
                    objStoreDetails.lstcolorpic = lstcolorpic;
                    objStoreDetails.lstfurniturepic = lstfurniturepic;
                    objStoreDetails.lstshoppic = lststorepic;
                    int shoppiccount = objStoreDetails.lstshoppic.Count;
                    // When the stage is approved, the target equals the current count and no
                    // placeholders are added. Otherwise the targets are 10 shop slots and 2 colour
                    // and 2 furniture slots.
                    int countshop = objStoreDetails.IsApproveInfrastructure == true ? objStoreDetails.lstshoppic.Count : 10;
                    int countcolor = objStoreDetails.IsApproveInfrastructure == true ? objStoreDetails.lstcolorpic.Count : 2;
                    int countfurniture = objStoreDetails.IsApproveInfrastructure == true ? objStoreDetails.lstfurniturepic.Count : 2;
                    // The loop pads the list up to the target. For example, an unapproved store
                    // with 3 shop photos runs 10 - 3 = 7 times, giving 10 entries. With 12 photos
                    // the difference is negative, so the loop does not run and all 12 are kept.
                    for (int i = 0; i < countshop - shoppiccount; i++)
                    {
                        ImageStatus imagestatus = new ImageStatus();
                        objStoreDetails.lstshoppic.Add(imagestatus);
                    }
                    // The colour count is taken after the list is assigned, so padding uses the
                    // real number of colour photos. For example, 1 colour photo on an unapproved
                    // stage gets 1 empty slot added.
                    int colorpiccount = objStoreDetails.lstcolorpic.Count;
                    for (int i = 0; i < (countcolor - colorpiccount); i++)
                    {
                        ImageStatus imagestatus = new ImageStatus();
                        objStoreDetails.lstcolorpic.Add(imagestatus);
                    }
                    int furniturepiccount = objStoreDetails.lstfurniturepic.Count;
                    for (int i = 0; i < (countfurniture - furniturepiccount); i++)
                    {
                        ImageStatus imagestatus = new ImageStatus();
                        objStoreDetails.lstfurniturepic.Add(imagestatus);
                    }
                }
                else
                {
                    // With no stored row, the caller still gets a usable object: 10 empty shop
                    // slots, 2 colour slots and 2 furniture slots, and every other field left at
                    // its default.
                    objStoreDetails = new StoreExecutionInfrastructureProcess();
                    List<ImageStatus> lstImages = new List<ImageStatus>();
                    for (int i = 0; i < 10; i++)
                    {
                        ImageStatus imagestatus = new ImageStatus();
                        lstImages.Add(imagestatus);
                    }
                    objStoreDetails.lstshoppic = lstImages;
                    lstImages = new List<ImageStatus>();
                    for (int i = 0; i < 2; i++)
                    {
                        ImageStatus imagestatus = new ImageStatus();
                        lstImages.Add(imagestatus);
                    }
                    objStoreDetails.lstcolorpic = lstImages;

                    lstImages = new List<ImageStatus>();
                    for (int i = 0; i < 2; i++)
                    {
                        ImageStatus imagestatus = new ImageStatus();
                        lstImages.Add(imagestatus);
                    }
                    objStoreDetails.lstfurniturepic = lstImages;
                }
                // Status is not set to true here, so on success response keeps whatever Status it
                // already holds.
                response.Data = objStoreDetails;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Reads the branding stage as a single row. A version above zero reads the history
        /// procedure, otherwise the current one. When no row exists, an empty StoreBrandingProcess
        /// is returned, so callers never receive null Data.
        /// </summary>
        public async Task<ApiResponse> GetBrandingDetails(long storeid, int version)
        {
            try
            {
                StoreBrandingProcess objBrandingDetails;
                if (version > 0)
                {
                    // Passes only Store_Id and VersionNo from the new object; every other branding
                    // parameter the builder adds is sent with the model's default value.
                    objBrandingDetails = await FirstOrDefaultQueryAsync<StoreBrandingProcess>(sp_Name_History, GetStoreBrandingPara("GetBrandingDetails", new StoreBrandingProcess { Store_Id = storeid, VersionNo = version }), CommandType.StoredProcedure);
                }
                else
                {
                    objBrandingDetails = await FirstOrDefaultQueryAsync<StoreBrandingProcess>(sp_Name, GetStoreBrandingPara("GetBrandingDetails", new StoreBrandingProcess { Store_Id = storeid }), CommandType.StoredProcedure);
                }
                if (objBrandingDetails == null)
                    objBrandingDetails = new StoreBrandingProcess();

                response.Data = objBrandingDetails;
                response.Data = objBrandingDetails;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Reads the finalisation stage: a header row, then the receipt images, then the branding
        /// images. Both image lists are padded with empty ImageStatus slots (3 receipts, 10
        /// branding) unless the stage is approved.
        /// </summary>
        public async Task<ApiResponse> GetFinalisationDetails(long storeid, int version)
        {
            try
            {
                GridReader reader;
                StoreFinalisationProcess objStoreFinilisationDetails;
                if (version > 0)
                {
                    reader = await QueryMultiple(sp_Name_History, GetStoreFinalisatonPara("GetFinalisationDetails", new StoreFinalisationProcess { Store_Id = storeid, VersionNo = version }), CommandType.StoredProcedure);
                    objStoreFinilisationDetails = reader.Read<StoreFinalisationProcess>().FirstOrDefault();
                }
                else
                {
                    reader = await QueryMultiple(sp_Name, GetStoreFinalisatonPara("GetFinalisationDetails", new StoreFinalisationProcess { Store_Id = storeid }), CommandType.StoredProcedure);
                    objStoreFinilisationDetails = reader.Read<StoreFinalisationProcess>().FirstOrDefault();
                }
                // The image sets are read only when a header row exists, because the reader is
                // consumed in order and the header must come first.
                if (objStoreFinilisationDetails != null)
                {
                    List<ImageStatus> lstReceiptPics = reader.Read<ImageStatus>().ToList();
                    objStoreFinilisationDetails.lstfinalizationdetailspic = lstReceiptPics;
                    int Receiptcnt = objStoreFinilisationDetails.lstfinalizationdetailspic.Count;
                    // For example, an unapproved stage with 1 receipt gets 3 - 1 = 2 placeholders
                    // added. An approved stage keeps exactly what was stored.
                    int countreceipt = objStoreFinilisationDetails.IsApproveFinalisation == true ? objStoreFinilisationDetails.lstfinalizationdetailspic.Count : 3;
                    for (int i = 0; i < countreceipt - Receiptcnt; i++)
                    {
                        ImageStatus imagestatus = new ImageStatus();
                        objStoreFinilisationDetails.lstfinalizationdetailspic.Add(imagestatus);
                    }

                    // The branding set follows the receipt set in the reader, so the receipt set
                    // has to be read first even though both are handled in one block.
                    List<ImageStatus> lstbrandingpic = reader.Read<ImageStatus>().ToList();
                    objStoreFinilisationDetails.lstbrandingpic = lstbrandingpic;
                    int shoppiccount = objStoreFinilisationDetails.lstbrandingpic.Count;
                    // The target is 10 branding slots when not approved. With 4 stored branding
                    // images, 6 empty entries are appended.
                    int countbranding = objStoreFinilisationDetails.IsApproveFinalisation == true ? objStoreFinilisationDetails.lstbrandingpic.Count : 10;
                    for (int i = 0; i < countbranding - shoppiccount; i++)
                    {
                        ImageStatus imagestatus = new ImageStatus();
                        objStoreFinilisationDetails.lstbrandingpic.Add(imagestatus);
                    }
                }
                else
                {
                    // With no row, the defaults are 3 empty receipt slots and 10 empty branding
                    // slots, matching the unapproved targets used above.
                    objStoreFinilisationDetails = new StoreFinalisationProcess();
                    List<ImageStatus> lststockpaymentpics = new List<ImageStatus>();
                    for (int i = 0; i < 3; i++)
                    {
                        ImageStatus imagestatus = new ImageStatus();
                        lststockpaymentpics.Add(imagestatus);
                    }
                    objStoreFinilisationDetails.lstfinalizationdetailspic = lststockpaymentpics;

                    List<ImageStatus> lstBrandingImages = new List<ImageStatus>();
                    for (int i = 0; i < 10; i++)
                    {
                        ImageStatus bandimagestatus = new ImageStatus();
                        lstBrandingImages.Add(bandimagestatus);
                    }
                    objStoreFinilisationDetails.lstbrandingpic = lstBrandingImages;
                }
                response.Data = objStoreFinilisationDetails;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Reads the account stage and returns an anonymous object holding the account details and
        /// a remarks list. The procedure returns the header row, then the remarks, then the stock
        /// payment images; receipts are padded to 3 slots unless the stage is approved.
        /// </summary>
        public async Task<ApiResponse> GetAccountDetails(long storeid, int version)
        {
            try
            {
                GridReader reader;
                AccountDetailProcess objAccountDetails;
                if (version > 0)
                {
                    reader = await QueryMultiple(sp_Name_History, GetAccountDetailspara("GetAccountDetails", new AccountDetailProcess { Store_Id = storeid, VersionNo = version }), CommandType.StoredProcedure);
                    objAccountDetails = reader.Read<AccountDetailProcess>().FirstOrDefault();
                }
                else
                {
                    reader = await QueryMultiple(sp_Name, GetAccountDetailspara("GetAccountDetails", new AccountDetailProcess { Store_Id = storeid }), CommandType.StoredProcedure);
                    objAccountDetails = reader.Read<AccountDetailProcess>().FirstOrDefault();
                }
                // It stays null when no header row exists, so callers then get RemarksList as null
                // next to an empty AccountDetailProcess.
                dynamic RemarksList = null;
                if (objAccountDetails != null)
                {
                    // Remarks are read as untyped rows before the images, following the order of
                    // the procedure's result sets.
                    RemarksList = reader.Read<object>().ToList();
                    List<ImageStatus> lstReceiptPics = reader.Read<ImageStatus>().ToList();
                    objAccountDetails.lstaccountstockpaymentpic = lstReceiptPics;
                    int Receiptcnt = objAccountDetails.lstaccountstockpaymentpic.Count;
                    // For example, an unapproved account stage with no stored receipts gets 3
                    // empty payment picture slots.
                    int countreceipt = objAccountDetails.IsApproveAccount == true ? objAccountDetails.lstaccountstockpaymentpic.Count : 3;
                    for (int i = 0; i < countreceipt - Receiptcnt; i++)
                    {
                        ImageStatus imagestatus = new ImageStatus();
                        objAccountDetails.lstaccountstockpaymentpic.Add(imagestatus);
                    }
                }
                else
                {
                    objAccountDetails = new AccountDetailProcess();
                }
                // The anonymous object exposes the properties objAccountDetails and RemarksList,
                // named after the locals, so those names are what serialised callers see.
                response.Data = new { objAccountDetails, RemarksList };
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Reads the dispatch stage as a single row, from the history procedure for a version above
        /// zero and from the current one otherwise. When nothing is found, an empty
        /// DispatchDetailProcess is returned instead of null.
        /// </summary>
        public async Task<ApiResponse> GetDispatchDetails(long storeid, int version)
        {
            try
            {
                DispatchDetailProcess objDispatchDetail;
                if (version > 0)
                {
                    objDispatchDetail = await FirstOrDefaultQueryAsync<DispatchDetailProcess>(sp_Name_History, GetDispatchDetailspara("GetDispatchDetails", new DispatchDetailProcess { Store_Id = storeid, VersionNo = version }), CommandType.StoredProcedure);
                }
                else
                {
                    objDispatchDetail = await FirstOrDefaultQueryAsync<DispatchDetailProcess>(sp_Name, GetDispatchDetailspara("GetDispatchDetails", new DispatchDetailProcess { Store_Id = storeid }), CommandType.StoredProcedure);
                }
                if (objDispatchDetail == null)
                    objDispatchDetail = new DispatchDetailProcess();

                response.Data = objDispatchDetail;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
        /// <summary>
        /// Returns the store types as untyped rows. This is the one reader here that sets Status to
        /// true itself on success.
        /// </summary>
        public async Task<ApiResponse> GetStoreType()
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@SP_STATUS", "GetStoreType");

                response.Data = await SqlQueryToListAsync<object>(sp_Name, param);
                response.Status = true;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Reads the opening stage as a single row, from the history procedure when a version above
        /// zero is requested. When nothing is found, an empty StoreOpeningProcess is returned so
        /// Data is never null.
        /// </summary>
        public async Task<ApiResponse> GetOpeningDetails(long storeid, int version)
        {
            try
            {
                StoreOpeningProcess objStoreDetails;
                if (version > 0)
                {
                    objStoreDetails = await FirstOrDefaultQueryAsync<StoreOpeningProcess>(sp_Name_History, GetStoreOpeningPara("GetOpeningDetails", new StoreOpeningProcess { Store_Id = storeid, VersionNo = version }), CommandType.StoredProcedure);
                }
                else
                {
                    objStoreDetails = await FirstOrDefaultQueryAsync<StoreOpeningProcess>(sp_Name, GetStoreOpeningPara("GetOpeningDetails", new StoreOpeningProcess { Store_Id = storeid }), CommandType.StoredProcedure);
                }
                if (objStoreDetails == null)
                    objStoreDetails = new StoreOpeningProcess();

                response.Data = objStoreDetails;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        #region  [Private Methods]
        /// <summary>
        /// Builds parameters for the infrastructure read and for ApproveStore(long). Fields not set
        /// by the caller are sent with their default values.
        /// </summary>
        private DynamicParameters GetStoreInfrastructurePara(string SP_STATUS, StoreExecutionInfrastructureProcess ObjStoreInfraDetails)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", ObjStoreInfraDetails.Store_Id);
            param.Add("@ColorPreApplied", ObjStoreInfraDetails.ColorPreApplied);
            param.Add("@FurniturePreApplied", ObjStoreInfraDetails.FurniturePreApplied);

            param.Add("@UserId", UserId);

            param.Add("@VersionNo", ObjStoreInfraDetails.VersionNo);
            return param;
        }

        /// <summary>
        /// Parameters for the branding read; the save path uses GetBrandingDetailsPara instead,
        /// which carries document status and the approval flag.
        /// </summary>
        private DynamicParameters GetStoreBrandingPara(string SP_STATUS, StoreBrandingProcess ObjStoreBrandingDetails)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", ObjStoreBrandingDetails.Store_Id);
            param.Add("@SiteAnalysisDate", ObjStoreBrandingDetails.SiteAnalysisDate);
            param.Add("@MeasurementDone", ObjStoreBrandingDetails.MeasurementDone);
            param.Add("@MeasurementDate", ObjStoreBrandingDetails.MeasurementDate);
            param.Add("@MeasurementApprovalOnPPT", ObjStoreBrandingDetails.MeasurementApprovalOnPPT);
            param.Add("@MeasurementApprovalOnPPTDate", ObjStoreBrandingDetails.MeasurementApprovalOnPPTDate);
            param.Add("@GraphicsDone", ObjStoreBrandingDetails.GraphicsDone);
            param.Add("@GrapcsDoneDate", ObjStoreBrandingDetails.GrapcsDoneDate);
            param.Add("@LinkShared", ObjStoreBrandingDetails.LinkShared);
            param.Add("@LinkSharedDate", ObjStoreBrandingDetails.LinkSharedDate);
            
            param.Add("@UserId", UserId);

            param.Add("@VersionNo", ObjStoreBrandingDetails.VersionNo);
            return param;
        }

        /// <summary>
        /// Parameters for the finalisation read; SaveFinalisationDetails uses GetFinalisationPara,
        /// which adds branding and approval dates and the document status.
        /// </summary>
        private DynamicParameters GetStoreFinalisatonPara(string SP_STATUS, StoreFinalisationProcess ObjStoreFinalisationDetails)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", ObjStoreFinalisationDetails.Store_Id);
            param.Add("@DlSubmitDate", ObjStoreFinalisationDetails.DlSubmitDate);
            param.Add("@SoftwareInstallationDate", ObjStoreFinalisationDetails.SoftwareInstallationDate);
            param.Add("@SoftwareTrainingDate", ObjStoreFinalisationDetails.SoftwareTrainingDate);
            param.Add("@ComplaintPortalTrainingDate", ObjStoreFinalisationDetails.ComplaintPortalTrainingDate);
            param.Add("@SoftwareLiveDate", ObjStoreFinalisationDetails.SoftwareLiveDate);
            
            param.Add("@UserId", UserId);

            param.Add("@VersionNo", ObjStoreFinalisationDetails.VersionNo);
            return param;
        }

        /// <summary>
        /// Parameters for the opening read; SaveOpeningDetails uses GetOpeningpara, which carries
        /// the full address and guest details.
        /// </summary>
        private DynamicParameters GetStoreOpeningPara(string SP_STATUS, StoreOpeningProcess ObjStoreOpeningDetails)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", ObjStoreOpeningDetails.Store_Id);
            param.Add("@OpeningDate", ObjStoreOpeningDetails.OpeningDate);
            param.Add("@OpeningDateApproved", ObjStoreOpeningDetails.OpeningDateApproved);
            param.Add("@InvitationCardGenerated", ObjStoreOpeningDetails.InvitationCardGenerated);
            param.Add("@UserId", UserId);
            param.Add("@VersionNo", ObjStoreOpeningDetails.VersionNo);
            return param;
        }

        private DynamicParameters GetStoreDocumentStatusPara(string SP_STATUS, StoreDocumentStatus objStoreDocumentStatus)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", objStoreDocumentStatus.Refid);
            param.Add("@DocumentId", objStoreDocumentStatus.Id);
            param.Add("@DOCSTATUS", objStoreDocumentStatus.DocumentStatus);
            param.Add("@DOCCOMMENT", objStoreDocumentStatus.DocumentComment);
            param.Add("@UserId", UserId);
            param.Add("@DocumentMasterAllId", objStoreDocumentStatus.Documentmasterid);
            // The yes/no strings become 1 or 0, ignoring case. For example "Yes" gives 1, while
            // "no", any other text or null gives 0.
            param.Add("@ColorPreApplied", objStoreDocumentStatus.IsColorPreApplied != null && objStoreDocumentStatus.IsColorPreApplied.ToLower() == "yes" ? 1 : 0);
            param.Add("@FurniturePreApplied", objStoreDocumentStatus.IsFurniturePreApplied != null && objStoreDocumentStatus.IsFurniturePreApplied.ToLower() == "yes" ? 1 : 0);
            param.Add("@CompletionDate", objStoreDocumentStatus.CompletionDate);
            param.Add("@IsApproveInfrastructure", objStoreDocumentStatus.IsApproveInfrastructure);
            return param;
        }
        /// <summary>
        /// Shared by Savestorestatus and ApproveStore(Storestaus), which differ only in the action
        /// name they pass.
        /// </summary>
        private DynamicParameters GetStoreStatusPara(string SP_STATUS, Storestaus objstorestatus)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", objstorestatus.storeid);
            param.Add("@Status", objstorestatus.Status);
            param.Add("@UserId", UserId);
            param.Add("@personName", objstorestatus.storepersonname);
            return param;
        }
        private DynamicParameters GetFirmStatusPara(string SP_STATUS, FirmDetails objFirmDetails)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", objFirmDetails.Store_Id);
            param.Add("@CanChangeFirmName", objFirmDetails.CanChangeFirmName);
            param.Add("@UserId", UserId);

            return param;
        }

        private DynamicParameters GetLocationPara(string SP_STATUS, LocationStatus ObjLocationStatus)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", ObjLocationStatus.StoreId);
            param.Add("@DOCSTATUS", ObjLocationStatus.Status);

            param.Add("@DOCCOMMENT", ObjLocationStatus.Remarks);
            param.Add("@RmId", ObjLocationStatus.RmId);

            param.Add("@UserId", UserId);
            param.Add("@Store_Latitude", ObjLocationStatus.Latitude);
            param.Add("@Store_Longitude", ObjLocationStatus.Longitude);
            return param;
        }
        /// <summary>
        /// Parameters for saving branding dates, the document status and the approval flag;
        /// IsApproveBranding also decides in SaveBrandingDetails whether the SMS/email call is
        /// made.
        /// </summary>
        private DynamicParameters GetBrandingDetailsPara(string SP_STATUS, StoreBrandingProcess storeBrandingProcess)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", storeBrandingProcess.Store_Id);
            param.Add("@SiteAnalysisDate", storeBrandingProcess.SiteAnalysisDate);
            param.Add("@MeasurementDate", storeBrandingProcess.MeasurementDate);
            param.Add("@MeasurementApprovalOnPPTDate", storeBrandingProcess.MeasurementApprovalOnPPTDate);
            param.Add("@LinkSharedDate", storeBrandingProcess.LinkSharedDate);
            param.Add("@GrapcsDoneDate", storeBrandingProcess.GrapcsDoneDate);
            param.Add("@DocumentMasterAllId", storeBrandingProcess.DocumentMasterId);
            param.Add("@DOCSTATUS", storeBrandingProcess.DocumentStatus);
            param.Add("@UserId", UserId);

            param.Add("@IsApproveBranding", storeBrandingProcess.IsApproveBranding);


            return param;
        }

        /// <summary>
        /// Minimal parameter set for SaveMeasurementStatus: only the store, the measurement flag
        /// and the user.
        /// </summary>
        private DynamicParameters GetBrandingDetailsParaformesstatus(string SP_STATUS, StoreBrandingProcess objbrandingProcess)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", objbrandingProcess.Store_Id);
            param.Add("@MeasurementDone", objbrandingProcess.MeasurementDone);
            param.Add("@UserId", UserId);

            return param;
        }

        /// <summary>
        /// Parameters for SaveFinalisation, including the document status and the approval flag
        /// that decides the DL check in SaveFinalisationDetails.
        /// </summary>
        private DynamicParameters GetFinalisationPara(string SP_STATUS, StoreFinalisationProcess storeFinalisationProcess)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", storeFinalisationProcess.Store_Id);
            param.Add("@BrandingInstallationDate", storeFinalisationProcess.BrandingInstallationDate);
            param.Add("@StoreApprovalDate", storeFinalisationProcess.StoreApprovalDate);
            param.Add("@SoftwareInstallationDate", storeFinalisationProcess.SoftwareInstallationDate);

            param.Add("@SoftwareTrainingDate", storeFinalisationProcess.SoftwareTrainingDate);
            param.Add("@ComplaintPortalTrainingDate", storeFinalisationProcess.ComplaintPortalTrainingDate);
            param.Add("@DlSubmitDate", storeFinalisationProcess.DlSubmitDate);
            param.Add("@SoftwareLiveDate", storeFinalisationProcess.SoftwareLiveDate);
            param.Add("@DocumentMasterAllId", storeFinalisationProcess.DocumentMasterId);
            param.Add("@DOCSTATUS", storeFinalisationProcess.DocumentStatus);
            param.Add("@UserId", UserId);
            param.Add("@IsApproveFinalisation", storeFinalisationProcess.IsApproveFinalisation);


            return param;
        }


        /// <summary>
        /// Used only for the VerifyOpeningDetails action; it includes the opening address fields,
        /// chief guest details and opening time.
        /// </summary>
        private DynamicParameters GetOpeningpara(string SP_STATUS, StoreOpeningProcess objbrandingProcess)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", objbrandingProcess.Store_Id);
            param.Add("@OpeningDate", objbrandingProcess.OpeningDate);
            param.Add("@IsApproveOpening", objbrandingProcess.IsApproveOpening);
            param.Add("@StockReceivedDate", objbrandingProcess.StockReceivedDate);

            param.Add("@ChiefGuestName", objbrandingProcess.ChiefGuestName);
            param.Add("@ChiefGuestDesignation", objbrandingProcess.ChiefGuestDesignation);
            param.Add("@OP_ShopNo", objbrandingProcess.OP_ShopNo);
            param.Add("@OP_Area", objbrandingProcess.OP_Area);
            param.Add("@OP_Landmark", objbrandingProcess.OP_Landmark);

            param.Add("@OP_Tehsil", objbrandingProcess.OP_Tehsil);
            param.Add("@OP_City", objbrandingProcess.OP_City);
            param.Add("@OP_PinCode", objbrandingProcess.OP_PinCode);
            param.Add("@OP_State", objbrandingProcess.OP_State);
            param.Add("@OpeningTime", objbrandingProcess.OpeningTime);
            param.Add("@UserId", UserId);


            return param;
        }
        /// <summary>
        /// Shared by GetAccountDetails and SaveAccountDetails, which is why it carries both
        /// VersionNo and the save-only fields.
        /// </summary>
        private DynamicParameters GetAccountDetailspara(string SP_STATUS, AccountDetailProcess objaccountDetailProcess)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", objaccountDetailProcess.Store_Id);
            param.Add("@StockPaymentDate", objaccountDetailProcess.StockPaymentDate);
            param.Add("@StockPaymentRemark", objaccountDetailProcess.StockPaymentRemark);

            param.Add("@IsApproveAccount", objaccountDetailProcess.IsApproveAccount);
            param.Add("@DocumentMasterAllId", objaccountDetailProcess.DocumentMasterId);
            param.Add("@DOCSTATUS", objaccountDetailProcess.DocumentStatus);
            param.Add("@UserId", UserId);
            param.Add("@VersionNo", objaccountDetailProcess.VersionNo);


            return param;
        }


        /// <summary>
        /// Shared by GetDispatchDetails and SaveDispatchDetail, so it carries both VersionNo and
        /// the dispatch dates, LR number and approval flag.
        /// </summary>
        private DynamicParameters GetDispatchDetailspara(string SP_STATUS, DispatchDetailProcess objDispatchDetailProcess)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@Store_Id", objDispatchDetailProcess.Store_Id);
            param.Add("@FirstInvoiceDate", objDispatchDetailProcess.FirstInvoiceDate);
            param.Add("@StockDispatchDate", objDispatchDetailProcess.StockDispatchDate);
            param.Add("@IsApproveDispatch", objDispatchDetailProcess.IsApproveDispatch);

            param.Add("@FirstKitGenerationDate", objDispatchDetailProcess.FirstKitGenerationDate);
            param.Add("@LRNumber", objDispatchDetailProcess.LRNumber);
            param.Add("@UserId", UserId);

            param.Add("@VersionNo", objDispatchDetailProcess.VersionNo);


            return param;
        }
        #endregion
        /// <summary>
        /// Saves a document's status, and when the infrastructure approval flag is true it also
        /// calls the external API. First it asks for an SMS/email for the infrastructure stage,
        /// then it sends the app notification that matches DocumentPageName. Data is the integer
        /// returned by the procedure.
        /// </summary>
        public async Task<ApiResponse> SaveDocumentStatus(StoreDocumentStatus objStoreDocumentStatus)
        {
            try
            {
                int id = await ExecuteScalarQueryAsync<int>(sp_Name, GetStoreDocumentStatusPara("SaveDocumentStatus", objStoreDocumentStatus), false, CommandType.StoredProcedure);
                response.Data = id;
                if (objStoreDocumentStatus.IsApproveInfrastructure == true)
                {
                    // The API base URL comes from the Configuration table on every call. Because
                    // "api/..." is appended directly, the stored value has to end with a slash.
                    string getstoreexecapi = await ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);
                    // With no page name, the approval is saved but no HTTP call is made at all.
                    if (!string.IsNullOrEmpty(objStoreDocumentStatus.DocumentPageName))
                    {
                        HttpClient client = new HttpClient();
                        // The result of this SMS/email request is not inspected; the variable is
                        // reassigned by the page notification below, so only that notification's
                        // status is logged.
                        HttpResponseMessage responsed = await client.GetAsync(getstoreexecapi + "api/common/SendSMSEmail?Status=GetInfrastructureDetailsSMSEmail&UserId=" + UserId + "&Store_Id=" + objStoreDocumentStatus.Refid);
                        // Each page name sends its own NotificationType number. A page name not
                        // listed here sends only the SMS/email request above.
                        switch (objStoreDocumentStatus.DocumentPageName)
                        {
                            case "Infrastructure Details":
                                responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + objStoreDocumentStatus.Refid + "&NotificationType=13&isApproved=" + objStoreDocumentStatus.DocumentStatus);
                                // A non-OK reply is logged as an error together with its body; the
                                // method still returns the save result, so notification failures
                                // never change response.
                                if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                                else
                                {
                                    string data = await responsed.Content.ReadAsStringAsync();
                                    Logger.Log(data, LogType.ERROR);
                                }
                                break;
                            case "Branding Details":
                                responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + objStoreDocumentStatus.Refid + "&NotificationType=14&isApproved=" + objStoreDocumentStatus.DocumentStatus);
                                if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                                else
                                {
                                    string data = await responsed.Content.ReadAsStringAsync();
                                    Logger.Log(data, LogType.ERROR);
                                }
                                break;
                            case "Finalisation Details":
                                responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + objStoreDocumentStatus.Refid + "&NotificationType=15&isApproved=" + objStoreDocumentStatus.DocumentStatus);
                                if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                                else
                                {
                                    string data = await responsed.Content.ReadAsStringAsync();
                                    Logger.Log(data, LogType.ERROR);
                                }
                                break;
                            case "Account Details":
                                responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + objStoreDocumentStatus.Refid + "&NotificationType=16&isApproved=" + objStoreDocumentStatus.DocumentStatus);
                                if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                                else
                                {
                                    string data = await responsed.Content.ReadAsStringAsync();
                                    Logger.Log(data, LogType.ERROR);
                                }
                                break;
                            case "Dispatch Details":
                                responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + objStoreDocumentStatus.Refid + "&NotificationType=16&isApproved=" + objStoreDocumentStatus.DocumentStatus);
                                if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                                else
                                {
                                    string data = await responsed.Content.ReadAsStringAsync();
                                    Logger.Log(data, LogType.ERROR);
                                }
                                break;
                        }
                        client.Dispose();
                    }
                }
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
        /// <summary>
        /// Sends the app notification for one image type of a store, using Refid as the store and
        /// DocumentStatus as isApproved. It has no try/catch and returns nothing, so HTTP or
        /// database exceptions reach the caller.
        /// </summary>
        public async Task SendNotificationImgType(string Imagetype, StoreDocumentStatus objStoreDocumentStatus)
        {
            // The base URL is looked up before the image type is checked, so an empty Imagetype
            // still costs one configuration query.
            string getstoreexecapi = await ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);
            if (!string.IsNullOrEmpty(Imagetype))
            {
                HttpClient client = new HttpClient();
                HttpResponseMessage responsed = null;
                // Only StorePic, ColorPic, FurniturePic and BrandingPest send anything; any other
                // value leaves the client unused and returns quietly.
                switch (Imagetype)
                {
                    case "StorePic":
                        responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + objStoreDocumentStatus.Refid + "&NotificationType=3&isApproved=" + objStoreDocumentStatus.DocumentStatus);
                        if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                        else
                        {
                            string data = await responsed.Content.ReadAsStringAsync();
                            Logger.Log(data, LogType.ERROR);
                        }
                        break;
                    case "ColorPic":
                        responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + objStoreDocumentStatus.Refid + "&NotificationType=4&isApproved=" + objStoreDocumentStatus.DocumentStatus);
                        if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                        else
                        {
                            string data = await responsed.Content.ReadAsStringAsync();
                            Logger.Log(data, LogType.ERROR);
                        }
                        break;
                    case "FurniturePic":
                        responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + objStoreDocumentStatus.Refid + "&NotificationType=5&isApproved=" + objStoreDocumentStatus.DocumentStatus);
                        if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                        else
                        {
                            string data = await responsed.Content.ReadAsStringAsync();
                            Logger.Log(data, LogType.ERROR);
                        }
                        break;
                    case "BrandingPest":
                        responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + objStoreDocumentStatus.Refid + "&NotificationType=6&isApproved=" + objStoreDocumentStatus.DocumentStatus);
                        if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                        else
                        {
                            string data = await responsed.Content.ReadAsStringAsync();
                            Logger.Log(data, LogType.ERROR);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Saves a store's status and records a change log. The previous status must be read before
        /// the save so the log compares the true before and after states. Data ends up as the
        /// store's personal details from the document process, not the saved id.
        /// </summary>
        public async Task<ApiResponse> Savestorestatus(Storestaus objstorestatus)
        {
            try
            {
                Storestaus ObjStorestausOld = new Storestaus();
                // storeid is nullable: a null or non-positive id skips the before snapshot and the
                // log, leaving ObjStorestausOld as an empty object.
                if (objstorestatus.storeid > 0)//old log
                {
                    ObjStorestausOld = await GetPreviousStoreStatus((long)objstorestatus.storeid);
                }
                int id = await ExecuteScalarQueryAsync<int>(sp_Name, GetStoreStatusPara("SaveStoreStatus", objstorestatus), false, CommandType.StoredProcedure);
                
                // Version 0 makes GetPersonalDetails read current data, so the response reflects
                // the status just saved. A null storeid becomes 0 here.
                ApiResponse personalDetails = await UOW.StoreDocumentProcess.GetPersonalDetails(objstorestatus.storeid.GetValueOrDefault(), version: 0);
                response.Data = personalDetails;

                if (objstorestatus.storeid > 0)//new log
                {
                    using (Common.CommonRepositories commonRepo = new Common.CommonRepositories(UserId))
                    {
                        // The log compares the snapshot with the incoming request object, not with
                        // a fresh read, so it records the values the caller sent.
                        await commonRepo.SaveChangeLog(ObjStorestausOld, objstorestatus, (long)objstorestatus.storeid, "Store_Document_Process");
                    }
                }
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Sets the store's status with the "AllowStore" action; Data is the integer scalar
        /// returned by the procedure.
        /// </summary>
        public async Task<ApiResponse> ApproveStore(Storestaus objstorestatus)
        {
            try
            {
                int id = await ExecuteScalarQueryAsync<int>(sp_Name, GetStoreStatusPara("AllowStore", objstorestatus), false, CommandType.StoredProcedure);
                response.Data = id;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Approves or rejects a store location. Before any update, it checks that the store has a
        /// state and city mapping. On a successful update it may create the store through
        /// Usp_Store_Create, and it always asks the external API to send an SMS.
        /// </summary>
        public async Task<ApiResponse> SaveLocationStatus(LocationStatus ObjLocationStatus)
        {
            try
            {
                DynamicParameters paramstorecitymapiing = new DynamicParameters();
                paramstorecitymapiing.Add("@SP_Status", "CheckCityStateAvailabe");
                paramstorecitymapiing.Add("@Store_Id", ObjLocationStatus.StoreId);
                Logger.Log("Step 4 : Request for Check Shop and city Mapping. Time: " + DateTime.Now);
                string isCityStateAvaialbe = await FirstOrDefaultQueryAsync<string>(sp_Name, paramstorecitymapiing, CommandType.StoredProcedure);
                Logger.Log("Step 5 : Request complete for Check Shop and city Mapping. Time: " + DateTime.Now);
                // A null or empty result means no mapping, and the method returns a failure here
                // without updating the location.
                if (string.IsNullOrEmpty(isCityStateAvaialbe))
                {
                    response.Status = false;
                    response.message = "Shop State And City Mapping Not Found.";
                    return response;
                }
                Logger.Log("Step 6 : Request for update location in procedure. Time: " + DateTime.Now);
                // An empty message from the procedure means success; any text is treated as an
                // error and returned in response.message.
                var msg = await ExecuteScalarQueryAsync<string>(sp_Name, GetLocationPara("LocationStatus", ObjLocationStatus), false, CommandType.StoredProcedure);
                Logger.Log("Step 7 : Request Complete for Update location. Time: " + DateTime.Now);
                response.Data = ObjLocationStatus.StoreId;
                if (string.IsNullOrEmpty(msg))
                {
                    // Store creation runs only for an approval that is not a re-approval. A null
                    // IsForStoreReApproval counts as not a re-approval, while a null or false
                    // Status skips creation.
                    if (ObjLocationStatus.Status == true && ObjLocationStatus.IsForStoreReApproval != true)
                    {
                        /*Get Store Code From SP */
                        DynamicParameters param = new DynamicParameters();
                        param.Add("@Store_id", ObjLocationStatus.StoreId);
                        Logger.Log("Step 7 : Request for Get Store Code in procedure. Time: " + DateTime.Now);
                        var storecode = await ExecuteScalarQueryAsync<string>("Usp_Store_Create", param, false, CommandType.StoredProcedure);
                        Logger.Log("Step 8 :  Request Complete for GetStore Code. Time: " + DateTime.Now);
                    }
                    Logger.Log("Step 9 :  Request for Get API URL in procedure. Time: " + DateTime.Now);
                    string getstoreexecapi = await ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);
                    Logger.Log("Step 10 :  Request Complete for Get API URL. Time: " + DateTime.Now);
                    HttpClient client = new HttpClient();
                    Logger.Log("Step 11 :  Request for Send SMS. Time: " + DateTime.Now);
                    // The SMS request runs for both approvals and rejections whenever the location
                    // update itself reported no message.
                    HttpResponseMessage responsed = await client.GetAsync(getstoreexecapi + "api/common/SendSMS?Store_id=" + ObjLocationStatus.StoreId);
                    Logger.Log("Step 12 :  Request Complete For Send SMS. Time: " + DateTime.Now);
                    if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("SMS Request Sent To Store Execution API");
                    else
                    {
                        string data = await responsed.Content.ReadAsStringAsync();
                        Logger.Log(data, LogType.ERROR);
                    }
                }
                else
                {
                    response.Status = false;
                    response.message = msg;
                }
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Changes a store's RM and logs the change. A snapshot is taken before the update
        /// ("PreviousChangeRm") and after it ("AfterupdateChangeRm"), so the logged difference
        /// reflects what the procedure actually stored. Data is the integer returned by the
        /// ChangeRm call.
        /// </summary>
        public async Task<ApiResponse> CahngeRm(LocationStatus ObjLocationStatus)
        {
            try
            {
                LocationStatus old = new LocationStatus();
                if (ObjLocationStatus.StoreId > 0)//old log
                {
                    // A null RmId is sent as 0 to the snapshot queries.
                    old = await GetPreviousChangeRm((long)ObjLocationStatus.StoreId, "PreviousChangeRm", ObjLocationStatus.RmId.GetValueOrDefault());
                }
                DynamicParameters param = new DynamicParameters();
                param.Add("@SP_STATUS", "ChangeRm");
                param.Add("@Store_Id", ObjLocationStatus.StoreId);
                param.Add("@RmId", ObjLocationStatus.RmId);
                // The re-approval flag and remarks travel with the RM change; this parameter set
                // is built inline and not through GetLocationPara.
                param.Add("@IsForStoreReApproval", ObjLocationStatus.IsForStoreReApproval);
                param.Add("@Remarks_ForStoreReApproval", ObjLocationStatus.Remarks_ForStoreReApproval);
                param.Add("@UserId", UserId);

                int id = await ExecuteScalarQueryAsync<int>(sp_Name, param, false, CommandType.StoredProcedure);
                response.Data = id;
                if (ObjLocationStatus.StoreId > 0)//New Log
                {
                    LocationStatus ObjLocationnew = await GetPreviousChangeRm((long)ObjLocationStatus.StoreId, "AfterupdateChangeRm", ObjLocationStatus.RmId.GetValueOrDefault());
                    // The after snapshot's StoreId is set from the request so the object passed to
                    // the change log carries the store id.
                    ObjLocationnew.StoreId = ObjLocationStatus.StoreId;
                    using (Common.CommonRepositories commonRepo = new Common.CommonRepositories(UserId))
                    {
                        await commonRepo.SaveChangeLog(old, ObjLocationnew, (long)ObjLocationStatus.StoreId, "Store_Document_Process");
                    }
                }
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
        /// <summary>
        /// Calls a separate procedure that returns two result sets: the stores of the given store's
        /// city, then a single long exposed as objradius. That value is 0 when the second set is
        /// empty.
        /// </summary>
        public async Task<ApiResponse> GetStoresOfCity(long StoreId)
        {

            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@SP_STATUS", "GetAllStoresOfCity");
                param.Add("@Store_Id", StoreId);

                GridReader reader = await QueryMultiple("Usp_GetAll_Stores_City", param, CommandType.StoredProcedure);
                var lstdata = reader.Read<object>().ToList();
                var objradius = reader.Read<long>().FirstOrDefault();
                response.Data = new { lstdata = lstdata, objradius = objradius };
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
        
        /// <summary>
        /// Returns every state with its cities as untyped rows under lststate, using the
        /// "GetCityState" action of the shared state/city procedure.
        /// </summary>
        public async Task<ApiResponse> GetAllStatesAndCity()
        {

            try
            {

                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_status", "GetCityState");

                GridReader reader = await QueryMultiple("USP_GET_ALL_STATE_CITY", param, CommandType.StoredProcedure);
                var lststate = reader.Read<object>().ToList();
                response.Data = new { lststate = lststate };
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
        
        /// <summary>
        /// Same call shape as GetAllStatesAndCity but with a different action name; the action
        /// string is sent exactly as written, including its trailing space.
        /// </summary>
        public async Task<ApiResponse> GetAllStatesAndCity_MiberenIndia()
        {

            try
            {

                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_status", "GetCityState_MiberenInidaWebSite ");

                GridReader reader = await QueryMultiple("USP_GET_ALL_STATE_CITY", param, CommandType.StoredProcedure);
                var lststate = reader.Read<object>().ToList();
                response.Data = new { lststate = lststate };
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
       
        /// <summary>
        /// Returns all cities under lstcity; no state filter is sent.
        /// </summary>
        public async Task<ApiResponse> GetAllCity()
        {

            try
            {

                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_status", "AllCity");
                GridReader reader = await QueryMultiple("USP_GET_ALL_STATE_CITY", param, CommandType.StoredProcedure);
                var lstcity = reader.Read<object>().ToList();
                response.Data = new { lstcity = lstcity };
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
      
        public async Task<ApiResponse> GetAllCityOfState(int stateId)
        {

            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_status", "GetAllCity");
                param.Add("@stateid", stateId);
                GridReader reader = await QueryMultiple("USP_GET_ALL_STATE_CITY", param, CommandType.StoredProcedure);
                var lstcity = reader.Read<object>().ToList();
                response.Data = new { lstcity = lstcity };
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
        /// <summary>
        /// Same as GetAllCityOfState but with a different action name, so the procedure decides
        /// which rows are included.
        /// </summary>
        public async Task<ApiResponse> GetAllCityOfState_MiberenIndia(int stateId)
        {

            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_status", "GetAllCity_MiberenInidaWebSite");
                param.Add("@stateid", stateId);
                GridReader reader = await QueryMultiple("USP_GET_ALL_STATE_CITY", param, CommandType.StoredProcedure);
                var lstcity = reader.Read<object>().ToList();
                response.Data = new { lstcity = lstcity };
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
        
        /// <summary>
        /// Runs the state/city procedure as text with positional arguments, so the order of the
        /// names in the EXEC string has to match the procedure's parameter order.
        /// </summary>
        public async Task<ApiResponse> GetAllStoreOfStateCity(string State,string City)
        {

            try
            {
                string query = "EXEC USP_GET_ALL_STATE_CITY @sp_status, @State_Name, @City_Name";
                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_status","GetStore");
                param.Add("@State_Name", State);
                param.Add("@City_Name", City);
                var stores = await SqlQueryToListAsync<object>(query, param, null, CommandType.Text);

                  response.Data = stores;

            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

       
        /// <summary>
        /// Returns the first row of the count query as an untyped object. The action is written
        /// inline in the command text as 'GetCount'.
        /// </summary>
        public async Task<ApiResponse> GetCounts()
        {

            try
            {

                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_status", "GetCount");

                object counts = await FirstOrDefaultQueryAsync<object>("EXEC USP_GET_ALL_STATE_CITY @sp_status='GetCount'", param, CommandType.Text);

                response.Data = counts;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }


        /// <summary>
        /// Saves a state and city mapping for a store; Data is the integer the procedure returns.
        /// </summary>
        public async Task<ApiResponse> SaveCityState(StateCityMapping objStateCityMapping)
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_status", "SaveCityState");
                param.Add("@State_Name", objStateCityMapping.state);
                param.Add("@City_Name", objStateCityMapping.city);
                param.Add("@storeId", objStateCityMapping.storeId);
                // Reads the user id straight from the session instead of the cached UserId field,
                // so this line needs UOW and its session to be present.
                param.Add("@userId", UOW.session.UserId);

                int id = await ExecuteScalarQueryAsync<int>("USP_GET_ALL_STATE_CITY", param, false, CommandType.StoredProcedure);
                response.Data = id;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
        /// <summary>
        /// Saves the measurement flag, then always sends app notification type 8, passing
        /// MeasurementDone as isApproved whether or not it is set.
        /// </summary>
        public async Task<ApiResponse> SaveMeasurementStatus(StoreBrandingProcess ObjbrandingDetails)
        {
            try
            {
                int id = await ExecuteScalarQueryAsync<int>(sp_Name, GetBrandingDetailsParaformesstatus("Savemeasurementstatus", ObjbrandingDetails), false, CommandType.StoredProcedure);
                response.Data = id;
                string getstoreexecapi = await ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);
                HttpClient client = new HttpClient();
                HttpResponseMessage responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + ObjbrandingDetails.Store_Id + "&NotificationType=8&isApproved=" + ObjbrandingDetails.MeasurementDone);
                if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                else
                {
                    string data = await responsed.Content.ReadAsStringAsync();
                    Logger.Log(data, LogType.ERROR);
                }
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
        /// <summary>
        /// Saves branding details. Only when IsApproveBranding is true does it request the branding
        /// SMS/email; that reply is not inspected.
        /// </summary>
        public async Task<ApiResponse> SaveBrandingDetails(StoreBrandingProcess ObjbrandingDetails)
        {
            try
            {
                int id = await ExecuteScalarQueryAsync<int>(sp_Name, GetBrandingDetailsPara("SaveBranding", ObjbrandingDetails), false, CommandType.StoredProcedure);
                response.Data = id;
                if (ObjbrandingDetails.IsApproveBranding == true)
                {
                    HttpClient client = new HttpClient();
                    string getstoreexecapi = await ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);
                    HttpResponseMessage responsemail = await client.GetAsync(getstoreexecapi + "api/common/SendSMSEmail?Status=GetBrandingDetailsSMSEmail&UserId=" + UserId + "&Store_Id=" + ObjbrandingDetails.Store_Id);
                }
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Saves the finalisation stage. Approving it requires the DL to be completed first.
        /// Without a completed DL, nothing is saved, an app notification is sent, and a failure is
        /// returned.
        /// </summary>
        public async Task<ApiResponse> SaveFinalisationDetails(StoreFinalisationProcess objfinalisation)
        {
            try
            {
                bool IsDlCompleted = false;
                // The DL check runs only when approving; a save that is not an approval is treated
                // as complete and always proceeds.
                if (objfinalisation.IsApproveFinalisation == true)
                {
                    DynamicParameters DlExistsPara = new DynamicParameters();
                    DlExistsPara.Add("@SP_Status", "CheckDlCompleted");
                    DlExistsPara.Add("@Store_Id", objfinalisation.Store_Id);
                    IsDlCompleted = await ExecuteScalarQueryAsync<bool>(sp_Name, DlExistsPara, false, CommandType.StoredProcedure);
                }
                else
                {
                    IsDlCompleted=true;
                }

                // For example, an approval whose check returns false skips the save, sends
                // notification type 9 with isApproved=true, and returns "Dl Details Not
                // Available".
                if (IsDlCompleted == true)
                {
                    int id = await ExecuteScalarQueryAsync<int>(sp_Name, GetFinalisationPara("SaveFinalisation", objfinalisation), false, CommandType.StoredProcedure);
                    response.Data = id;
                    // The SMS/email request follows only an approved save, and its reply is not
                    // inspected.
                    if (objfinalisation.IsApproveFinalisation == true)
                    {
                        string getstoreexecapi = await ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);
                        HttpClient client = new HttpClient();
                        HttpResponseMessage responsemail = await client.GetAsync(getstoreexecapi + "api/common/SendSMSEmail?Status=GetFinalisationDetailsSMSEmail&UserId=" + UserId + "&Store_Id=" + objfinalisation.Store_Id);
                    }
                }
                else {
                    string getstoreexecapi = await ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);
                    HttpClient client = new HttpClient();
                    HttpResponseMessage responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + objfinalisation.Store_Id.GetValueOrDefault() + "&NotificationType=9&isApproved=" + true);
                    if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                    else
                    {
                        string data = await responsed.Content.ReadAsStringAsync();
                        Logger.Log(data, LogType.ERROR);
                    }
                    response.Status = false;
                    response.message = "Dl Details Not Available";
                }
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Saves the account stage with the same builder the reader uses. When approved, it
        /// requests the account SMS/email, whose reply is not inspected.
        /// </summary>
        public async Task<ApiResponse> SaveAccountDetails(AccountDetailProcess ObjaccountDetailProcess)
        {
            try
            {
                int id = await ExecuteScalarQueryAsync<int>(sp_Name, GetAccountDetailspara("SaveAccountDetails", ObjaccountDetailProcess), false, CommandType.StoredProcedure);
                response.Data = id;
                if (ObjaccountDetailProcess.IsApproveAccount == true)
                {
                    HttpClient client = new HttpClient();
                    string getstoreexecapi = await ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);
                    HttpResponseMessage responsemail = await client.GetAsync(getstoreexecapi + "api/common/SendSMSEmail?Status=GetAccountDetailsSMSEmail&UserId=" + UserId + "&Store_Id=" + ObjaccountDetailProcess.Store_Id);
                }

            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Saves the dispatch stage. When IsApproveDispatch is true, it requests the dispatch
        /// SMS/email, whose reply is not inspected.
        /// </summary>
        public async Task<ApiResponse> SaveDispatchDetails(DispatchDetailProcess ObjDispatchDetailProcess)
        {
            try
            {
                int id = await ExecuteScalarQueryAsync<int>(sp_Name, GetDispatchDetailspara("SaveDispatchDetail", ObjDispatchDetailProcess), false, CommandType.StoredProcedure);
                response.Data = id;

                if (ObjDispatchDetailProcess.IsApproveDispatch == true)
                {
                    HttpClient client = new HttpClient();
                    string getstoreexecapi = await ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);
                    HttpResponseMessage responsemail = await client.GetAsync(getstoreexecapi + "api/common/SendSMSEmail?Status=GetDispatchDetailsSMSEmail&UserId=" + UserId + "&Store_Id=" + ObjDispatchDetailProcess.Store_Id);
                }

            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Verifies the opening details with the current procedure, then posts them as JSON to the
        /// external API; the only local procedure call is the verification. Data is the raw body of
        /// the API's reply.
        /// </summary>
        public async Task<ApiResponse> SaveOpeningDetails(StoreOpeningProcess Objopening)
        {
            try
            {

                string message = await ExecuteScalarQueryAsync<string>(sp_Name, GetOpeningpara("VerifyOpeningDetails", Objopening), false, CommandType.StoredProcedure);
                // An empty verification message means the details passed; any text is returned as
                // the failure message with Data set to an empty string.
                if (string.IsNullOrEmpty(message))
                {
                    string getstoreexecapi = await ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);

                    var clientcard = new HttpClient();
                    // The two approval flags follow IsApproveOpening, so a null value is treated
                    // like false before the object is posted.
                    if (Objopening.IsApproveOpening == true)
                    {
                        Objopening.OpeningDateApproved = true;
                        Objopening.InvitationCardGeneratedCPOS = true;
                    }
                    else
                    {
                        Objopening.OpeningDateApproved = false;
                        Objopening.InvitationCardGeneratedCPOS = false;
                    }
                    // The cached user id is stamped on the object because the external API
                    // receives only the posted body.
                    Objopening.UserId = UserId;

                    HttpResponseMessage responsecard = await clientcard.PostAsJsonAsync(getstoreexecapi + "api/storeprocess/saveopeningdetailsCPOS", Objopening);
                    // Notification type 7 is sent only for an approved opening, after the post has
                    // completed.
                    if (Objopening.IsApproveOpening == true)
                    {
                        HttpClient client = new HttpClient();
                        HttpResponseMessage responsed = await client.GetAsync(getstoreexecapi + "api/common/sendappnotification?Store_id=" + Objopening.Store_Id + "&NotificationType=7&isApproved=true");
                        if (responsed.StatusCode == HttpStatusCode.OK) Logger.Log("App Notificaion Sent To Store Execution API");
                        else
                        {
                            string data = await responsed.Content.ReadAsStringAsync();
                            Logger.Log(data, LogType.ERROR);
                        }
                    }

                    // The post reply has already arrived, so reading its body through .Result just
                    // retrieves that content as a string.
                    response.Data = responsecard.Content.ReadAsStringAsync().Result;
                }
                else
                {
                    response.Data = "";
                    response.Status = false;
                    response.message = message;
                }

            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Overload keyed by store id only: it sends the "ApproveStore" action through the
        /// infrastructure builder, with every other infrastructure field left at its default.
        /// </summary>
        public async Task<ApiResponse> ApproveStore(long StoreId)
        {
            try
            {
                StoreExecutionInfrastructureProcess objStoreExecutionInfrastructure = new StoreExecutionInfrastructureProcess { Store_Id = StoreId };
                int id = await ExecuteScalarQueryAsync<int>(sp_Name, GetStoreInfrastructurePara("ApproveStore", objStoreExecutionInfrastructure), false, CommandType.StoredProcedure);
                response.Data = id;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Records a disapproval for one stage. The tab picks both the action name and a numeric
        /// tab id (1 infrastructure through 6 opening), which are sent with the remarks to the
        /// disapproval procedure.
        /// </summary>
        public async Task<ApiResponse> DisApproveProcess(DisapproveProcess disapproveProcess)
        {
            try
            {
                DynamicParameters param = new DynamicParameters();

                string status = string.Empty;
                int TabId = 0;
                // A TabDetails value matching none of these branches leaves status empty and TabId
                // 0, and the procedure is still called with them.
                if (disapproveProcess.TabDetails == StoreExecutionRights.InfrastructureDetails)
                {
                    status = "DisapproveInfrastructure";
                    TabId = 1;

                }
                else if (disapproveProcess.TabDetails == StoreExecutionRights.BrandingDetails)
                {
                    status = "DisapproveBranding";
                    TabId = 2;
                }
                else if (disapproveProcess.TabDetails == StoreExecutionRights.FinalisationDetails)
                {
                    status = "DisapproveFinalisation";
                    TabId = 3;
                }
                else if (disapproveProcess.TabDetails == StoreExecutionRights.AccountDetails)
                {
                    status = "DisapproveAccount";
                    TabId = 4;
                }
                else if (disapproveProcess.TabDetails == StoreExecutionRights.DispatchDetails)
                {
                    status = "DisapproveDispatch";
                    TabId = 5;
                }
                else if (disapproveProcess.TabDetails == StoreExecutionRights.OpeningDetails)
                {
                    status = "DisapproveOpening";
                    TabId = 6;
                }
                param.Add("@Status", status);
                param.Add("@TabId", TabId);
                param.Add("@StoreId", disapproveProcess.Store_Id);

                param.Add("@Remarks", disapproveProcess.Remarks);
                param.Add("@UserId", UserId);
                string msg = await ExecuteScalarQueryAsync<string>("USP_DisapproveStoreRemarks_Operation", param, false, CommandType.StoredProcedure);

                // An empty result means success. Otherwise the procedure's text goes into Data,
                // not message, and Status is set to false.
                if (string.IsNullOrEmpty(msg))
                    response.Status = true;
                else
                {
                    response.Data = msg;
                    response.Status = false;
                }
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Updates the flag that controls whether the firm name may be changed; Data is the integer
        /// the procedure returns.
        /// </summary>
        public async Task<ApiResponse> UpdateFirmNameFlag(FirmDetails objFirmDetails)
        {
            try
            {
                int id = await ExecuteScalarQueryAsync<int>(sp_Name, GetFirmStatusPara("UpdateStoreNameChangeFlag", objFirmDetails), false, CommandType.StoredProcedure);
                response.Data = id;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Returns the current user's store execution rights as untyped rows. It has no try/catch,
        /// so any exception reaches the caller.
        /// </summary>
        public async Task<ApiResponse> GetRightsTypeWithApplicableStatus()
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@Sp_Status", "MyRights");
            param.Add("@UserId", UserId);
            response.Data = await SqlQueryToListAsync<object>("USP_User_Store_Execution_Mapping_Operations", param, null, CommandType.StoredProcedure);
            return response;
        }

        #region Follow Up Code

        /// <summary>
        /// Saves a follow-up remark. Only a positive id counts as success; 0 or less sets Status
        /// false and leaves the message unchanged.
        /// </summary>
        public async Task<ApiResponse> SaveFollowUp(FollowUpRemarks followUpRemarks)
        {
            try
            {
                var param = GetFollowUppara("SaveFollowUp", followUpRemarks);
                long Id = await ExecuteScalarQueryAsync<long>("USP_FollowUpRemarks_Operation", param, false, CommandType.StoredProcedure);

                if (Id > 0)
                {
                    response.Status = true;
                    response.Data = Id;
                    response.message = "Remarks saved successfully.";
                }
                else
                {
                    response.Status = false;
                }
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Lists the store execution tabs. A blank FollowUpRemarks is passed, so apart from the
        /// action and user, every parameter is sent with its default.
        /// </summary>
        public async Task<ApiResponse> GetStoreExecutionTabs()
        {
            try
            {
                FollowUpRemarks followUpRemarks = new FollowUpRemarks();
                var param = GetFollowUppara("GetTabs", followUpRemarks);
                var data = await SqlQueryToListAsync<object>("USP_FollowUpRemarks_Operation", param, false, CommandType.StoredProcedure);

                response.Status = true;
                response.Data = data;
                response.message = "tab List";
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
            
        /// <summary>
        /// Returns follow-up remarks filtered and paged by the store, tab, ordering and page values
        /// in the request.
        /// </summary>
        public async Task<ApiResponse> FollowUpremarksList(FollowUpRemarks followUpRemarks)
        {
            try
            {

                var param = GetFollowUppara("GetFollowupRemarks", followUpRemarks);
                var data = await SqlQueryToListAsync<object>("USP_FollowUpRemarks_Operation", param, false, CommandType.StoredProcedure);

                response.Status = true;
                response.Data = data;
                response.message = "Followup Remarks List";
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
        private DynamicParameters GetFollowUppara(string SP_STATUS, FollowUpRemarks followUpRemarks)
        {
            var param = new DynamicParameters();
            param.Add("@Status", SP_STATUS);
            param.Add("@Id", followUpRemarks.Id);
            param.Add("@StoreId", followUpRemarks.StoreId);
            param.Add("@TabId", followUpRemarks.TabId);
            param.Add("@FollowupDate", followUpRemarks.FollowupDate);

            param.Add("@Remarks", followUpRemarks.Remarks);

            param.Add("@OrderBy", followUpRemarks.OrderBy);
            param.Add("@PageNumber", followUpRemarks.PageNumber);
            param.Add("@PageSize", followUpRemarks.PageSize);
            param.Add("@UserId", UserId);


            return param;
        }
        #endregion
        #region Delete
        /// <summary>
        /// Deletes one stock payment entry of a store. Success is reported no matter what id the
        /// procedure returns.
        /// </summary>
        public async Task<ApiResponse> DeletePaymentDetails(AccountDetailProcess ObjaccountDetailProcess)
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@SP_Status", "DeleteStockPaymentDetail");
                param.Add("@Store_Id", ObjaccountDetailProcess.Store_Id);
                param.Add("@StockPaymentId", ObjaccountDetailProcess.StockPaymentId);

                long id = await ExecuteScalarQueryAsync<long>(sp_Name, param, false, CommandType.StoredProcedure);

                response.Status = true;
                response.message = "Deleted Successfullly.";
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;

            }

            return response;
        }

        /// <summary>
        /// Saves a disapproval remark for a store and tab through the disapproval procedure with
        /// the "SaveRemarks" action, returning whatever rows it sends back.
        /// </summary>
        public async Task<ApiResponse> SaveDisapproveRemarks(FollowUpRemarks followUpRemarks)
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@Status", "SaveRemarks");
                param.Add("@Id", followUpRemarks.Id);
                param.Add("@StoreId", followUpRemarks.StoreId);
                param.Add("@TabId", followUpRemarks.TabId);
                param.Add("@Remarks", followUpRemarks.Remarks);
                param.Add("@UserId", UserId);

                var data = await SqlQueryToListAsync<object>("USP_DisapproveStoreRemarks_Operation", param, false, CommandType.StoredProcedure);

                response.Status = true;
                response.Data = data;
                response.message = "Followup Remarks List";
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        public async Task<ApiResponse> StoreExecutionTrackerList(StoreExecutionTracker storeExecutionTracker)
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@OrderBy", storeExecutionTracker.OrderBy);
                param.Add("@PageNumber", storeExecutionTracker.PageNumber);
                param.Add("@PageSize", storeExecutionTracker.PageSize);
                param.Add("@IsMultiFilter", 0);
                param.Add("@UserId", UserId);
                param.Add("@StoreTypeId", storeExecutionTracker.StoreTypeId);

                param.Add("@StoreSelection", storeExecutionTracker.StoreSelection);
                param.Add("@StoreFilterData", storeExecutionTracker.StoreFilterData);

                var trackerList = await SqlQueryToListAsync<object>("Filter_StoreExecutionTracker", param, false, CommandType.StoredProcedure);

                response.Status = true;
                response.Data = trackerList;
                response.message = "Store Execution Tracker List";
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }
            #endregion
        #region Store_ReApprove
        /// <summary>
        /// Sends the store re-approval flag and remarks with the "Store_Dl_ReApprove" action. It
        /// has no try/catch and always reports success with the returned integer.
        /// </summary>
        public async Task<ApiResponse> Store_ReApprovals(StoreDetails objStoreDetails)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_Status", "Store_Dl_ReApprove");
            param.Add("@Store_Id", objStoreDetails.Store_Id);
            param.Add("@IsForStoreReApproval", objStoreDetails.isForStoreReApproval);
            param.Add("@Remarks_ForStoreReApproval", objStoreDetails.remarks_ForStoreReApproval);

            int StoreId = await ExecuteScalarQueryAsync<int>(sp_Name, param, false, CommandType.StoredProcedure);

            response.Status = true;
            response.Data = StoreId;
            response.message = "Store ReApproval Successfully";
            return response;
        }
        #endregion
        /// <summary>
        /// Uses the same "Store_Dl_ReApprove" action as Store_ReApprovals but sends the DL
        /// re-approval parameters instead; it also always reports success and has no try/catch.
        /// </summary>
        public async Task<ApiResponse> DL_ReApprovals(DlDetails objdlDetails)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_Status", "Store_Dl_ReApprove");
            param.Add("@Store_Id", objdlDetails.Store_Id);
            param.Add("@DL_IsReApproval", objdlDetails.DL_IsReApproval);
            param.Add("@DL_ReApprovalRemark", objdlDetails.DL_ReApprovalRemark);

            int StoreId = await ExecuteScalarQueryAsync<int>(sp_Name, param, false, CommandType.StoredProcedure);

            response.Status = true;
            response.Data = StoreId;
            response.message = "Store ReApproval Successfully";
            return response;
        }
        #endregion
        #endregion
        #region [Private Methods]

        /// <summary>
        /// Returns the RM-related snapshot of a store for the given action, used both before and
        /// after an RM change. The result is null when the procedure returns no row.
        /// </summary>
        private async Task<LocationStatus> GetPreviousChangeRm(long StoreId, string SP_Status, long RmId)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_Status", SP_Status);
            param.Add("@Store_Id", StoreId);
            param.Add("@RmId", RmId);
            return await FirstOrDefaultQueryAsync<LocationStatus>(sp_Name, param, CommandType.StoredProcedure);
        }

        /// <summary>
        /// Returns the store status as it was before a save, for the change log in Savestorestatus;
        /// the result is null when there is no row.
        /// </summary>
        private async Task<Storestaus> GetPreviousStoreStatus(long StoreId)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@SP_Status", "PreviousStoreStatus");
            param.Add("@Store_Id", StoreId);
            return await FirstOrDefaultQueryAsync<Storestaus>(sp_Name, param, CommandType.StoredProcedure);
        }


        #endregion
    }
}
