/*
 * Loads a store's personal details through a stored procedure that returns two result sets: the
 * details row, then its approval history. A version above zero switches the call to the history
 * procedure. When no row comes back, a PersonalDetails holding only the store id is returned
 * instead. An ArgumentException sets the response to failed and carries its message.
 */
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using VELBEZA.CPOS.DAL.ViewModel;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;
using GridReader = Dapper.SqlMapper.GridReader;

namespace VELBEZA.CPOS.BAL.StoreProcess
{
    public class StoreDocumentProcessRepository : SyncRepository
    {
        #region [Global Variable]
        string sp_Name = "StoreDocumentProcess_Operation";
        string sp_Name_History = "StoreDocumentProcess_Operation_History";
        #endregion
        #region [Constructor]
        public StoreDocumentProcessRepository(UnitOfWork uow) : base(uow)
        {
        }
        #endregion
        #region [Public Repository Methods]
        public async Task<ApiResponse> GetPersonalDetails(long storeId, int version)
        {
            try
            {
                var param = new DynamicParameters();
                param.Add("@SP_STATUS", "GetPersonalDetails");
                param.Add("@Store_Id", storeId);
                param.Add("@VersionNo", version);
                // Example: version 3 runs StoreDocumentProcess_Operation_History, while version 0
                // or below runs StoreDocumentProcess_Operation.
                GridReader reader = await QueryMultiple(version > 0 ? sp_Name_History : sp_Name, param, CommandType.StoredProcedure);
                PersonalDetails objPersonalDetails = reader.Read<PersonalDetails>().FirstOrDefault();
                if (objPersonalDetails != null)
                {
                    // The history set is read only after the details row, because a GridReader
                    // must be consumed in order.
                    objPersonalDetails.ApprovalHistory = reader.Read<object>().ToList();
                }
                else
                {
                    // This keeps Data non-null, so callers get the store id back even when nothing
                    // is stored.
                    objPersonalDetails = new PersonalDetails { Store_Id = storeId };
                }
                response.Data = objPersonalDetails;
            }
            catch (ArgumentException ex)
            {
                // Only ArgumentException is caught; any other exception leaves this method
                // unhandled.
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }
        #endregion
    }
}
