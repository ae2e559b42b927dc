/*
 * Reads and writes product categories and their product mappings through the single stored
 * procedure Usp_Catagory_Product_Operation, picking the operation by the @sp_status value. Two
 * private builders assemble the parameters: CreateParameters from a Catagory for category reads
 * and writes, and CreateParametersD from a CatagoryFilter for the paged product lists. Each public
 * method places its result in response.Data. Only an ArgumentException is caught and turned into
 * Status false with its message; any other exception reaches the caller.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using System;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using System.Linq;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.Catagory
{
    using Catagory = VELBEZA.CPOS.DAL.ViewModel.Catagory;

    public class CatagoryRepository : SyncRepository
    {
       
        string sp_Name = "Usp_Catagory_Product_Operation";
        int UserId = 0;
        public CatagoryRepository(UnitOfWork _sync) : base(_sync)
        {
        }

        public async Task<ApiResponse> GetCatagoryList()
        {
           
            try
            {
                // A blank Catagory is passed so that the builder still supplies every parameter,
                // with Id, name and product list left at their defaults.
                var catdata = (await SqlQueryToListAsync<Catagory>(sp_Name, CreateParameters("GetCatagory",new Catagory()), commandType: System.Data.CommandType.StoredProcedure)).ToList();
                response.Data = catdata;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;

            }
            return response;
        }

        public async Task<ApiResponse> CreateCatagory(Catagory objcat)
        {
            try
            {
               
                // A null category or an empty name returns early with Status false, before any
                // database call.
                if (objcat == null || string.IsNullOrEmpty(objcat.ProductCatName))
                {
                    response.Status = false;
                    response.message = "Please Enter Catagory";
                    return response;
                }
                var catid = await ExecuteScalarQueryAsync<long>(sp_Name, CreateParameters("AddCatagory", objcat), commandType: System.Data.CommandType.StoredProcedure);
                response.Data = catid;
                response.message = "Record Saved Successfully";
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }


        public async Task<ApiResponse> GetCatagoryWiseProducts(CatagoryFilter objcatfilter)
        {
          
            try
            {
                // Paged products for one category: Catid, PageSize, PageNumber and SearchText from
                // the filter are passed through unchecked.
                var productdata = (await SqlQueryToListAsync<CatagoryProducts>(sp_Name, CreateParametersD("GetCatawiseProducts",objcatfilter), commandType: System.Data.CommandType.StoredProcedure)).ToList();
                response.Data = productdata;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;

            }
            return response;
        }


        public async Task<ApiResponse> GetAllProductExceptCatagoryId(CatagoryFilter objcatfilter)
        {

            try
            {
                // Same filter parameters as GetCatagoryWiseProducts, sent to the GetAllProducts
                // branch instead.
                var productdata = (await SqlQueryToListAsync<CatagoryProducts>(sp_Name, CreateParametersD("GetAllProducts", objcatfilter), commandType: System.Data.CommandType.StoredProcedure)).ToList();
                response.Data = productdata;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;

            }
            return response;
        }


        public async Task<ApiResponse> MapProductsToCatagory(Catagory objcatagory)
        {
            try
            {
                // The MapProducts branch receives the category Id and its productlist, and the
                // scalar result, read as a long, becomes Data.
                var updatedrows = await ExecuteScalarQueryAsync<long>(sp_Name, CreateParameters("MapProducts", objcatagory), commandType: System.Data.CommandType.StoredProcedure);
                response.Data = updatedrows;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Adds the same five parameters whatever the branch, so fields a branch does not use are
        /// still sent with their current values.
        /// </summary>
        private DynamicParameters CreateParameters(string sp_status,Catagory objCatagory)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@ID", objCatagory.Id);
            param.Add("@ProductCatName", objCatagory.ProductCatName);
            param.Add("@productlist", objCatagory.productlist);
            param.Add("@sp_status", sp_status);
            param.Add("@userId", UserId);
            return param;
        }

        private DynamicParameters CreateParametersD(string sp_status, CatagoryFilter objCatagoryfilter)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@ID", objCatagoryfilter.Catid);
            param.Add("@PageSize", objCatagoryfilter.PageSize);
            param.Add("@PageNumber", objCatagoryfilter.PageNumber);
            param.Add("@SearchText", objCatagoryfilter.SearchText);
            param.Add("@sp_status", sp_status);
            param.Add("@userId", UserId);
            return param;
        }

    }
}
