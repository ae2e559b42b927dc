/*
 * Takes one typed sync message, turns its loosely typed payload into a typed view model, and
 * writes it to the database through a stored procedure chosen by the message's Type. Store,
 * medicine, address, rate and store-product mapping records each take a single procedure call.
 * Sales invoices take a header call, then one call per line item keyed by the header id the first
 * call returned. The newer invoice format then also runs a short-close procedure, and a zero
 * result from it turns the whole reply into a failure. Private helpers build the Dapper parameter
 * bag for each record type, and OdooSyncData picks the helper and the procedure.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.OdooSync
{
    /// <summary>
    /// Adds no state of its own; every database call goes through ExecuteScalarQueryAsync, which is
    /// called unqualified on this instance with the unit of work handed to the base class.
    /// </summary>
    public class OdooSyncRepository : SyncRepository
    {
        /// <summary>
        /// The unit of work is passed straight to SyncRepository, so the connection and any
        /// transaction handling for the procedures below belong to that base class.
        /// </summary>
        public OdooSyncRepository(UnitOfWork _sync) : base(_sync) {}

        /// <summary>
        /// Returns a single ApiResponse for one record or one invoice. Status is true for every
        /// branch that finishes the switch. Any exception sets Data to false and is rethrown, so on
        /// an exception the caller gets no response object at all.
        /// </summary>
        public async Task<ApiResponse> OdooSyncData(OdooSyncModel odooSyncModel)
        {
            // These failure defaults stay in place only for the default branch's message. Every
            // handled type overwrites the message, and Status is set later.
            var response = new ApiResponse { Status = false, Data = 0, message = "Error" };
            try
            {
                // Each case uses the same pattern: serialize Data, deserialize into the case's
                // view model, call a procedure, then build a reply from the returned int id and
                // the incoming ERPId.
                switch (odooSyncModel.Type)
                {
                    case OdooSyncType.StoreDetail:
                        // Data reaches this method as a loosely typed object. A JSON round trip
                        // through Newtonsoft maps it onto OdooStoreDetailVM by property name. A
                        // null Data serializes to "null" and comes back as null, and the parameter
                        // helper then throws a NullReferenceException.
                        var storeData = JsonConvert.SerializeObject(odooSyncModel.Data);
                        OdooStoreDetailVM deserializeData = JsonConvert.DeserializeObject<OdooStoreDetailVM>(storeData);
                        // The int scalar returned by USP_Sync_OdooCustomer becomes StoreId in the
                        // reply. It is paired with the caller's ERPId so the sender can match the
                        // local id to its own record.
                        var id = await ExecuteScalarQueryAsync<int>("USP_Sync_OdooCustomer", OdooStoreSyncData(deserializeData), null, CommandType.StoredProcedure);
                        
                        response.Data = new OdooStoreDetailResponse { StoreId = id, ERPId = deserializeData.ERPId };
                        // Insert or update is judged from the incoming StoreId, not from the
                        // procedure's result. StoreId 0 reports "saved", and StoreId 12 reports
                        // "updated".
                        if (deserializeData.StoreId > 0)
                            response.message = "Store has been updated successfully.";
                        else
                            response.message = "Store has been saved successfully.";
                        break;
                    case OdooSyncType.MedicineMaster:
                        // Same round trip as the store case, this time into OdooMedicineMasterVM.
                        var medicineData = JsonConvert.SerializeObject(odooSyncModel.Data);
                        OdooMedicineMasterVM deserializeMedicineData = JsonConvert.DeserializeObject<OdooMedicineMasterVM>(medicineData);
                        // The returned scalar becomes MedicineId in the reply.
                        var mid = await ExecuteScalarQueryAsync<int>("USP_Sync_OdooMedicine", OdooMedicineSyncData(deserializeMedicineData), null, CommandType.StoredProcedure);
                        
                        response.Data = new OdooMedicineMasterResponse { MedicineId = mid, ERPId = deserializeMedicineData.ERPId };
                        // An incoming Id above zero selects the update message; zero or a negative
                        // Id selects the saved message.
                        if (deserializeMedicineData.Id > 0)
                            response.message = "Medicine has been updated successfully.";
                        else
                            response.message = "Medicine has been saved successfully.";
                        break;
                    case OdooSyncType.SalesInvoiceHeader:
                        var salesInvoiceData = JsonConvert.SerializeObject(odooSyncModel.Data);
                        // This older invoice shape carries its line items inside the header model
                        // as OdooSalesInvoiceItemDetail.
                        OdooSalesInvoiceHeaderVM deserializeSalesInvoiceData = JsonConvert.DeserializeObject<OdooSalesInvoiceHeaderVM>(salesInvoiceData);
                        // The header must be written first, because hid, the id it returns, is the
                        // foreign key that every line item below is sent with.
                        var hid = await ExecuteScalarQueryAsync<int>("USP_Sync_OdooSalesInvoiceHeader", OdooSalesInvoiceHeaderSyncData(deserializeSalesInvoiceData), null, CommandType.StoredProcedure);
                        var odooSalesInvoiceHeaderResponse = new OdooSalesInvoiceHeaderResponse();
                        OdooSalesInvoiceItemDetailResponse odooSalesInvoiceItemDetailResponse;
                        // Key in the reply holds the local header id, and ERPId echoes the
                        // sender's header id.
                        odooSalesInvoiceHeaderResponse.Key = hid;
                        odooSalesInvoiceHeaderResponse.ERPId = deserializeSalesInvoiceData.ERPId;
                        // Unlike the newer invoice case, there is no null check on the item list
                        // here, so a payload without items throws. An empty list just writes the
                        // header.
                        for (var i = 0; i < deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail.Count; i++)
                        {
                            odooSalesInvoiceItemDetailResponse = new OdooSalesInvoiceItemDetailResponse();
                            // Each item gets a new parameter bag, so no value from one line
                            // carries over to the next. The item calls are awaited one after
                            // another, in list order.
                            var param = new DynamicParameters();
                            // Ties this line to the header row created above.
                            param.Add("@HeaderId", hid);
                            param.Add("@SrNo", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].SrNo);
                            param.Add("@ProductCode", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].ProductCode);
                            param.Add("@BatchNo", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].BatchNo);
                            param.Add("@ManufactureDate", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].ManufactureDate);
                            param.Add("@ExpiryDate", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].ExpiryDate);
                            param.Add("@ManufactureBy", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].ManufactureBy);
                            param.Add("@Qty", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].Qty);
                            param.Add("@SalesRate", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].SalesRate);
                            param.Add("@MRP", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].MRP);
                            param.Add("@DiscountPer", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].DiscountPer);
                            param.Add("@DiscountAmount", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].DiscountAmount);
                            param.Add("@SubTotal", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].SubTotal);
                            param.Add("@TaxTotal", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].TaxTotal);
                            param.Add("@Total", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].Total);
                            param.Add("@SGSTPer", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].SGSTPer);
                            param.Add("@SGSTAmount", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].SGSTAmount);
                            param.Add("@CGSTPer", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].CGSTPer);
                            param.Add("@CGSTAmount", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].CGSTAmount);
                            param.Add("@IGSTPer", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].IGSTPer);
                            param.Add("@IGSTAmount", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].IGSTAmount);
                            param.Add("@ERPId", deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].ERPId);
                            // The scalar returned for the line is recorded as the item's Id,
                            // together with the line's own ERPId.
                            var itemid = await ExecuteScalarQueryAsync<int>("USP_Sync_OdooSalesInvoiceItemDetail", param, null, CommandType.StoredProcedure);
                            odooSalesInvoiceItemDetailResponse.Id = itemid;
                            odooSalesInvoiceItemDetailResponse.ERPId = deserializeSalesInvoiceData.OdooSalesInvoiceItemDetail[i].ERPId;
                            // Replies are appended in the same order as the incoming items, so
                            // reply index i matches payload index i.
                            odooSalesInvoiceHeaderResponse.odooSalesInvoiceItemDetailResponse.Add(odooSalesInvoiceItemDetailResponse);
                            odooSalesInvoiceItemDetailResponse = null;
                        }
                        response.Data = odooSalesInvoiceHeaderResponse;
                        // As with the other cases, the message depends on the incoming header Key
                        // being above zero, not on hid.
                        if (deserializeSalesInvoiceData.Key > 0)
                            response.message = "Sales Invoice has been updated successfully.";
                        else
                            response.message = "Store Invoice has been saved successfully.";
                        break;
                    case OdooSyncType.SalesInvoiceHeaderNew:
                        var converted_data = JsonConvert.SerializeObject(odooSyncModel.Data);
                        // The newer invoice model carries header fields, Pm_ fields and a nullable
                        // list of OdooSalesInvoiceItemDetailNew lines.
                        OdooSalesInvoiceHeaderNewVM salesInvoiceNewData = JsonConvert.DeserializeObject<OdooSalesInvoiceHeaderNewVM>(converted_data);
                        // hidn, the header id this procedure returns, feeds both the item calls
                        // and the short-close call further down.
                        var hidn = await ExecuteScalarQueryAsync<int>("USP_Sync_OdooSalesInvoiceNewHeader", OdooSalesInvoiceHeaderNewSyncData(salesInvoiceNewData), null, CommandType.StoredProcedure);
                        var odooSalesInvoiceHeaderNewResponse = new OdooSalesInvoiceHeaderNewResponse();
                        // Only the local header id is put in this reply. No ERPId or OodoId is
                        // echoed back for the header.
                        odooSalesInvoiceHeaderNewResponse.Sih_Key = hidn;
                        // When the item list is null or empty, the loop is skipped but the
                        // short-close call still runs.
                        if (salesInvoiceNewData.OdooSalesInvoiceItemDetailNew != null)
                        {
                            for (var i = 0; i < salesInvoiceNewData.OdooSalesInvoiceItemDetailNew.Count; i++)
                            {
                                var itemdata = new OdooSalesInvoiceItemDetailNewResponse();
                                var param = new DynamicParameters();
                                // Every line is written against the header id just returned, not
                                // against the Sih_Key the payload carried.
                                param.Add("@Sid_Sih_Key", hidn);
                                param.Add("@Sid_Key", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_Key);
                                param.Add("@Sid_SrNo", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_SrNo);
                                param.Add("@Sid_Mm_Id", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_Mm_Id);
                                param.Add("@Mm_Code", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Mm_Code);
                                param.Add("@Sid_MRP", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_MRP);
                                param.Add("@Sid_BatchNo", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_BatchNo);
                                // The expiry date is sent as text. Convert.ToString turns null
                                // into an empty string, which sends a database null; any other
                                // value is parsed by Convert.ToDateTime and reformatted as
                                // four-digit year, two-digit month and two-digit day, so any time
                                // part is dropped.
                                param.Add("@Sid_ExpDate", String.IsNullOrEmpty(Convert.ToString(salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_ExpDate)) ? null : Convert.ToDateTime(salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_ExpDate).ToString("yyyy-MM-dd"));
                                param.Add("@Sid_SalesQty", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_SalesQty);
                                param.Add("@Sid_SalesRate", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_SalesRate);
                                param.Add("@Sid_SubTotal", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_SubTotal);
                                param.Add("@Sid_Total", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_Total);
                                // Unlike the expiry date, the manufacture date is passed through
                                // in whatever form the view model holds it.
                                param.Add("@Sid_MnfDate", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_MnfDate);
                                param.Add("@Sid_FreeQty", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_FreeQty);
                                param.Add("@Sid_Disc", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_Disc);
                                param.Add("@Sid_DiscAmount", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_DiscAmount);
                                param.Add("@Sid_PurchaseQty", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_PurchaseQty);
                                param.Add("@Sid_Sgst_Per", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_Sgst_Per);
                                param.Add("@Sid_SGST", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_SGST);
                                param.Add("@Sid_Cgst_Per", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_Cgst_Per);
                                param.Add("@Sid_CGST", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_CGST);
                                param.Add("@Sid_Igst_Per", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_Igst_Per);
                                param.Add("@Sid_IGST", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_IGST);
                                param.Add("@Sid_Cess_Per", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_Cess_Per);
                                param.Add("@Sid_CESS", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_CESS);
                                param.Add("@Sid_So_No_", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_So_No);
                                param.Add("@Sid_PO_No", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_PO_No);
                                param.Add("@Sid_GrpId", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_GrpId);
                                param.Add("@Sid_ItemCode", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_ItemCode);
                                param.Add("@Sid_PiKey", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_PiKey);
                                param.Add("@Sid_PiPoKey", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_PiPoKey);
                                param.Add("@Sid_PoRef", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_PoRef);
                                param.Add("@Sid_Line1Discount", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Line1_Discount);
                                param.Add("@Sid_Line2Discount", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Line2_Discount);
                                param.Add("@Sid_Line1DiscountSalesRate", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Line1discountsalesrate);
                                param.Add("@Sid_Line2DiscountSalesRate", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Line2discountsalesrate);
                                param.Add("@Sid_FinalSalesRate", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Line2discountsalesrate);
                                // The parameter name is spelled @OodoId, matching the property,
                                // and must keep that spelling to bind to the procedure's
                                // parameter.
                                param.Add("@OodoId", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].OodoId);
                                param.Add("@Sid_MnfName", salesInvoiceNewData.OdooSalesInvoiceItemDetailNew[i].Sid_MnfName);
                                // Each line's procedure returns an int id for the stored item row.
                                var itemid = await ExecuteScalarQueryAsync<int>("USP_Sync_OdooSalesInvoiceItemNewDetail", param, null, CommandType.StoredProcedure);

                                // The item's returned id is stored in a property named Sih_Key on
                                // the item reply, the only value set on it.
                                itemdata.Sih_Key = itemid;
                                odooSalesInvoiceHeaderNewResponse.odooSalesInvoiceItemDetailNewResponse.Add(itemdata);
                                odooSalesInvoiceItemDetailResponse = null;
                            }
                        }
                        // Short close runs once per invoice, after all lines. It is keyed by the
                        // header id placed in @Sid_Po_Key.
                        var paramShortClose = new DynamicParameters();
                        paramShortClose.Add("@Sid_Po_Key", hidn);
                        // A zero scalar is treated as failure. Any other value, including a
                        // negative one, takes the success branch.
                        var shortid = await ExecuteScalarQueryAsync<int>("USP_Sync_OdooShortClose", paramShortClose, null, CommandType.StoredProcedure);
                        // This early return bypasses the Status = true after the switch, so the
                        // caller sees Status false and Data false. The header and item procedures
                        // have already been called by this point.
                        if (shortid == 0)
                        {
                            response.message = "Short close and excess not updated successfully."; 
                            response.Data = false;
                            response.Status = false;
                            response.ControlId = "";
                            return response;
                        }
                        else
                        {
                            // On success the reply holds the header id and one item entry per line
                            // sent.
                            response.Data = odooSalesInvoiceHeaderNewResponse;
                            // The message depends on the incoming Sih_Key, the same convention the
                            // other cases use.
                            if (salesInvoiceNewData.Sih_Key > 0)
                                response.message = "Sales Invoice has been updated successfully.";
                            else
                                response.message = "Store Invoice has been saved successfully.";
                        }
                        break;
                    case OdooSyncType.POStatus:
                        var poStatusData = JsonConvert.SerializeObject(odooSyncModel.Data);
                        // OdooPOStatusVM carries the purchase-order identifiers, store code,
                        // status and date that OdooPOStatusSyncData maps.
                        OdooPOStatusVM deserializePOStatusData = JsonConvert.DeserializeObject<OdooPOStatusVM>(poStatusData);
                        // Here the procedure's result, rather than an incoming id, chooses the
                        // message: any value above zero reports "updated", and zero or below
                        // reports "saved".
                        var res = await ExecuteScalarQueryAsync<int>("USP_Sync_POStatus", OdooPOStatusSyncData(deserializePOStatusData), null, CommandType.StoredProcedure);
                        if (res > 0)
                            response.message = "POStatus has been updated successfully.";
                        else
                            response.message = "POStatus has been saved successfully.";
                        // Data is true whichever message was chosen. No id is returned to the
                        // sender for PO status.
                        response.Data = true;
                        break;
                    case OdooSyncType.StoreWiseProductMapping:
                        var storeProductMappingData = JsonConvert.SerializeObject(odooSyncModel.Data);
                        // The mapping view model holds Id, StoreCode, ProductCode and ERPId.
                        OdooStoreProductMappingVM deserializeStoreProductMappingData = JsonConvert.DeserializeObject<OdooStoreProductMappingVM>(storeProductMappingData);
                        // The returned scalar is sent back as Id, alongside the sender's ERPId.
                        var spid = await ExecuteScalarQueryAsync<int>("USP_Sync_OdooStoreWiseProductMapping", OdooStoreProductMappingSyncData(deserializeStoreProductMappingData), null, CommandType.StoredProcedure);

                        response.Data = new OdooStoreProductMappingResponse { Id = spid, ERPId = deserializeStoreProductMappingData.ERPId };
                        // An incoming Id above zero selects the update message.
                        if (deserializeStoreProductMappingData.Id > 0)
                            response.message = "Store product mapping has been updated successfully.";
                        else
                            response.message = "Store product mapping has been saved successfully.";
                        break;
                    case OdooSyncType.StoreAddressMaster:
                        var storeAddressData = JsonConvert.SerializeObject(odooSyncModel.Data);
                        // Addresses are a separate record type from the store detail, linked by
                        // StoreId and StoreCode in the helper.
                        OdooStoreAddressVM deserializeStoreAddressData = JsonConvert.DeserializeObject<OdooStoreAddressVM>(storeAddressData);
                        // The returned scalar becomes Id in the reply.
                        var said = await ExecuteScalarQueryAsync<int>("USP_Sync_OdooStoreAddressMaster", OdooStoreAddressMasterSyncData(deserializeStoreAddressData), null, CommandType.StoredProcedure);

                        response.Data = new OdooStoreAddressResponse { Id = said, ERPId = deserializeStoreAddressData.ERPId };
                        // The message again follows the incoming Id being above zero.
                        if (deserializeStoreAddressData.Id > 0)
                            response.message = "Store address has been updated successfully.";
                        else
                            response.message = "Store address has been saved successfully.";
                        break;
                    case OdooSyncType.ProductWiseRateMaster:
                        var productWiseRateMasterData = JsonConvert.SerializeObject(odooSyncModel.Data);
                        // Rate rows are quantity bands (FromQty to ToQty) for a product code,
                        // passed through as given.
                        OdooProductWiseRateMasterVM deserializeProductWiseRateMasterData = JsonConvert.DeserializeObject<OdooProductWiseRateMasterVM>(productWiseRateMasterData);
                        // The returned scalar becomes Id in the reply.
                        var pid = await ExecuteScalarQueryAsync<int>("USP_Sync_OdooProductWiseRateMaster", OdooProductWiseRateMasterSyncData(deserializeProductWiseRateMasterData), null, CommandType.StoredProcedure);

                        response.Data = new OdooProductWiseRateMasterResponse { Id = pid, ERPId = deserializeProductWiseRateMasterData.ERPId };
                        if (deserializeProductWiseRateMasterData.Id > 0)
                            response.message = "Product wise rate master has been updated successfully.";
                        else
                            response.message = "Product wise rate master has been saved successfully.";
                        break;
                    case OdooSyncType.RemoveStoreWiseProductMapping:
                        var removeStoreProductMappingData = JsonConvert.SerializeObject(odooSyncModel.Data);
                        // Removal reuses OdooStoreProductMappingVM, but only its Id and ERPId
                        // reach the procedure.
                        OdooStoreProductMappingVM deserializeRemoveStoreProductMappingData = JsonConvert.DeserializeObject<OdooStoreProductMappingVM>(removeStoreProductMappingData);
                        // Whatever scalar comes back is echoed as Id. The deleted message below is
                        // set regardless of its value.
                        var rid = await ExecuteScalarQueryAsync<int>("USP_Sync_OdooRemoveStoreWiseProductMapping", OdooRemoveStoreProductMappingSyncData(deserializeRemoveStoreProductMappingData), null, CommandType.StoredProcedure);

                        response.Data = new OdooStoreProductMappingResponse { Id = rid, ERPId = deserializeRemoveStoreProductMappingData.ERPId };
                        response.message = "Store product mapping has been deleted successfully.";
                        break;
                    // An unrecognised Type writes nothing and sets Data to false. Status still
                    // becomes true after the switch, while the message stays "Error".
                    default:
                        response.Data = false;
                        break;
                }
                // Reached only by branches that break out of the switch normally, including
                // default.
                response.Status = true;
            }
            catch (Exception ex)
            {
                // Setting Data has no visible effect to the caller, since the exception is
                // rethrown and the response is never returned.
                response.Data = false;
                throw ex;
            }

            return response;
        }

        /// <summary>
        /// Maps each store property to a same-named procedure parameter. Parameter names must match
        /// USP_Sync_OdooCustomer's declared parameters, because Dapper binds them by name.
        /// </summary>
        private DynamicParameters OdooStoreSyncData(OdooStoreDetailVM odooStoreDetailVM)
        {
            var param = new DynamicParameters();
            param.Add("@StoreId", odooStoreDetailVM.StoreId);
            param.Add("@StoreCode", odooStoreDetailVM.StoreCode);
            param.Add("@StoreName", odooStoreDetailVM.StoreName);
            param.Add("@StoreContactNumber", odooStoreDetailVM.StoreContactNumber);
            param.Add("@StoreAreaName", odooStoreDetailVM.StoreAreaName);
            param.Add("@Address", odooStoreDetailVM.Address);
            param.Add("@State", odooStoreDetailVM.State);
            param.Add("@City", odooStoreDetailVM.City);
            param.Add("@Pincode", odooStoreDetailVM.Pincode);
            param.Add("@Email", odooStoreDetailVM.Email);
            param.Add("@DateOfOpening", odooStoreDetailVM.DateOfOpening);
            param.Add("@Category", odooStoreDetailVM.Category);
            param.Add("@GSTNo", odooStoreDetailVM.GSTNo);
            param.Add("@AadharNo", odooStoreDetailVM.AadharNo);
            param.Add("@BankAccountNo", odooStoreDetailVM.BankAccountNo);
            param.Add("@BankName", odooStoreDetailVM.BankName);
            param.Add("@IFSCCode", odooStoreDetailVM.IFSCCode);
            param.Add("@DrugLic1", odooStoreDetailVM.DrugLic1);
            param.Add("@DrugLic2", odooStoreDetailVM.DrugLic2);
            param.Add("@DrugLicC", odooStoreDetailVM.DrugLicC);
            param.Add("@IsActive", odooStoreDetailVM.IsActive);
            param.Add("@ERPId", odooStoreDetailVM.ERPId);
            return param;
        }

        private DynamicParameters OdooMedicineSyncData(OdooMedicineMasterVM odooMedicineMasterVM)
        {
            var param = new DynamicParameters();
            param.Add("@Id", odooMedicineMasterVM.Id);
            param.Add("@ProductCode", odooMedicineMasterVM.ProductCode);
            param.Add("@ProductName", odooMedicineMasterVM.ProductName);
            param.Add("@HSNCode", odooMedicineMasterVM.HSNCode);
            param.Add("@MedicineGroup", odooMedicineMasterVM.MedicineGroup);
            param.Add("@MedicineCategory", odooMedicineMasterVM.MedicineCategory);
            param.Add("@SalesRate", odooMedicineMasterVM.SalesRate);
            param.Add("@PurchaseRate", odooMedicineMasterVM.PurchaseRate);
            param.Add("@MRP", odooMedicineMasterVM.MRP);
            param.Add("@IsActive", odooMedicineMasterVM.isActive);
            param.Add("@UpperUom", odooMedicineMasterVM.UpperUom);
            param.Add("@TaxPercentage", odooMedicineMasterVM.TaxPercentage);
            param.Add("@PrimarySize", odooMedicineMasterVM.PrimarySize);
            param.Add("@SecondarySize", odooMedicineMasterVM.SecondarySize);
            param.Add("@TertairySize", odooMedicineMasterVM.TertairySize);
            param.Add("@Schedule", odooMedicineMasterVM.Schedule);
            param.Add("@GenericName", odooMedicineMasterVM.GenericName);
            param.Add("@ERPId", odooMedicineMasterVM.ERPId);
            return param;
        }

        /// <summary>
        /// Builds header parameters for the older invoice format. Line items are not included; they
        /// are sent separately, one call each, after this header returns its id.
        /// </summary>
        private DynamicParameters OdooSalesInvoiceHeaderSyncData(OdooSalesInvoiceHeaderVM odooSalesInvoiceHeaderVM)
        {
            var param = new DynamicParameters();
            param.Add("@Key", odooSalesInvoiceHeaderVM.Key);
            param.Add("@StoreCode", odooSalesInvoiceHeaderVM.StoreCode);
            param.Add("@InvoiceNo", odooSalesInvoiceHeaderVM.InvoiceNo);
            param.Add("@InvoiceDate", odooSalesInvoiceHeaderVM.InvoiceDate);
            param.Add("@SONo", odooSalesInvoiceHeaderVM.SONo);
            param.Add("@POKey", odooSalesInvoiceHeaderVM.POKey);
            param.Add("@PONo", odooSalesInvoiceHeaderVM.PONo);
            param.Add("@SubTotal", odooSalesInvoiceHeaderVM.SubTotal);
            param.Add("@TaxTotal", odooSalesInvoiceHeaderVM.TaxTotal);
            param.Add("@Disc", odooSalesInvoiceHeaderVM.Disc);
            param.Add("@DiscountAmount", odooSalesInvoiceHeaderVM.DiscountAmount);
            param.Add("@ExtraCharge", odooSalesInvoiceHeaderVM.ExtraCharge);
            param.Add("@Total", odooSalesInvoiceHeaderVM.Total);
            param.Add("@SGSTTotal", odooSalesInvoiceHeaderVM.SGSTTotal);
            param.Add("@CGSTTotal", odooSalesInvoiceHeaderVM.CGSTTotal);
            param.Add("@IGSTTotal", odooSalesInvoiceHeaderVM.IGSTTotal);
            param.Add("@InvoiceRefNo", odooSalesInvoiceHeaderVM.InvoiceRefNo);
            param.Add("@ERPId", odooSalesInvoiceHeaderVM.ERPId);
            param.Add("@Store_Id", odooSalesInvoiceHeaderVM.Store_Id);
            return param;
        }

        /// <summary>
        /// Builds parameters for the newer invoice header. Alongside the Sih_ header fields it
        /// carries the Pm_ fields and the Store_Code field, so USP_Sync_OdooSalesInvoiceNewHeader
        /// receives all of them in one call. Values pass through unchanged, with no date
        /// reformatting as is done for item expiry dates.
        /// </summary>
        private DynamicParameters OdooSalesInvoiceHeaderNewSyncData(OdooSalesInvoiceHeaderNewVM odooSalesInvoiceHeaderNewVM)
        {
            var param = new DynamicParameters();
            param.Add("@Sih_Key", odooSalesInvoiceHeaderNewVM.Sih_Key);
            param.Add("@Sih_No", odooSalesInvoiceHeaderNewVM.Sih_No);
            param.Add("@Sih_Store_Code", odooSalesInvoiceHeaderNewVM.Sih_Store_Code);
            param.Add("@Sih_Date", odooSalesInvoiceHeaderNewVM.Sih_Date);
            param.Add("@Sih_Invtype", odooSalesInvoiceHeaderNewVM.Sih_Invtype);
            param.Add("@Sih_Pm_Id", odooSalesInvoiceHeaderNewVM.Sih_Pm_Id);
            param.Add("@Sih_Dm_Id", odooSalesInvoiceHeaderNewVM.Sih_Dm_Id);
            param.Add("@Sih_GstType", odooSalesInvoiceHeaderNewVM.Sih_GstType);
            param.Add("@Sih_RateType", odooSalesInvoiceHeaderNewVM.Sih_RateType);
            param.Add("@Sih_SubTotal", odooSalesInvoiceHeaderNewVM.Sih_SubTotal);
            param.Add("@Sih_Total", odooSalesInvoiceHeaderNewVM.Sih_Total);
            param.Add("@Sih_CreatedDate", odooSalesInvoiceHeaderNewVM.Sih_CreatedDate);
            param.Add("@Sih_UpdatedOn", odooSalesInvoiceHeaderNewVM.Sih_UpdatedOn);
            param.Add("@Sih_YearId", odooSalesInvoiceHeaderNewVM.Sih_YearId);
            param.Add("@Sih_Disc", odooSalesInvoiceHeaderNewVM.Sih_Disc);
            param.Add("@Sih_DiscAmount", odooSalesInvoiceHeaderNewVM.Sih_DiscAmount);
            param.Add("@Sih_Status", odooSalesInvoiceHeaderNewVM.Sih_Status);
            param.Add("@Sih_BranchId", odooSalesInvoiceHeaderNewVM.Sih_BranchId);
            param.Add("@Sih_CardPay", odooSalesInvoiceHeaderNewVM.Sih_CardPay);
            param.Add("@Sih_CashPay", odooSalesInvoiceHeaderNewVM.Sih_CashPay);
            param.Add("@Sih_TotalPay", odooSalesInvoiceHeaderNewVM.Sih_TotalPay);
            param.Add("@Sih_IsCreditBill", odooSalesInvoiceHeaderNewVM.Sih_IsCreditBill);
            param.Add("@Sih_AccId", odooSalesInvoiceHeaderNewVM.Sih_AccId);
            param.Add("@Sih_BookId", odooSalesInvoiceHeaderNewVM.Sih_BookId);
            param.Add("@Sih_DueDate", odooSalesInvoiceHeaderNewVM.Sih_DueDate);
            param.Add("@Sih_IsOriginal", odooSalesInvoiceHeaderNewVM.Sih_IsOriginal);
            param.Add("@Sih_CardRemarks", odooSalesInvoiceHeaderNewVM.Sih_CardRemarks);
            param.Add("@Sih_Remark", odooSalesInvoiceHeaderNewVM.Sih_Remark);
            param.Add("@Sih_Cust_Code", odooSalesInvoiceHeaderNewVM.Sih_Cust_Code);
            param.Add("@Sih_Sgst_Amt", odooSalesInvoiceHeaderNewVM.Sih_Sgst_Amt);
            param.Add("@Sih_Cgst_Amt", odooSalesInvoiceHeaderNewVM.Sih_Cgst_Amt);
            param.Add("@Sih_Igst_Amt", odooSalesInvoiceHeaderNewVM.Sih_Igst_Amt);
            param.Add("@Sih_Cess_Amt", odooSalesInvoiceHeaderNewVM.Sih_Cess_Amt);
            param.Add("@Sih_Total_Tax", odooSalesInvoiceHeaderNewVM.Sih_Total_Tax);
            param.Add("@Sih_Transporter_Name", odooSalesInvoiceHeaderNewVM.Sih_Transporter_Name);
            param.Add("@Sih_Lr_No", odooSalesInvoiceHeaderNewVM.Sih_Lr_No);
            param.Add("@Sih_Lr_Date", odooSalesInvoiceHeaderNewVM.Sih_Lr_Date);
            param.Add("@Sih_ExtraCharge", odooSalesInvoiceHeaderNewVM.Sih_ExtraCharge);
            param.Add("@Sih_Freight_Amount", odooSalesInvoiceHeaderNewVM.Sih_Freight_Amount);
            param.Add("@Store_Code", odooSalesInvoiceHeaderNewVM.Store_Code);
            param.Add("@Pm_Id", odooSalesInvoiceHeaderNewVM.Pm_Id);
            param.Add("@Pm_Fullname", odooSalesInvoiceHeaderNewVM.Pm_Fullname);
            param.Add("@Pm_Gender", odooSalesInvoiceHeaderNewVM.Pm_Gender);
            param.Add("@Pm_Dob", odooSalesInvoiceHeaderNewVM.Pm_Dob);
            param.Add("@Pm_Mob", odooSalesInvoiceHeaderNewVM.Pm_Mob);
            param.Add("@Pm_EmailId", odooSalesInvoiceHeaderNewVM.Pm_EmailId);
            param.Add("@Pm_Address", odooSalesInvoiceHeaderNewVM.Pm_Address);
            param.Add("@Pm_CreatedDate", odooSalesInvoiceHeaderNewVM.Pm_CreatedDate);
            param.Add("@Pm_UpdatedDate", odooSalesInvoiceHeaderNewVM.Pm_UpdatedDate);
            param.Add("@Pm_IsActive", odooSalesInvoiceHeaderNewVM.Pm_IsActive);
            param.Add("@pm_AadharNo", odooSalesInvoiceHeaderNewVM.pm_AadharNo);
            param.Add("@Sih_PosPoKey", odooSalesInvoiceHeaderNewVM.Sih_PosPoKey);
            param.Add("@Sih_SchemeId", odooSalesInvoiceHeaderNewVM.Sih_SchemeId);
            param.Add("@Sih_PoKeys", odooSalesInvoiceHeaderNewVM.Sih_PoKeys);
            param.Add("@Sih_No_Of_Cases", odooSalesInvoiceHeaderNewVM.Sih_No_Of_Cases);
            param.Add("@Sih_Freight_Weight", odooSalesInvoiceHeaderNewVM.Sih_Freight_Weight);
            param.Add("@OodoId", odooSalesInvoiceHeaderNewVM.OodoId);
            param.Add("@Sih_Vehicle_No", odooSalesInvoiceHeaderNewVM.Sih_Vehicle_No);
            param.Add("@Sih_Vehicle_Type", odooSalesInvoiceHeaderNewVM.Sih_Vehicle_Type);
            param.Add("@Sih_Trans_Mode", odooSalesInvoiceHeaderNewVM.Sih_Trans_Mode);
            param.Add("@Sih_RefNo", odooSalesInvoiceHeaderNewVM.Sih_RefNo);
            return param;
        }

        /// <summary>
        /// Passes the quantity band and purchase rate for one product code. No check that FromQty
        /// is at most ToQty is made here.
        /// </summary>
        private DynamicParameters OdooProductWiseRateMasterSyncData(OdooProductWiseRateMasterVM odooProductWiseRateMasterVM)
        {
            var param = new DynamicParameters();
            param.Add("@Id", odooProductWiseRateMasterVM.Id);
            param.Add("@ProductCode", odooProductWiseRateMasterVM.ProductCode);
            param.Add("@FromQty", odooProductWiseRateMasterVM.FromQty);
            param.Add("@ToQty", odooProductWiseRateMasterVM.ToQty);
            param.Add("@PurchaseRate", odooProductWiseRateMasterVM.PurchaseRate);
            param.Add("@ERPId", odooProductWiseRateMasterVM.ERPId);
            return param;
        }

        /// <summary>
        /// Used for both insert and update of a store-product mapping; the choice is left to the
        /// procedure, with Id as input.
        /// </summary>
        private DynamicParameters OdooStoreProductMappingSyncData(OdooStoreProductMappingVM odooStoreProductMappingVM)
        {
            var param = new DynamicParameters();
            param.Add("@Id", odooStoreProductMappingVM.Id);
            param.Add("@StoreCode", odooStoreProductMappingVM.StoreCode);
            param.Add("@ProductCode", odooStoreProductMappingVM.ProductCode);
            param.Add("@ERPId", odooStoreProductMappingVM.ERPId);
            return param;
        }

        /// <summary>
        /// Removal needs only the local Id and the sender's ERPId; store and product codes are not
        /// sent.
        /// </summary>
        private DynamicParameters OdooRemoveStoreProductMappingSyncData(OdooStoreProductMappingVM odooStoreProductMappingVM)
        {
            var param = new DynamicParameters();
            param.Add("@Id", odooStoreProductMappingVM.Id);
            param.Add("@ERPId", odooStoreProductMappingVM.ERPId);
            return param;
        }

        private DynamicParameters OdooPOStatusSyncData(OdooPOStatusVM odooPOStatusVM)
        {
            var param = new DynamicParameters();
            param.Add("@POId", odooPOStatusVM.POId);
            param.Add("@Po_Key", odooPOStatusVM.po_Key);
            param.Add("@Po_Store_Code", odooPOStatusVM.po_Store_Code);
            param.Add("@Status", odooPOStatusVM.Status);
            param.Add("@POdate", odooPOStatusVM.PODate);
            return param;
        }

        /// <summary>
        /// Maps one address row. AddressType is passed through as received.
        /// </summary>
        private DynamicParameters OdooStoreAddressMasterSyncData(OdooStoreAddressVM odooStoreAddressVM)
        {
            var param = new DynamicParameters();
            param.Add("@Id", odooStoreAddressVM.Id);
            param.Add("@StoreId", odooStoreAddressVM.StoreId);
            param.Add("@StoreCode", odooStoreAddressVM.StoreCode);
            param.Add("@State", odooStoreAddressVM.State);
            param.Add("@City", odooStoreAddressVM.City);
            param.Add("@ZIP", odooStoreAddressVM.ZIP);
            param.Add("@Address", odooStoreAddressVM.Address);
            param.Add("@AddressType", odooStoreAddressVM.AddressType);
            param.Add("@ERPId", odooStoreAddressVM.ERPId);
            return param;
        }
    }
}
