/*
 * Runs one data sync between the POS and CPOS sides, driven by a configuration row looked up by
 * sync id. ProcessSyncData loads that row, overwrites its store code with the one in the owning
 * SyncUnitOfWork, and branches on direction. CPOS-to-POS fetches one page of data through a
 * SyncSqlDataClientRepository. POS-to-CPOS turns the posted data into XML, passes it to the
 * configured stored procedure and saves a sync log. Each public method returns the response object
 * inherited from the base, so values set by an earlier call on this instance carry over.
 */
using Dapper;
using Ethics.HelperModules;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.ExtensionMethods;
using Ethics.HelperModules.Logging;
using Ethics.HelperModules.SyncLogic;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core.UnitFactory;

namespace SELSALIN.CPOS.BAL.SyncServices
{
    public class SyncRepositories : Core.SyncRepository
    {
        /// <summary>
        /// Overwritten on each ProcessSyncData call; the process methods take a parameter of the
        /// same name, which hides this field inside them.
        /// </summary>
        SyncSqlConfiguration currentConfig;

        string xmlString = string.Empty;

        public SyncRepositories(SyncUnitOfWork _uow) : base(_uow) { }

        /// <summary>
        /// Get Cpos Data
        /// </summary>
        /// <param name="syncId"></param>
        /// <returns></returns>
        public async Task<ApiResponse> ProcessSyncData(int syncId)
        {
            // A missing row comes back as null and falls through to the error response at the end
            // of this method.
            currentConfig = await GetConfigById(syncId);
            if (currentConfig != null)
            {
                // The caller's store code replaces the one in the config row, so the client query
                // and the sync log use the requesting store.
                currentConfig.StoreCode = SyncUOW.syncData.StoreCode;
                if (currentConfig.SyncDirection == SyncDirection.CposToPos)
                {
                    return await ProcessCposToPos(currentConfig);
                }
                // Any direction other than CposToPos is handled as POS-to-CPOS.
                return await ProcessPosToCpos(currentConfig);
            }
            Logger.Log($"Sync Config not found for the syncid:{syncId}", LogType.Error);
            response.message = $"Sync Config not found for the syncid:{syncId}";
            response.Status = false;
            return response;
        }

        /// <summary>
        /// Update Cpos Server Data to Pos
        /// </summary>
        /// <returns></returns>
        private async Task<ApiResponse> ProcessCposToPos(SyncSqlConfiguration currentConfig)
        {
            // The synchronous client call runs on the thread pool. If validation fails, Data and
            // Status stay as they were and the reason is only logged.
            await Task.Run(() =>
            {
                if (validateConfig(currentConfig))
                {
                    // A null page number becomes 0 through GetValueOrDefault.
                    using (var SyncClient = new SyncSqlDataClientRepository(currentConfig, SyncUOW.syncData.PageNumber.GetValueOrDefault()))
                    {
                        response.Data = SyncClient.GetCPOSSyncData(SyncUOW.syncData.StoreCode);
                    }
                }
            });
            return response;
        }

