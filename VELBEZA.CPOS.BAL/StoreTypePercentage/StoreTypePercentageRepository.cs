/*
 * Runs one stored procedure for store-type and store-code percentage settings. Each method builds
 * Dapper parameters with an @Sp_Status value that picks the operation, calls the base repository's
 * scalar or list helper, and puts the result into the response object it inherits. The constructor
 * reads the user id once from the unit of work's session, and only the custom-percentage save
 * sends it. Each method catches only ArgumentException, which it turns into a failed response
 * carrying the exception message; other exceptions reach the caller.
 */
using VELBEZA.CPOS.DAL.Models;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.ExtensionMethods;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using SELSALIN.CPOS.BAL.Core;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;


namespace VELBEZA.CPOS.BAL.StoreTypePercentage
{
    public class StoreTypePercentageRepository : SyncRepository
    {
        private string sp_Name = "Usp_StoreTypeWisePercentage_Operation";
        /// <summary>
        /// Stays 0 when the unit of work or its session is null.
        /// </summary>
        private int UserId = 0;
        public StoreTypePercentageRepository(SELSALIN.CPOS.BAL.Core.UnitFactory.UnitOfWork _sync) : base(_sync)
        {
            if (this.UOW != null && this.UOW.session != null)
            {
                // The id is read once, at construction, so a later session change does not reach
                // calls made on this instance.
                UserId = Convert.ToInt32(this.UOW.session.UserId);
            }
        }
         public async System.Threading.Tasks.Task<ApiResponse> SaveUpdateStoreTypePercentage(StoreTypeWisePercentage objStoreTypeWisePercentage)
        {
            try
            {
                // The helper extension turns the model into parameters, and the status is then
                // added, so the procedure gets the model's values plus the insert/update selector.
                var param = objStoreTypeWisePercentage.ToDapperParameters();
                param.Add("@Sp_Status", "InsertUpdate");
                // The single value the procedure returns is read as an int and handed back
                // unchanged as Data.
                int id = await ExecuteScalarQueryAsync<int>(sp_Name, param, false, commandType: CommandType.StoredProcedure);
                response.Data = id;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        public async System.Threading.Tasks.Task<ApiResponse> GetStoreTypewithPercentage()
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@Sp_Status", "StoreTypeWisePercentage");
               // Rows are read as object, so Data carries whatever columns the procedure returns,
               // with no fixed model shape.
               var storetypelist = await SqlQueryToListAsync<object>(sp_Name, param, false, commandType: CommandType.StoredProcedure);
                response.Data = storetypelist.ToList();
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        public async System.Threading.Tasks.Task<ApiResponse> GetStorecodeForSelection(int type)
        {
            try
            {
                var param = new DynamicParameters();
                // The type value is passed through unchecked, and the procedure decides which
                // store codes it returns.
                param.Add("@Type", type);
                param.Add("@Sp_Status", "GetStoreCodeforselection");
                var storecodelist = await SqlQueryToListAsync<StoreCodeWisePercentage>(sp_Name, param, false, commandType: CommandType.StoredProcedure);
                response.Data = storecodelist.ToList();
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        public async System.Threading.Tasks.Task<ApiResponse> SaveCustomStorePercent(CustomStoreCodeWisePercentage objCustomStoreCodeWisePercentage)
        {
            try
            {
                // Unlike the insert/update save, these parameters are added one by one, and the
                // user id comes from the constructor rather than from the model.
                var param = new DynamicParameters();
                param.Add("@Sp_Status", "InsertCustom");
                param.Add("@storePercentage", objCustomStoreCodeWisePercentage.storePercentage);
                param.Add("@Type", objCustomStoreCodeWisePercentage.Type);
                param.Add("@TypeDetails", objCustomStoreCodeWisePercentage.TypeDetails);
                param.Add("@UserId", UserId);
                int id = await ExecuteScalarQueryAsync<int>(sp_Name, param, false, commandType: CommandType.StoredProcedure);
                response.Data = id;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        public async System.Threading.Tasks.Task<ApiResponse> GetTypeWiseData(int type, int pageNo, int Pagesize) 
        {
            try
            {
                var param = new DynamicParameters();
             
                // The page number and page size go to the procedure as received, without range
                // checks, so zero or negative values reach it unchanged.
                param.Add("@Sp_Status", "GetTypeWiseData");
                param.Add("@Type", type);
                param.Add("@PageSize", Pagesize);
                param.Add("@PageNumber", pageNo);

                var typewisedata = await SqlQueryToListAsync<TypewiseDetails>(sp_Name, param, false, commandType: CommandType.StoredProcedure);

                // A null result leaves Data as null rather than an empty list.
                if (typewisedata != null)
                    response.Data = typewisedata.ToList();
                else
                    response.Data = null;

            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        public async System.Threading.Tasks.Task<ApiResponse> Deletedata(long headerId)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@Sp_Status", "DeleteData");
                param.Add("@HeaderId", headerId);
                // The scalar the procedure returns for the delete becomes Data directly.
                response.Data = await ExecuteScalarQueryAsync<int>(sp_Name, param, false, commandType: CommandType.StoredProcedure);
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
