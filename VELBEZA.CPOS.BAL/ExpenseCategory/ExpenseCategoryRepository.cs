/*
 * Turns expense category operations into ApiResponse results by running stored procedures through
 * the inherited query helpers. Update and get-by-id both call one procedure and pass an operation
 * string, built into parameters by GetExpenseCategoryPara, to choose what it does. The list uses a
 * separate procedure that takes only ordering and paging values. Each method marks success after
 * its query returns, and any exception is rethrown to the caller.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;

namespace VELBEZA.CPOS.BAL.ExpenseCategory
{
    public class ExpenseCategoryRepository : SyncRepository
    {
        public ExpenseCategoryRepository(UnitOfWork _sync) : base(_sync)
        {
        }

        public async Task<ApiResponse> UpdateExpenseCategory(ExpenseCategoryVM expenseCategoryVM)
        {
            // The "Error" defaults never reach a caller: the method either overwrites them after
            // the query or leaves through the rethrow.
            ApiResponse response = new ApiResponse() { Status = false, Data = 0, message = "Error" };
            try
            {
                // The single value the procedure returns is read as a long and returned as Data.
                long Id = await ExecuteScalarQueryAsync<long>("USP_ExpenseCategory_POS_Operation", GetExpenseCategoryPara("UpdateCategory", expenseCategoryVM));
                response.Status = true;
                response.Data = Id;
                response.message = "Expense Category has been updated successfully.";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        public async Task<ApiResponse> GetExpenseCategoryDetailById(long Id)
        {
            ApiResponse response = new ApiResponse() { Status = false, Data = 0, message = "Error" };

            try
            {
                ExpenseCategoryVM expenseCategoryVM = new ExpenseCategoryVM();
                // Only the id is set, but Name and IsActive are still sent with their default
                // values because GetExpenseCategoryPara always adds all four parameters.
                expenseCategoryVM.expCat_Id = Id;
                // When no row matches, detail is null while Status is still set to true.
                dynamic detail = await FirstOrDefaultQueryAsync<dynamic>("USP_ExpenseCategory_POS_Operation", GetExpenseCategoryPara("GetById", expenseCategoryVM));
                response.Status = true;
                response.Data = detail;
                response.message = "Expense Category Detail";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        public async Task<ApiResponse> ExpenseCategoryList(Commonfilter commonfilter)
        {
            ApiResponse response = new ApiResponse() { Status = false, Data = 0, message = "Error" };

            try
            {
                DynamicParameters param = new DynamicParameters();

                // Only ordering and paging reach the procedure. Any other fields of the filter are
                // not sent.
                param.Add("@OrderBy", commonfilter.OrderBy);
                param.Add("@PageNumber", commonfilter.PageNumber);
                param.Add("@PageSize", commonfilter.PageSize);               

                List<dynamic> expenseCategoryList = await SqlQueryToListAsync<dynamic>("Filter_ExpenseCategory_POS", param);
                response.Status = true;
                response.Data = expenseCategoryList;
                response.message = "Expense Category List";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        private DynamicParameters GetExpenseCategoryPara(string Sp_Status, ExpenseCategoryVM expenseCategoryVM)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@Sp_Status", Sp_Status);
            param.Add("@Id", expenseCategoryVM.expCat_Id);
            param.Add("@Name", expenseCategoryVM.expCat_Name);
            param.Add("@IsActive", expenseCategoryVM.IsActive);
            return param;
        }
    }
}