        /// <summary>
        /// Update Pos Data to Cpos Server
        /// </summary>
        /// <returns></returns>
        private async Task<ApiResponse> ProcessPosToCpos(SyncSqlConfiguration currentConfig)
        {
            {
                // On validation failure the response is returned unchanged, and the reason is only
                // logged.
                if (validateConfig(currentConfig))
                {
                    // Data is turned into text and then converted by DeserializeXmlNode with the
                    // root name "root"; an empty InnerXml result is reported as a failure below.
                    xmlString = SyncUOW.syncData.Data.ToString().DeserializeXmlNode("root").InnerXml;
                    if (!string.IsNullOrEmpty(xmlString))
                    {
                        var paramSP = new Dapper.DynamicParameters();
                        paramSP.Add("@XML_DATA", xmlString, DbType.Xml);
                        // The procedure name comes from the config row, and the whole batch goes
                        // in as a single XML parameter; its scalar string result becomes the sync
                        // description.
                        string result = await ExecuteScalarQueryAsync<string>(currentConfig.CPOS_SPName, paramSP, true, System.Data.CommandType.StoredProcedure);

                        var val = result;
                        SyncLog posLog = new SyncLog(SyncDirection.PosToCpos)
                        {
                            StoreCode = currentConfig.StoreCode,
                            SyncId = currentConfig.SyncId,
                            SyncDescription = Convert.ToString(val),
                            SyncRecordCount = SyncUOW.syncData.RecordCount
                        };

                        // The log is saved before the response is filled, so if the save throws,
                        // Data is never set to "Success".
                        await SaveSyncLog(posLog);
                        SyncUOW.syncData.Data = "Success";
                        // The procedure's returned string goes back to the caller as syncIds, and
                        // the posted Data is replaced by the text "Success".
                        SyncUOW.syncData.syncIds = Convert.ToString(val);
                        response.Data = SyncUOW.syncData;
                    }
                    else
                    {
                        response.Status = false;
                        response.message = $"XML String not found for syncId:{currentConfig.SyncId}";
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// GetPosConfiguration
        /// </summary>
        /// <param name="currentConfig"></param>
        /// <returns></returns>
        public async Task<ApiResponse> GetPosConfiguration(SYNC.MODELS.ViewModels.StoreconfigModel currentConfig)
        {
            // Returns vendor stock rows for one store and code list as dynamic objects, without
            // using the sync config.
            var param = new Dapper.DynamicParameters();
            param.Add("@StoreCode", currentConfig.StoreCode);
            param.Add("@MM_CodeList", currentConfig.MM_CodeList);
            response.Data = await SqlQueryToListAsync<dynamic>("Sync_Get_Vendor_Stock_List", param, null, CommandType.StoredProcedure);
            return response;
        }

        /// <summary>
        /// SaveSyncLog
        /// </summary>
        /// <param name="posLog"></param>
        /// <returns></returns>
        private async Task SaveSyncLog(SyncLog posLog)
        {
            // The log's fields become parameters through dParamSelsalin with the action "Save".
            await SqlQueryCRUDAsync("Sync_SaveLogsInfo", posLog.dParamSelsalin("Save"), null, queryCommandType: CommandType.StoredProcedure);
        }

        /// <summary>
        /// Validate Config Model
        /// </summary>
        /// <param name="currentConfig"></param>
        /// <returns></returns>
        private bool validateConfig(SyncSqlConfiguration currentConfig)
        {
            // The checks run in order. A missing procedure name fails, CposToPos passes without
            // checking any payload, and other directions need both syncData and its Data.
            if (string.IsNullOrEmpty(currentConfig.CPOS_SPName))
            {
                Logger.Log($"CPOS SP Data Not Found. SyncId:{SyncUOW.syncData.SyncId}", LogType.Error);
                return false;
            }
            else if (currentConfig.SyncDirection == SyncDirection.CposToPos)
            {
            }
            else if (SyncUOW.syncData == null)
            {
                Logger.Log($"Data Not Found. SyncId:{SyncUOW.syncData.SyncId}", LogType.Error);
                return false;
            }
            else if (SyncUOW.syncData.Data == null)
            {
                Logger.Log($"Data Not Found. SyncId:{SyncUOW.syncData.SyncId}", LogType.Error);
                return false;
            }
            return true;
        }
        private async Task<SyncSqlConfiguration> GetConfigById(int syncId)
        {
            // The int id is placed into the command text, so syncId 12 runs "Sync_GetConfigById
            // @SyncId = 12".
            return await FirstOrDefaultQueryAsync<SyncSqlConfiguration>($"Sync_GetConfigById @SyncId = {syncId}");
        }

        /// <summary>
        /// Saves a log built by the caller and returns the shared response without changing it.
        /// </summary>
        public async Task<ApiResponse> SavePosResponse(SyncLog posLog)
        {
            await SaveSyncLog(posLog);
            return response;
        }

    }
}
