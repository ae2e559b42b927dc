/*
 * Writes geography master records (states, cities, areas and zip codes) and manual notifications
 * to the database through stored procedures, using the Dapper helpers inherited from
 * SyncRepository. Every master save and delete goes to the one procedure in sp_Name and picks its
 * branch with the @sp_Status value, while notifications go to a separate utility procedure. Each
 * method fills the inherited response object. On success it sets Data to the scalar the procedure
 * returns. An ArgumentException is turned into Status false with the exception text, and other
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using VELBEZA.CPOS.DAL.ViewModel;
using VELBEZA.CPOS.BAL.Configuration;
using static Ethics.HelperModules.CommonClass.CommonEnumerator;
using Ethics.HelperModules.CommonClass;

namespace VELBEZA.CPOS.BAL.MasterSync
{
    public class MasterSyncRepository : SyncRepository
    {
        private string sp_Name = "USP_Oddo_Sync_Zip_Master";
        int UserId = 0;

        public MasterSyncRepository(UnitOfWork _sync) : base(_sync) { }

        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> SaveStateMaster(StateMaster stateMaster)
        {
            try
            {
                var para = new DynamicParameters();
                para.Add("@sp_Status", "SaveState");
                para.Add("@code", stateMaster.code);
                para.Add("@Name", stateMaster.name);
                para.Add("@CountryId", stateMaster.countryId);
                para.Add("@state_ErpId", stateMaster.ErpId);
                para.Add("@InUse", stateMaster.in_use);
                para.Add("@IsActive", stateMaster.IsActive);

                // The scalar returned by the SaveState branch is passed back unchanged as Data.
                var id = await ExecuteScalarQueryAsync<long>(sp_Name, para);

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

        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> SaveNotification(Notification objNotification)
        {
            try
            {
                string strval = "";

                // Builds a comma-separated store code list; store codes A1 and B2 give "A1,B2,"
                // before the trailing comma is removed.
                foreach(var st in objNotification.lstStore)
                {
                    strval = strval + st.StoreCode + ",";
                }
                // Drops the trailing comma. With no stores strval is empty, so Remove(-1) throws
                // ArgumentOutOfRangeException. That type derives from ArgumentException, so the
                // catch below turns it into a failed response.
                strval = strval.Remove(strval.Length - 1);
                var param = new DynamicParameters();
                param.Add("@SP_STATUS", "Insert_Notification");
                param.Add("@Value", strval);
                // Subject and body are trimmed of surrounding whitespace before they are stored.
                param.Add("@Subject", objNotification.subject.Trim());
                param.Add("@Body", objNotification.body.Trim());
                param.Add("@SendEmail", objNotification.sendEmail);
                param.Add("@SendNotification", objNotification.sendNotification);

                // Data receives the integer the notification procedure returns; no message is set
                // on this path.
                response.Data = await ExecuteScalarQueryAsync<int>("UTILITY_Manual_Notification", param, false);
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
           
        }

        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> SaveCityMaster(CityMaster cityMaster)
        {
            try
            {
                var para = new DynamicParameters();
                para.Add("@sp_Status", "SaveCity");
                para.Add("@code", cityMaster.code);
                para.Add("@Name", cityMaster.name);
                // The parent state is passed by its code.
                para.Add("@stateCode", cityMaster.stateCode);
                para.Add("@city_ErpId", cityMaster.ErpId);
                para.Add("@InUse", cityMaster.in_use);
                para.Add("@IsActive", cityMaster.IsActive);

                var id = await ExecuteScalarQueryAsync<long>(sp_Name, para);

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

        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> SaveAreaMaster(AreaMaster areaMaster)
        {
            try
            {
                var para = new DynamicParameters();
                para.Add("@sp_Status", "SaveArea");
                para.Add("@code", areaMaster.code);
                para.Add("@Name", areaMaster.name);
                // An area carries both its zip code and the code of its parent city.
                para.Add("@zipCode", areaMaster.zipCode);
                para.Add("@CityCode", areaMaster.cityCode);
                para.Add("@area_ErpId", areaMaster.ErpId);
                para.Add("@IsActive", areaMaster.IsActive);

                var id = await ExecuteScalarQueryAsync<long>(sp_Name, para);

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

        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> DeleteEntity(VELBEZA.CPOS.DAL.ViewModel.DeleteEntity DeleteEntity)
        {
            try
            {
                // A request needs a non-null entity and at least one ERP id. Otherwise no database
                // call is made and a failed response with "Invalid Request." is returned.
                if (DeleteEntity != null && DeleteEntity.ErpIds != null && DeleteEntity.ErpIds.Count > 0)
                {
                    var para = new DynamicParameters();
                    // Maps the entity type to a procedure branch. A type not listed here adds no
                    // @sp_Status, so the procedure is then called without a branch selector.
                    switch (DeleteEntity.EntityType)
                    {
                        case DAL.Extension.DeleteEntityType.State:
                            para.Add("@sp_Status", "DeleteState");
                            break;
                        case DAL.Extension.DeleteEntityType.City:
                            para.Add("@sp_Status", "DeleteCity");
                            break;
                        case DAL.Extension.DeleteEntityType.Area:
                            para.Add("@sp_Status", "DeleteArea");
                            break;
                        case DAL.Extension.DeleteEntityType.Zip:
                            para.Add("@sp_Status", "DeleteZip");
                            break;
                    }
                    // All ids go in one call as a comma list; ErpIds 5 and 9 become "5,9".
                    para.Add("@ERPIds", String.Join(",", DeleteEntity.ErpIds));


                    var id = await ExecuteScalarQueryAsync<long>(sp_Name, para);

                    response.message = "Record Deleted Successfully";
                    response.Data = id;
                }
                else
                {
                    response.Status = false;
                    response.message = "Invalid Request.";
                }
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        public async Task<Ethics.HelperModules.CommonClass.ApiResponse> SaveZipMaster(ZipMaster ZipMaster)
        {
            try
            {
                var para = new DynamicParameters();
                // A zip record sends only the zip code, its ERP id and the active flag, with no
                // code or name.
                para.Add("@sp_Status", "SaveZip");
                para.Add("@zipCode", ZipMaster.zipCode);
                para.Add("@zip_ErpId", ZipMaster.ErpId);
                para.Add("@IsActive", ZipMaster.IsActive);

                var id = await ExecuteScalarQueryAsync<long>(sp_Name, para);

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


    }
}
