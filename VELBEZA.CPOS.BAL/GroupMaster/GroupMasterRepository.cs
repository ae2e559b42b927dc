/*
 * Reads and writes product groups and their product or category mappings through a single stored
 * procedure, where the @sp_Status text picks the operation. Each method builds a fresh
 * DynamicParameters set, runs it through the base repository's query helpers and places the
 * outcome in the inherited response object, which it returns. Reads go through SqlQueryToListAsync
 * and are copied into a list. Writes use ExecuteScalarQueryAsync and return its integer result.
 * Write operations record the acting user from UOW.session.UserId. An ArgumentException becomes a
 * failed response, and any other exception reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using SELSALIN.CPOS.BAL.Core;
using VELBEZA.CPOS.DAL.ViewModel;
using Ethics.HelperModules.CommonClass;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using Dapper;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;
namespace VELBEZA.CPOS.BAL.GroupMaster
{
    public class GroupMasterRepository : SyncRepository
    {
        string sp_Name = "Usp_Group_Master_Mapping";
        int UserId = 0;
        /// <summary>
        /// Passes the unit of work to the base repository; nothing else is set up here.
        /// </summary>
        public GroupMasterRepository(UnitOfWork _sync) : base(_sync)
        {

        }

        public async Task<ApiResponse> GetGroupList()
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_Status", "GetGroupMaster");
                var resultobj = await SqlQueryToListAsync<object>(sp_Name, param, false, CommandType.StoredProcedure);
                // The helper's result is cast to IEnumerable<object> and copied with ToList, so
                // Data holds a concrete list of untyped rows.
                var groupMasterlst = resultobj as IEnumerable<object>;
                response.Data = groupMasterlst.ToList();
            }
            catch (ArgumentException ex)
            {
                // The response is marked failed and given the exception text, and Data keeps
                // whatever it held before.
                response.Status = false;
                response.message = ex.Message;
            }
            // On success only Data is assigned, and Status and message are left as they were.
            return response;
        }
        /// <summary>
        /// Creates a group named newGroupName for the current session user, and Data receives the
        /// scalar integer the procedure returns.
        /// </summary>
        public async Task<ApiResponse> SaveGroup(VELBEZA.CPOS.DAL.ViewModel.GroupMaster objGroupMaster)
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_Status", "AddGroup");
                param.Add("@GrpName", objGroupMaster.newGroupName);
                param.Add("@userId", UOW.session.UserId);

                response.Data = await ExecuteScalarQueryAsync<int>(sp_Name, param, false, CommandType.StoredProcedure);
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        public async Task<ApiResponse> GetAllPrductsExceptGroup(GroupMasterFilter objGroupMasterFilter)
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_Status", "GetProductsExceptGroup");
                param.Add("@GrpId", objGroupMasterFilter.GrpId);
                param.Add("@SearchText", objGroupMasterFilter.SearchText);
                param.Add("@PageSize", objGroupMasterFilter.PageSize);
                param.Add("@PageNumber", objGroupMasterFilter.pageNo);
                param.Add("@isCatagoryOrProduct", objGroupMasterFilter.isCatagoryOrProduct);

                var resultobj = await SqlQueryToListAsync<object>(sp_Name, param, false, CommandType.StoredProcedure);
                var groupMasterlst = resultobj as IEnumerable<object>;
                response.Data = groupMasterlst.ToList();
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        public async Task<ApiResponse> GetAllPrductsOfGroup(GroupMasterFilter objGroupMasterFilter)
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_Status", "GetGroupProducts");
                param.Add("@GrpId", objGroupMasterFilter.GrpId);
                param.Add("@SearchText", objGroupMasterFilter.SearchText);
                param.Add("@PageSize", objGroupMasterFilter.PageSize);
                param.Add("@PageNumber", objGroupMasterFilter.pageNo);
                param.Add("@isCatagoryOrProduct", objGroupMasterFilter.isCatagoryOrProduct);

                var resultobj = await SqlQueryToListAsync<object>(sp_Name, param, false, CommandType.StoredProcedure);
                var groupMasterlst = resultobj as IEnumerable<object>;
                response.Data = groupMasterlst.ToList();
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        public async Task<ApiResponse> SaveGroupProductMapping(VELBEZA.CPOS.DAL.ViewModel.GroupMaster objGroupMaster)
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                // The procedure's branch is selected by this exact text, spelling included.
                param.Add("@sp_Status", "SaveGropuProductMapping");
                param.Add("@productlist", objGroupMaster.Productids);
                param.Add("@GrpId", objGroupMaster.GrpId);
                param.Add("@userId", UOW.session.UserId);
                param.Add("@isCatagoryOrProduct", objGroupMaster.isCatagroyOrProduct);

                response.Data = await ExecuteScalarQueryAsync<int>(sp_Name, param, false, CommandType.StoredProcedure);
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        public async Task<ApiResponse> GetAllGroupsWithProducts(int PageSize,int PageNo)
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_Status", "GetAllGroupWithProducts");
                param.Add("@PageSize", PageSize);
                param.Add("@PageNumber", PageNo);

                var resultobj = await SqlQueryToListAsync<object>(sp_Name, param, false, CommandType.StoredProcedure);
                var groupMasterlst = resultobj as IEnumerable<object>;
                response.Data = groupMasterlst.ToList();
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// No paging is sent, so the whole export result is loaded into memory as one list.
        /// </summary>
        public async Task<ApiResponse> GetExportData()
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_Status", "ExportData");

                var resultobj = await SqlQueryToListAsync<object>(sp_Name, param, false, CommandType.StoredProcedure);
                var groupMasterlst = resultobj as IEnumerable<object>;
                response.Data = groupMasterlst.ToList();
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Sets isActive for group GrpId and records the session user, and Data holds the
        /// procedure's scalar result.
        /// </summary>
        public async Task<ApiResponse> ChangeGroupActivation(VELBEZA.CPOS.DAL.ViewModel.GroupMaster objGroupMaster)
        {
            try
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@sp_Status", "UpdateGroupActivation");
                param.Add("@GrpId", objGroupMaster.GrpId);
                param.Add("@userId", UOW.session.UserId);
                param.Add("@isActive", objGroupMaster.isActive);

                response.Data = await ExecuteScalarQueryAsync<int>(sp_Name, param, false, CommandType.StoredProcedure);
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
