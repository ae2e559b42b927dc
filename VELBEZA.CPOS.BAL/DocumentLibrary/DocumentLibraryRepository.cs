/*
 * Saves and reads document library records through stored procedures, mainly USP_DocumentLibrary,
 * where a status parameter picks the operation. Save validates the name, checks for a duplicate
 * through DocumentExists, then inserts or updates and reports the resulting id. The query methods
 * put their results in the inherited response object's Data and return that object. When the
 * duplicate check runs, validation and save both end up working on that same instance.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.CommonClass;
using Ethics.HelperModules.ExtensionMethods;
using System;
using System.Threading.Tasks;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using System.Data;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;
namespace VELBEZA.CPOS.BAL.DocumentLibrary
{
    public class DocumentLibraryRepository : SyncRepository
    {
        string sp_Name = "USP_DocumentLibrary";
        Int32 UserId = 0;
        public DocumentLibraryRepository(UnitOfWork _sync) : base(_sync)
        {
            if (this.UOW != null && this.UOW.session != null)
            {
                // UserId stays 0 when there is no unit of work or session, and that 0 is then sent
                // as @UserId on saves.
                UserId = Convert.ToInt32(this.UOW.session.UserId);
            }
        }
        public async Task<ApiResponse> Save(VELBEZA.CPOS.DAL.ViewModel.DocumentLibrary documentlibrary)
        {
            try
            {
                // Save assigns the validation result to the shared response, so a failed check is
                // returned unchanged with its status and message.
                response = await ValidationDocument(documentlibrary);
                if (response.Status==true)
                {
                    // For example, Doc_Id 0 gives "Insert" and Doc_Id 7 gives "Update".
                    var SP_STATUS = (documentlibrary.Doc_Id > 0) ? "Update" : "Insert";
                    var id = await ExecuteScalarQueryAsync<int>(sp_Name, getDocumentLibrarySqlParam(SP_STATUS, documentlibrary), commandType: CommandType.StoredProcedure);
                    // A scalar of zero or less from the procedure is treated as a failed save and
                    // thrown rather than returned.
                    if (id <= 0)
                        throw new ArgumentException("Document Save Failed");
                    response.message = "Record Saved Successfully";
                    response.Data = id;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return response;
        }
        DynamicParameters getDocumentLibrarySqlParam(string SP_STATUS, VELBEZA.CPOS.DAL.ViewModel.DocumentLibrary documentlibrary)
        {
            // The model's own parameters come first, and the status and user are added to them
            // afterwards.
            DynamicParameters param = documentlibrary.ToDapperParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@UserId", UserId);
            return param;
        }
        async Task<ApiResponse> ValidationDocument(VELBEZA.CPOS.DAL.ViewModel.DocumentLibrary documentlibrary)
        {
            ApiResponse validationDocument = new ApiResponse();
            if (string.IsNullOrEmpty(documentlibrary.Doc_Name))
            {
                validationDocument.Status = false;
                validationDocument.message = "Please Enter Document Library Name";
            }
            // This step runs only when the name check above did not set Status to false.
            if (validationDocument.Status.Value)
            {
                validationDocument = await DocumentExists(documentlibrary);
                // The name is free only when the lookup returned null or an empty string. For
                // example, a returned "Invoices" gives Status false.
                validationDocument.Status = string.IsNullOrEmpty((string)validationDocument.Data) ? true : false;
                validationDocument.message = "Document Name Already Exists";
            }
            return validationDocument;
        }
        public async Task<ApiResponse> GetDocuments(string storeCode)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("@Status", "GetDocuments");
            param.Add("@StoreCode", storeCode);
            // This query uses a separate procedure, USP_Documents, filtered by store code.
            response.Data = await SqlQueryToListAsync<DocumentVM>("USP_Documents", param, commandType: CommandType.StoredProcedure);
            return response;
        }
        public async Task<ApiResponse> DocumentExists(VELBEZA.CPOS.DAL.ViewModel.DocumentLibrary documentlibrary)
        {
            if (!string.IsNullOrEmpty(documentlibrary.Doc_Name))
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@SP_STATUS", "DocumentExsist");
                param.Add("@Doc_Name", documentlibrary.Doc_Name);
                param.Add("@Doc_Id", documentlibrary.Doc_Id);
                response.Data = await FirstOrDefaultQueryAsync<string>(sp_Name, param, commandType: CommandType.StoredProcedure);
            }
            return response;
        }
        public async Task<ApiResponse> Delete(int Id)
        {
            return response;
        }
        public async Task<ApiResponse> ById(int Id)
        {
            // For an Id of zero or less, no query runs and Data keeps whatever value it held
            // before.
            if (Id > 0)
                response.Data = await FirstOrDefaultQueryAsync<dynamic>($"[USP_DocumentLibrary] @Doc_Id={Id},@SP_STATUS='RetriveById'", null,System.Data.CommandType.Text);
            return response;
        }
    }
}
