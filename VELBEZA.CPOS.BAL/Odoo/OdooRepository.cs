/*
 * Writes master and sync data received from Odoo into the POS database by calling stored
 * procedures, and reads back store targets and store-execution stores. It uses two data paths:
 * Entity Framework raw SQL through the injected context, and the Dapper helpers
 * `ExecuteScalarQueryAsync` and `SqlQueryCRUDAsync` inherited from the base class. Bulk lists are
 * serialized to XML and sent as a single xml parameter. Single records are mapped field by field
 * to named procedure parameters. Most methods write their outcome into the inherited `response`
 * object and return that same object.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using Ethics.HelperModules.ExtensionMethods;
using System.Data;
using System.Data.Entity.Validation;
using Dapper;
using VELBEZA.CPOS.DAL.ViewModel;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.BAL.Configuration;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using static VELBEZA.CPOS.DAL.ViewModel.OdooCommon;
using System.Data.SqlClient;

namespace VELBEZA.CPOS.BAL.Odoo
{
    public class OdooRepository : CPOSDapperCommon, IOdooRepository
    {
        /// <summary>
        /// Used only for the Entity Framework `Database.SqlQuery` and `ExecuteSqlCommandAsync`
        /// calls. The inherited Dapper helpers are not passed this context.
        /// </summary>
        private readonly CPOSEntities _objContext;
        public OdooRepository(CPOSEntities objContext)
        {
            _objContext = objContext;
        }

        /// <summary>
        /// Sends the whole target list in one procedure call as an XML document. It always returns
        /// 1 once the call completes, whatever the procedure returns, so callers cannot detect
        /// partial saves from the return value. A failing serializer or SQL call throws out of the
        /// method.
        /// </summary>
        public async Task<int> UpdateStoreTargate(List<StoreTargate> targetData)
        {
            string Header = "";
            // The serializer is built for the list type, so the root element is the serializer's
            // default for `List<StoreTargate>` and each item becomes one child element. The
            // procedure has to read that shape.
            XmlSerializer xmlSerializerHeader = new XmlSerializer(typeof(List<StoreTargate>));

            using (MemoryStream xmlStream = new MemoryStream())
            {
                xmlSerializerHeader.Serialize(xmlStream, targetData);
                // Serializing leaves the stream positioned at its end. Rewinding is required,
                // otherwise `XmlDocument.Load` starts reading at the end, finds no root element
                // and throws.
                xmlStream.Position = 0;

                //Load the XML in XmlDocument.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlStream);
                Header = xmlDoc.InnerXml;
                // Removes the XML declaration so the parameter holds only the element markup. The
                // replace matches only this exact text, so a declaration that also carries an
                // encoding attribute would stay in place.
                Header = Header.Replace("<?xml version=\"1.0\"?>", "");

            }

            SqlParameter para1 = new SqlParameter();
            para1.ParameterName = "@XML_HEADER";
            // Typing the parameter as `DbType.Xml` lets the procedure receive it as an xml value
            // rather than plain text.
            para1.DbType = DbType.Xml;
            para1.Value = Header;
            // The single returned row, if any, is read only to run the query and is then
            // discarded.
            var res = await _objContext.Database.SqlQuery<object>("EXEC SP_XML_iNSERT_ODOO_STORE_TARGET @XML_HEADER", para1).FirstOrDefaultAsync();
            return 1;
        }

        public async Task<List<StoreTargate>> GetStoreTargetList()
        {
            try
            {
                var res = await _objContext.Database.SqlQuery<StoreTargate>("EXEC SP_XML_iNSERT_ODOO_STORE_TARGET").ToListAsync();
                return res;

            }
            catch (DbEntityValidationException ex)
            {
                // Only entity-validation exceptions pass through this handler, and they are
                // rethrown. Every other exception type propagates on its own.
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same serialize, strip declaration and send-as-xml steps as
        /// `UpdateStoreTargate`, this time for employee records and a different procedure. It also
        /// returns 1 unconditionally after the call.
        /// </summary>
        public async Task<int> InsertUpdateEmpMaster(List<EmpMaster> EmployeeMaster)
        {
            string Header = "";
            XmlSerializer xmlSerializerHeader = new XmlSerializer(typeof(List<EmpMaster>));

            using (MemoryStream xmlStream = new MemoryStream())
            {
                xmlSerializerHeader.Serialize(xmlStream, EmployeeMaster);
                // The stream must be rewound before loading, for the same reason as in
                // `UpdateStoreTargate`.
                xmlStream.Position = 0;

                //Load the XML in XmlDocument.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlStream);
                Header = xmlDoc.InnerXml;
                Header = Header.Replace("<?xml version=\"1.0\"?>", "");

            }

            SqlParameter para1 = new SqlParameter();
            para1.ParameterName = "@XML_HEADER";
            para1.DbType = DbType.Xml;
            para1.Value = Header;
            var res = await _objContext.Database.SqlQuery<object>("EXEC SP_XML_INSERT_ODOO_EMPLOYEE_MASTER @XML_HEADER", para1).FirstOrDefaultAsync();
            return 1;
        }

        /// <summary>
        /// Saves one employee via the inherited scalar helper and treats the scalar as the saved
        /// record's id. A result of 0 or less is turned into an `ArgumentException`, which the
        /// method catches itself and reports as `Status = false` with the message "Record Save
        /// Failed". Exceptions of any other type are not caught here.
        /// </summary>
        public async Task<ApiResponse> SaveEmployee(EmpMaster empMast)
        {
            try
            {
                // `CommandType.StoredProcedure` makes the name be executed as a procedure, with
                // the parameters bound by name from `getEmpMasterSqlParam`.
                var id = await ExecuteScalarQueryAsync<long>("USP_EmployeeMaster", getEmpMasterSqlParam(empMast), false, CommandType.StoredProcedure);

                if (id <= 0)
                    throw new ArgumentException("Record Save Failed");
                response.message = "Record Save Successfully";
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
        /// Maps each `EmpMaster` property to a procedure parameter of the same name. Adding a
        /// column means adding it both here and in `USP_EmployeeMaster`.
        /// </summary>
        private DynamicParameters getEmpMasterSqlParam(EmpMaster empMast)
        {
            var param = new DynamicParameters();
            param.Add("@EmpCode", empMast.EmpCode);
            param.Add("@EmpName", empMast.EmpName);
            param.Add("@EmpReportingTo", empMast.EmpReportingTo);
            param.Add("@EmpDesignation", empMast.EmpDesignation);
            param.Add("@EmpReportingTo2", empMast.EmpReportingTo2);
            param.Add("@EmpReportingTo3", empMast.EmpReportingTo3);
            param.Add("@Emp_ErpId", empMast.Emp_ErpId);

            return param;
        }

        /// <summary>
        /// Uses the same save-and-check pattern as `SaveEmployee` for medicine schedule records. A
        /// non-positive scalar becomes a failed response, and a positive one is returned in `Data`.
        /// </summary>
        public async Task<ApiResponse> SaveMedicineSchDrg(PosMedicineScheduleModel ms)
        {
            try
            {
                var id = await ExecuteScalarQueryAsync<long>("USP_MedicineSchDrg", getMedicineSchDrg(ms), false, CommandType.StoredProcedure);

                if (id <= 0)
                    throw new ArgumentException("Record Save Failed");
                response.message = "Record Save Successfully";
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
        /// Passes `ms_Id` along with the code, name and ERP id. How that id is used is decided
        /// inside `USP_MedicineSchDrg`.
        /// </summary>
        private DynamicParameters getMedicineSchDrg(PosMedicineScheduleModel msd)
        {
            var param = new DynamicParameters();
            param.Add("@ms_Id", msd.ms_Id);
            param.Add("@ms_Code", msd.ms_Code);
            param.Add("@ms_Name", msd.ms_Name);
            param.Add("@ms_ErpId", msd.ms_ErpId);

            return param;
        }

        /// <summary>
        /// Uses the same save-and-check pattern for units of measure. The scalar returned by
        /// `USP_UomMaster` is placed in `response.Data` when it is greater than 0.
        /// </summary>
        public async Task<ApiResponse> SaveUnitOfMeasure(PosUoMModel uom)
        {
            try
            {
                var id = await ExecuteScalarQueryAsync<long>("USP_UomMaster", getUnitOfMeasure(uom), false, CommandType.StoredProcedure);

                if (id <= 0)
                    throw new ArgumentException("Record Save Failed");
                response.message = "Record Save Successfully";
                response.Data = id;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        private DynamicParameters getUnitOfMeasure(PosUoMModel uom)
        {
            var param = new DynamicParameters();
            param.Add("@Uom_ID", uom.Uom_ID);
            param.Add("@Uom_Name", uom.Uom_Name);
            param.Add("@Uom_Code", uom.Uom_Code);
            param.Add("@Uom_ErpId", uom.Uom_ErpId);

            return param;
        }

        /// <summary>
        /// Uses the same save-and-check pattern for store types, calling `USP_StoreTypeMaster` with
        /// the parameters built by `getStoreType`.
        /// </summary>
        public async Task<ApiResponse> SaveStoreType(PosStoreTypeMaster stm)
        {
            try
            {
                var id = await ExecuteScalarQueryAsync<long>("USP_StoreTypeMaster", getStoreType(stm), false, CommandType.StoredProcedure);

                if (id <= 0)
                    throw new ArgumentException("Record Save Failed");
                response.message = "Record Save Successfully";
                response.Data = id;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        private DynamicParameters getStoreType(PosStoreTypeMaster storeType)
        {
            var param = new DynamicParameters();
            param.Add("@Id", storeType.Id);
            param.Add("@StoreType", storeType.StoreType);
            param.Add("@IsActive", storeType.IsActive);
            param.Add("@SignUpFees", storeType.SignUpFees);
            param.Add("@SofwareFees", storeType.SofwareFees);
            param.Add("@Intial", storeType.Intial);
            param.Add("@DlMendatory", storeType.DlMendatory);
            param.Add("@StoreArea", storeType.StoreArea);
            param.Add("@FirstStock", storeType.FirstStock);
            param.Add("@stm_ErpId", storeType.stm_ErpId);

            return param;
        }

        /// <summary>
        /// Saves a store, then queues a sync request for it. The store save decides the outcome.
        /// The follow-up sync call is best effort and cannot turn a saved store into a failed
        /// response.
        /// </summary>
        public async Task<ApiResponse> storeInfoInsertUpdate(StoreMaster_POS obj)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@Store_Id", obj.Store_Id);
                // Several parameter names differ from their property names, such as `Store_Code`
                // to `@StoreNo` and `fssai_no` to `@Store_FSSAINo`. Read both sides before
                // changing either.
                param.Add("@StoreNo", obj.Store_Code);
                param.Add("@Store_Contact_Person", obj.Store_ContactPerson);
                param.Add("@District", obj.Store_District);
                param.Add("@State", obj.Store_State);
                param.Add("@Pincode", obj.Store_Pincode);
                param.Add("@Email_ID", obj.Store_Email);
                param.Add("@Mobile_No", obj.Store_MobNo);
                param.Add("@DateofOpening", obj.Store_DateOfOpening);
                param.Add("@Category", obj.Store_Category);
                param.Add("@Store_Latitude", obj.Store_Latitude);
                param.Add("@Store_Longitude", obj.Store_Longitude);
                param.Add("@GST_NO", obj.Store_GstNo);
                param.Add("@Aadhar_No", obj.Store_Adhaar_No);
                param.Add("@Bank_AccountNo", obj.Store_Bank_Acc_No);
                param.Add("@Bank_Name", obj.Store_Bank_Name);
                param.Add("@Bank_IFSCCode", obj.Store_Bank_IFSC_Code);
                param.Add("@SalesEmployeeName", obj.Store_SalesEmployeeName);
                param.Add("@Store_Drug_LIC1", obj.Store_DrugLice);
                param.Add("@Store_Drug_LIC2", obj.Store_DrugLice2);
                param.Add("@BranchCode", obj.Store_BranchCode);
                param.Add("@IsActive", obj.Store_IsActive);
                param.Add("@IsFunctional", obj.Store_IsFunctional);
                param.Add("@AllowStockAdjust", obj.Store_AllowStockAdjust);
                param.Add("@IsBlocked", obj.Store_IsBlocked);
                param.Add("@Store_DrugLice21C", obj.Store_DrugLice21C);
                param.Add("@StoreType", obj.Store_Type);
                param.Add("@Emp_Code", obj.Emp_Code);
                param.Add("@Store_ErpId", obj.Store_ErpId);
                param.Add("@Store_ScmId", obj.Store_ScmId);
                param.Add("@Store_StateCode", obj.Store_StateCode);
                param.Add("@Store_CityCode", obj.Store_CityCode);
                param.Add("@Store_VirtualAcNo", obj.Store_VirtualAcNo);
                param.Add("@Store_SocialNo", obj.Store_SocialNo);
                param.Add("@Store_VP_No", obj.Store_VP_No);
                param.Add("@Store_MappedWith", obj.Store_MappedWith);
                param.Add("@Store_IsCustomer_App", obj.Store_IsCustomer_App);
                param.Add("@Store_Address", obj.Store_Address);
                param.Add("@Store_LiveDate", obj.Store_LiveDate);
                param.Add("@Store_Name", obj.Store_Name);
                param.Add("@IsSelsalinStore", obj.IsSelsalinStore);
                param.Add("@Store_Area", obj.Store_Area);
                param.Add("@Store_SBN", obj.Store_SBN);
                param.Add("@Store_DrugLice21F", obj.Store_DrugLice21F);
                param.Add("@Store_FSSAINo", obj.fssai_no);

                // Unlike the other save methods, no command type or flag is passed here, so the
                // inherited helper's defaults decide how `CPOS_StoreDetailInsertUpdate` is
                // executed.
                var store_Id = await ExecuteScalarQueryAsync<long>("CPOS_StoreDetailInsertUpdate", param);

                // A scalar of 0 or less is treated as a failed save. This throw skips the sync
                // request and lands in the outer handler below.
                if (store_Id <= 0)
                    throw new ArgumentException("Store Save Failed");
                try
                {
                    // Records the store code together with the whole incoming object serialized as
                    // JSON, so the sync request carries every field that was submitted, including
                    // ones not sent to the save procedure.
                    await _objContext.Database.ExecuteSqlCommandAsync("exec Odoo_Sync_StoreRequest @StoreCode,@RequestJson",
                            (obj.Store_Code).ToSqlParameter("@StoreCode"),
                            (Newtonsoft.Json.JsonConvert.SerializeObject(obj)).ToSqlParameter("@RequestJson")
                        );
                }
                catch (Exception)
                {

                }

                // Reached whenever the store save succeeded, whether or not the sync request above
                // succeeded, because the inner catch swallows every exception from that call.
                response.message = "Store Save Successfully";
                response.Data = store_Id;

            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Upserts a product through `Odoo_USP_MedicineMaster`. Array properties are flattened to
        /// comma-separated strings, for example `SaltIds` {3, 7} becomes "3,7", while a null or
        /// empty array becomes "". Nullable numeric ids and amounts default to 0 when absent. The
        /// procedure must accept these exact parameter names in this exact order.
        /// </summary>
        public async Task<ApiResponse> SyncProductList(MedicineVM medicine)
        {
            try
            {
                // `ExecuteSqlCommandAsync` returns the count reported by the database for the
                // command, not a key. So `Data` holds that count on success, and a result of 0 or
                // less takes the failure path.
                var id = await _objContext.Database.ExecuteSqlCommandAsync(@"exec Odoo_USP_MedicineMaster @MM_Id,@POB_OtherMMId,@PSM_SMId,@PRSM_SMMId,@MM_CityId,@MM_StateId,@Mm_Code,@Mm_Name,
                    @Mm_HsnCode,@Mm_MtmId,@Mm_MgmId,@Mm_McmId,@Mm_LmId,@Mm_SaleRate,@Mm_PurRate,@Mm_MRP,@Mm_IsActive,@Mm_BarCode,@Mm_SapItemId,@Mm_SapCode,@Mm_LastUpdatedDate,@Mm_PurUomId,@Mm_SalesUomId,
                    @Mm_TaxPercent,@Mm_PurRatio,@Mm_SalesRatio,@Mm_Manufactureby,@MM_PackSize,@Mm_Primary_Size,@Mm_Second_Size,@Mm_Tertairy_Size,@Mm_Schedule,@Mm_Is_Functional,@Mm_ErpId,@MM_Disc,@MM_SchemeEligible,
                    @MM_SalesQuotation, @MM_SalesOrder, @MM_SalesChallan, @MM_SalesInvoice, @MM_SalesReturn, @MM_PurchaseRequest, @MM_PurchaseOrder,@MM_PurchaseInvoice, @MM_CreditNote, @MM_DebitNote, @MM_StockOut, @MM_StockIn, @MM_GenericName,@Barcodes,@MaterialTypeErpId",
                           medicine.Id.ToSqlParameter("@MM_Id"),
                           ((medicine.OtherBrandIds != null && medicine.OtherBrandIds.Length > 0) ? string.Join(",", medicine.OtherBrandIds) : "").ToSqlParameter("@POB_OtherMMId"),
                           ((medicine.SaltIds != null && medicine.SaltIds.Length > 0) ? string.Join(",", medicine.SaltIds) : "").ToSqlParameter("@PSM_SMId"),
                           ((medicine.SuggestIds != null && medicine.SuggestIds.Length > 0) ? string.Join(",", medicine.SuggestIds) : "").ToSqlParameter("@PRSM_SMMId"),
                           ((medicine.CityIds != null && medicine.CityIds.Length > 0) ? string.Join(",", medicine.CityIds) : "").ToSqlParameter("@MM_CityId"),
                           ((medicine.StateIds != null && medicine.StateIds.Length > 0) ? string.Join(",", medicine.StateIds) : "").ToSqlParameter("@MM_StateId"),

                           medicine.Mm_Code.ToSqlParameter("@Mm_Code"),
                           medicine.Mm_Name.ToSqlParameter("@Mm_Name"),
                           medicine.Mm_HsnCode.ToSqlParameter("@Mm_HsnCode"),
                           (medicine.Mm_MtmId.HasValue ? medicine.Mm_MtmId : 0).ToSqlParameter("@Mm_MtmId"),
                           (medicine.Mm_MgmId.HasValue ? medicine.Mm_MgmId : 0).ToSqlParameter("@Mm_MgmId"),
                           (medicine.Mm_McmId.HasValue ? medicine.Mm_McmId : 0).ToSqlParameter("@Mm_McmId"),
                           (medicine.Mm_LmId.HasValue ? medicine.Mm_LmId : 0).ToSqlParameter("@Mm_LmId"),
                           (medicine.Mm_SaleRate.HasValue ? medicine.Mm_SaleRate : 0m).ToSqlParameter("@Mm_SaleRate"),
                           (medicine.Mm_PurRate.HasValue ? medicine.Mm_PurRate : 0m).ToSqlParameter("@Mm_PurRate"),
                           (medicine.Mm_MRP.HasValue ? medicine.Mm_MRP : 0m).ToSqlParameter("@Mm_MRP"),
                           medicine.Mm_IsActive.ToSqlParameter("@Mm_IsActive"),
                           medicine.Mm_BarCode.ToSqlParameter("@Mm_BarCode"),
                           medicine.Mm_SapItemId.ToSqlParameter("@Mm_SapItemId"),
                           medicine.Mm_SapCode.ToSqlParameter("@Mm_SapCode"),
                           medicine.Mm_LastUpdatedDate.ToSqlParameter("@Mm_LastUpdatedDate"),

                           (medicine.Mm_PurUomId.HasValue ? medicine.Mm_PurUomId : 0).ToSqlParameter("@Mm_PurUomId"),
                           (medicine.Mm_SalesUomId.HasValue ? medicine.Mm_SalesUomId : 0).ToSqlParameter("@Mm_SalesUomId"),
                           (medicine.Mm_TaxPercent.HasValue ? medicine.Mm_TaxPercent : 0m).ToSqlParameter("@Mm_TaxPercent"),
                           (medicine.Mm_PurRatio.HasValue ? medicine.Mm_PurRatio : 0m).ToSqlParameter("@Mm_PurRatio"),
                           (medicine.Mm_SalesRatio.HasValue ? medicine.Mm_SalesRatio : 0m).ToSqlParameter("@Mm_SalesRatio"),
                           medicine.Mm_Manufactureby.ToSqlParameter("@Mm_Manufactureby"),
                           medicine.MM_PackSize.ToSqlParameter("@MM_PackSize"),
                           medicine.Mm_Primary_Size.ToSqlParameter("@Mm_Primary_Size"),
                           medicine.Mm_Second_Size.ToSqlParameter("@Mm_Second_Size"),
                           medicine.Mm_Tertairy_Size.ToSqlParameter("@Mm_Tertairy_Size"),
                           medicine.Mm_Schedule.ToSqlParameter("@Mm_Schedule"),
                           medicine.Mm_Is_Functional.ToSqlParameter("@Mm_Is_Functional"),
                           medicine.Mm_ErpId.ToSqlParameter("@Mm_ErpId"),
                           medicine.Mm_Disc.ToSqlParameter("@Mm_Disc"),
                           medicine.Mm_SchemeEligible.ToSqlParameter("@MM_SchemeEligible"),

                           medicine.MM_SalesQuotation.ToSqlParameter("@MM_SalesQuotation"),
                           medicine.MM_SalesOrder.ToSqlParameter("@MM_SalesOrder"),
                           medicine.MM_SalesChallan.ToSqlParameter("@MM_SalesChallan"),
                           medicine.MM_SalesInvoice.ToSqlParameter("@MM_SalesInvoice"),
                           medicine.MM_SalesReturn.ToSqlParameter("@MM_SalesReturn"),
                           medicine.MM_PurchaseRequest.ToSqlParameter("@MM_PurchaseRequest"),
                           medicine.MM_PurchaseOrder.ToSqlParameter("@MM_PurchaseOrder"),
                           medicine.MM_PurchaseInvoice.ToSqlParameter("@MM_PurchaseInvoice"),
                           medicine.MM_CreditNote.ToSqlParameter("@MM_CreditNote"),
                           medicine.MM_DebitNote.ToSqlParameter("@MM_DebitNote"),
                           medicine.MM_StockOut.ToSqlParameter("@MM_StockOut"),
                           medicine.MM_StockIn.ToSqlParameter("@MM_StockIn"),
                           medicine.MM_GenericName.ToSqlParameter("@MM_GenericName"),
                           ((medicine.barcodes != null && medicine.barcodes.Length > 0) ? string.Join(",", medicine.barcodes) : "").ToSqlParameter("@Barcodes"),
                           medicine.MaterialTypeErpId.ToSqlParameter("@MaterialTypeErpId")
                );

                if (id <= 0)
                    throw new ArgumentException("Scheme Save Failed");
                response.message = "Product Save Successfully";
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
        /// Fetches the stores returned by `Odoo_Sync_StoreExecution_Stores` for the given last-sync
        /// date and puts the list in `response.Data`. Nothing is caught here, so a query failure
        /// propagates to the caller instead of producing a failed response.
        /// </summary>
        public async Task<ApiResponse> GetStoreExecutionStores(DateTime LastSyncDate)
        {
            List<StoreExectuionStore> lstStores = await _objContext.Database.SqlQuery<StoreExectuionStore>("exec Odoo_Sync_StoreExecution_Stores @LastSyncDate",
                   LastSyncDate.ToSqlParameter("@LastSyncDate")
                   ).ToListAsync();

            response.message = "Store Execution List Fetch Successfully.";
            response.Data = lstStores;
            return response;
        }

        /// <summary>
        /// Reads the first integer the procedure returns. When no row comes back,
        /// `FirstOrDefaultAsync` yields 0, which is reported as a failure.
        /// </summary>
        public async Task<ApiResponse> SyncMaterialTypeMaster(MaterialTypeMaster materialTypeMaster)
        {
            var id = await _objContext.Database.SqlQuery<int>("exec USP_Sync_Odoo_Material_Master @Id,@Name,@ErpId,@IsActive",
                    materialTypeMaster.Id.ToSqlParameter("@Id"),
                    materialTypeMaster.Name.ToSqlParameter("@Name"),
                    materialTypeMaster.ErpId.ToSqlParameter("@ErpId"),
                    materialTypeMaster.IsActive.ToSqlParameter("@IsActive")
                    ).FirstOrDefaultAsync();

            // This is the only method that explicitly sets `Status = true` on success. The failure
            // branch also clears `Data` to null.
            if (id > 0)
            {
                response.Status = true;
                response.message = "Material Type Master Sync Successfully.";
                response.Data = id;
            }
            else
            {
                response.Status = false;
                response.message = "Material Master Sync Failed.";
                response.Data = null;
            }

            return response;
        }

        public async Task<ApiResponse> SyncOdoData(OdooData odooData)
        {
            try
            {
                var param = new DynamicParameters();
                // The literal "UpdateTotalStore_Saving" must match the branch name inside
                // `USP_StoreDetail`. Any other value runs a different path, or none.
                param.Add("@Sp_Status", "UpdateTotalStore_Saving");
                param.Add("@TotalStore", odooData.TotalStore);
                param.Add("@TotalSaving", odooData.TotalSavingOfStore);

                // The empty string is passed positionally to the inherited helper and the command
                // type is given by name. Its result is ignored, so success here means only that no
                // exception was thrown.
                await SqlQueryCRUDAsync("USP_StoreDetail", param, "",
                                 commandType: CommandType.StoredProcedure);

                response.message = "Record Save Successfully";
            }
            catch (ArgumentException)
            {
                response.Status = false;
                response.message = "Something Went Wrong";
            }
            return response;
        }
    }
}
