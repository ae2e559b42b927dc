/*
 * Provides the data access for notifications, sending each request to one stored procedure whose
 * @SP_STATUS value picks the operation. SaveOrUpdateNotificationMaster is the main path: for an
 * existing notification it first reads the header, store mapping and attached file names, then
 * writes the header and each detail row inside one transaction, and finally records change logs
 * comparing the earlier state with the incoming one. Every method fills and returns the inherited
 * response object, so results from nested calls can be overwritten by the caller.
 */
using VELBEZA.CPOS.BAL.Common;
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.DataContext;
using Ethics.HelperModules.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.NotifiatioinMaster
{
    public class NotificationMasterRepository : CPOSDapperCommon
    {
        string spName = "USP_Notification_Operations";
        int UserId = 0;
        public NotificationMasterRepository(int _UserId) {
            UserId = _UserId;
        }
        /// <summary>
        /// Maps each row of the procedure's result to a NotificationModel and returns the list as
        /// response.Data.
        /// </summary>
        public async Task<ApiResponse> GetNotificationTypeList()
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetNotificationTypeList");
            response.Data = await SqlQueryToListAsync<NotificationModel>(spName, param);
            return response;
        }
        /// <summary>
        /// The result comes back as a list of NotificationModel rather than a scalar, so callers
        /// read the id from the first row.
        /// </summary>
        public async Task<ApiResponse> GetNextNotificationId()
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "GetNextNotificationId");
            response.Data = await SqlQueryToListAsync<NotificationModel>(spName, param);
            return response;
        }
        /// <summary>
        /// Creates the notification when Notification_Id is 0 or less, otherwise updates it and
        /// writes change logs; any failure rolls back and rethrows.
        /// </summary>
        public async Task<ApiResponse> SaveOrUpdateNotificationMaster(NotificationModel NotificationModel)
        {
            var param = new DynamicParameters();
            // These stay empty for a new notification; they are only filled and read on the update
            // path.
            NotificationModel Header = new NotificationModel();
            List<NotificationDetailModel> Details = new List<NotificationDetailModel>();
            NotificationDetailModel oldobj = new NotificationDetailModel();
            List<SchemeStoreMappingViewModel> StoreMapping = new List<SchemeStoreMappingViewModel>();
            try
            {
                // The snapshot is taken before the transaction begins and before the save, so the
                // change log sees the values as they were before this update.
                if (NotificationModel.Notification_Id > 0)
                {
                    param = new DynamicParameters();
                    param.Add("@Notification_Id", NotificationModel.Notification_Id);
                    param.Add("@Sp_Status", "GetSchemeHeader");
                    Header = await FirstOrDefaultQueryAsync<NotificationModel>(spName, param);

                    param = new DynamicParameters();
                    param.Add("@Notification_Id", NotificationModel.Notification_Id);
                    param.Add("@Sp_Status", "GetSchemeDetail");
                    var Detail= await SqlQueryToListAsync<NotificationDetailModel>(spName, param);
                    Details = Detail.ToList();

                    param = new DynamicParameters();
                    param.Add("@Notification_Id", NotificationModel.Notification_Id);
                    param.Add("@Sp_Status", "GetSchemeMapping");
                    var StoreMap = await SqlQueryToListAsync<SchemeStoreMappingViewModel>(spName, param);
                    StoreMapping = StoreMap.ToList();

                    param.Add("@HeaderId", NotificationModel.Notification_Id);
                    var returnpolicy = await SqlQueryToListAsync<NotificationDetailModel>("SELECT NotificationDocument_Id,Notification_Id,Srno,FileName,FilePath,FileSize  FROM Notification_Document WHERE Notification_Id = @HeaderId", param, commandType: CommandType.Text);
                    var returnpolicydetails = returnpolicy;
                    // Flattens the stored file names into one comma-joined string, e.g. files
                    // a.pdf and b.pdf give "a.pdf,b.pdf", to compare later with the incoming
                    // names.
                    oldobj.stringFile = string.Join(",", returnpolicydetails.Select(t => t.FileName).ToList().ToArray());
                    oldobj.Notification_Id = NotificationModel.Notification_Id;
                }
                // The transaction starts only after the read-only snapshot, so the header save and
                // detail saves commit or roll back together.
                SetTransaction = Transaction.Begin;
                param = new DynamicParameters();
                param.Add("@SP_STATUS", "SaveUpdateNotificationMaster");
                param.Add("@UserID", UserId);
                param.Add("@NotificationType_Id", NotificationModel.NotificationType_Id);
                param.Add("@Notification_Id", NotificationModel.Notification_Id);
                param.Add("@Title", NotificationModel.Title);
                param.Add("@Startdate", NotificationModel.Startdate);
                param.Add("@IsActive", NotificationModel.IsActive);
                param.Add("@StateNames", NotificationModel.StateNames);
                param.Add("@StoreCodes", NotificationModel.StoreCodes);
                param.Add("@StoreTypes", NotificationModel.StoreTypes);

                var NotificationId = await ExecuteScalarQueryAsync<long>(spName, param);


                // Details are saved only when the header save returned a positive id and a detail
                // list was sent; an empty list saves nothing.
                if (NotificationId > 0 && NotificationModel.NotificationDetails!=null)
                {
                    for (int i = 0; i < NotificationModel.NotificationDetails.Count; i++)
                    {
                        // Each detail is tied to the id just returned; an id above int.MaxValue
                        // makes Convert.ToInt32 throw, which rolls back the whole save.
                        NotificationModel.NotificationDetails[i].Notification_Id = Convert.ToInt32(NotificationId);
                        var res = await SaveOrUpdateNotificationDetails(NotificationModel.NotificationDetails[i]);
                    }
                }
                // Set after the detail loop because each SaveOrUpdateNotificationDetails call
                // overwrites the shared response, so Data ends up holding the header id, not the
                // last detail id.
                response.Status = true;
                response.Data = NotificationId;

                // Tests the incoming id, not the returned one, so only an update writes change
                // logs.
                if (NotificationModel.Notification_Id > 0)
                {
                    CommonRepositories commonRepo = new CommonRepositories(UserId);
                    // Rebuilds the old state from the mapping rows: nulls dropped, sorted
                    // case-insensitively, duplicates removed, comma-joined.
                    Header.StateNames = string.Join(",", StoreMapping.Where(e => e.StateName != null).OrderBy(e => e.StateName.ToLower()).Select(e => e.StateName).Distinct());
                    Header.StoreCodes = string.Join(",", StoreMapping.Where(e => e.StoreCode != null).OrderBy(e => e.StoreCode.ToLower()).Select(e => e.StoreCode).Distinct());
                    Header.StoreTypes = string.Join(",", StoreMapping.Where(e => e.StoreType != null).OrderBy(e => e.StoreType.ToLower()).Select(e => e.StoreType).Distinct());                   

                    // Normalizes the new values so they can be compared: "B,a,B" splits to B, a,
                    // B, becomes B, a after Distinct, then b, a after lowercasing, and is stored
                    // as "a,b"; null becomes an empty string.
                    NotificationModel.StateNames = string.Join(",", (NotificationModel.StateNames ?? "").Split(',').Distinct().ToArray().Select(e => e.ToString().ToLower()).OrderBy(e => e));
                    NotificationModel.StoreCodes = string.Join(",", (NotificationModel.StoreCodes ?? "").Split(',').Distinct().ToArray().Select(e => e.ToString().ToLower()).OrderBy(e => e));
                    NotificationModel.StoreTypes = string.Join(",", (NotificationModel.StoreTypes ?? "").Split(',').Distinct().ToArray().Select(e => e.ToString().ToLower()).OrderBy(e => e));


                    var result = await commonRepo.SaveChangeLog(Header, NotificationModel, Convert.ToInt64(NotificationModel.Notification_Id), "NotificationMaster");
                    commonRepo.Dispose();
                    NotificationDetailModel newobj = new NotificationDetailModel();
                    // A null detail list gives an empty file-name string, so removing every file
                    // still shows up as a change.
                    newobj.stringFile = string.Join(",", (NotificationModel.NotificationDetails ?? new List<NotificationDetailModel>()).Select(t => t.FileName).ToList().ToArray());
                    using (CommonRepositories commonRepo1 = new CommonRepositories(UserId))
                    {
                        var result1 = await commonRepo1.SaveChangeLog(oldobj, newobj, Convert.ToInt64(NotificationId), "NotificationMaster");
                    }
                    response.message = "Notification has been updated successfully.";
                }
                else
                {
                    response.message = "Notification has been saved successfully.";
                }
                // Reached only when every step above succeeded; any exception goes to the rollback
                // instead.
                SetTransaction = Transaction.Commit;
            }
            catch (Exception)
            {
                SetTransaction = Transaction.Rollback;
                throw;
            }
            finally { SetTransaction = Transaction.None; }
            return response;
        }
        /// <summary>
        /// Also called from inside the master save's transaction; exceptions are logged and
        /// rethrown so that caller can roll back.
        /// </summary>
        public async Task<ApiResponse> SaveOrUpdateNotificationDetails(NotificationDetailModel NotificationDetailViewModel)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@SP_STATUS", "SaveNotificationDetail");
                param.Add("@UserID", UserId);
                param.Add("@Notification_Id", NotificationDetailViewModel.Notification_Id);
                param.Add("@Srno", NotificationDetailViewModel.Srno);
                param.Add("@FileName", NotificationDetailViewModel.FileName);
                param.Add("@FilePath", NotificationDetailViewModel.FilePath);
                param.Add("@FileSize", NotificationDetailViewModel.FileSize);
                // Stores the scalar the procedure returns for this detail row in response.Data.
                response.Data = await ExecuteScalarQueryAsync<long>(spName, param);
                response.Status = true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Error);
                throw;
            }
            return response;
        }
        public async Task<ApiResponse> GetNotificationById(int Id)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@Notification_Id", Id);
                param.Add("@Sp_Status", "GetNotificationData");
                // Each Read below consumes the next result set in turn, so their order must match
                // the order the procedure returns them in; reordering would shift every later set.
                var reader = await QueryMultiple(spName, param);
                // FirstOrDefault gives null for Header when no notification matches the id.
                var Header = reader.Read<dynamic>().FirstOrDefault();
                var Details = reader.Read<dynamic>().ToList();
                var SchemeMappings = reader.Read<dynamic>().ToList();
                var StateId = reader.Read<dynamic>().ToList();
                var StoreCode = reader.Read<dynamic>().ToList();
                var StoreType = reader.Read<dynamic>().ToList();
                
                // Returned as an anonymous object, so property names here become the field names
                // callers see.
                response.Data = new { Header, Details, StateId, StoreCode, StoreType};
                response.Status = true;
                response.message = "Scheme Detail";
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Error);
                throw;
            }
            return response;
        }
        private async Task<bool> SaveNotificationDetailChangeLog(List<NotificationDetailModel> oldList, List<NotificationDetailModel> newList, long NotificationId)
        {
            return true;
        }
    }
}
