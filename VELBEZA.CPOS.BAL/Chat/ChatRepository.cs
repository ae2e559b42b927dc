/*
 * Chat questions and answers are read and written through stored procedures whose name depends on
 * an `id` switch: 1 selects the store-execution procedure, and any other value selects the general
 * one. Every call builds its full parameter set through `getParameter`, with the action passed as
 * `@Status`, and writes its result into the inherited `response` object before returning it.
 * Saving an answer with `id` 1 can also post the attachment to an HTTP service whose base address
 * is read from the Configuration table. Downloading an attachment fetches a text file named after
 * the chat id, decrypts it and deserializes it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL.ViewModel;
using VELBEZA.CPOS.BAL.Common;
using VELBEZA.CPOS.BAL.Configuration;
using Dapper;
using System.Data;
using Ethics.HelperModules.ExtensionMethods;
using Newtonsoft.Json;
using System.Net.Http;

namespace VELBEZA.CPOS.BAL.Chat
{
    /// <summary>
    /// Read-by-id, delete and the generic save are not supported and throw. Only the chat-specific
    /// methods below do any work.
    /// </summary>
    public class ChatRepository : CPOSDapperCommon, IRepository<DAL.ViewModel.Chat>
    {
        /// <summary>
        /// User stamped as the creator of answers saved through `SaveAnswer`.
        /// </summary>
        private int UserId = 0;
        public ChatRepository(long _UserId)
        {
            // Narrows the long id to int; `Convert.ToInt32` throws `OverflowException` for values
            // outside the int range.
            UserId = Convert.ToInt32(_UserId);
        }

        public Task<ApiResponse> ById(int Id)
        {
            throw new NotSupportedException();
        }

        public Task<ApiResponse> Delete(int Id)
        {
            throw new NotSupportedException();
        }

        public Task<ApiResponse> Save(DAL.ViewModel.Chat item)
        {
            throw new NotSupportedException();
        }



        public async Task<ApiResponse> GetAllChatList(int id)
        {
            // An empty Chat is passed, so the procedure sees only `@Status` = "GetAllList", store
            // id 0 and default paging (page 1, size 100).
            var lstchat = await SqlQueryToListAsync<DAL.ViewModel.Chat>(id == 1 ? "USP_Chat_Operations_StoreExecution" : "Chat_Operations", getParameter("GetAllList", new DAL.ViewModel.Chat(), 0), null, CommandType.StoredProcedure);
            response.Data = lstchat;
            return response;
        }


        public async Task<ApiResponse> GetAllChatListByUserId(long userId, int id, long storeid, int pageNo)
        {
            var objchatd = new DAL.ViewModel.Chat { CreatedByUserId = userId };
            // Paging is fixed at 100 rows per page, so `pageNo` 3 asks the procedure for rows 201
            // to 300.
            var lstchat = await SqlQueryToListAsync<DAL.ViewModel.Chat>(id == 1 ? "USP_Chat_Operations_StoreExecution" : "Chat_Operations", getParameter("GetUserIdWiseRecords", objchatd, storeid, pageNo), null, CommandType.StoredProcedure);
            response.Data = lstchat;
            return response;
        }

        public async Task<ApiResponse> SaveAnswer(DAL.ViewModel.Chat objChat, int id)
        {
            // The author comes from the user given to the constructor, not from the incoming
            // object.
            objChat.CreatedByUserId = UserId;
            // The scalar is taken as the new chat id, and a value above zero counts as success.
            var data = await ExecuteScalarQueryAsync<long>(id == 1 ? "USP_Chat_Operations_StoreExecution" : "Chat_Operations", getParameter("InsertAnswer", objChat, Convert.ToInt64(objChat.Store_id)), null, CommandType.StoredProcedure);
            this.response.Status = data > 0;
            this.response.Data = data;
            if (id == 1)
            {
                // The upload runs only for the store-execution path and only when the attachment
                // has both content and a name.
                if (objChat.Attachment != null && !string.IsNullOrEmpty(objChat.Attachment.docBase64) && !string.IsNullOrEmpty(objChat.Attachment.documentName))
                {
                    string getstoreexecapi = await ExecuteScalarQueryAsync<string>("Select StoreExecutionLocalAPI from Configuration WITH(NOLOCK)", null, false, CommandType.Text);
                    var client = new HttpClient();
                    client.BaseAddress = new Uri(getstoreexecapi);
                    var querystring = "api/chat/uploadfile?ChatId=" + data;
                    // The local `response` shadows the inherited field, which is why the field is
                    // reached through `this.response` here.
                    var response = await client.PostAsJsonAsync(querystring, objChat.Attachment);
                    // Once an upload is tried, its HTTP outcome replaces the insert result as the
                    // reported status.
                    this.response.Status = response.IsSuccessStatusCode;
                    response.Dispose();
                    client.Dispose();
                }
            }
            return this.response;
        }
        public async Task<ApiResponse> DownloadaAttachemnt(long ChatId)
        {
            var param = new DynamicParameters();
            param.Add("@Status", "GetStoreExecutionURL");
            // The base URL comes from the store-execution procedure, whatever switch the other
            // methods use.
            var storeExecutionUrl = await FirstOrDefaultQueryAsync<string>("USP_Chat_Operations_StoreExecution", param, CommandType.StoredProcedure);
            VELBEZA.CPOS.DAL.ViewModel.ChatAttachment Attachemnt = null;
            string FileContent = string.Empty;
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                try
                {
                    // The URL is the base plus the chat id plus ".txt", so chat 42 reads
                    // "…42.txt". The base must therefore end with the separator.
                    FileContent = client.DownloadString(storeExecutionUrl + ChatId.ToString().Trim() + ".txt");
                }
                catch (Exception ex)
                {
                    Ethics.HelperModules.Logging.Logger.Log(ex);
                    response.Status = false;
                    response.message = "Something went wrong";
                }
            }
            // When the download failed or returned nothing, `Data` stays null.
            if (!string.IsNullOrEmpty(FileContent))
            {
                Attachemnt = FileContent.ToDecryptEncryptedText().ToDeSerialize<DAL.ViewModel.ChatAttachment>();
            }
            response.Data = Attachemnt;
            return response;
        }

        /// <summary>
        /// The `UserId` parameter shadows the field, so rows are marked read for the passed user,
        /// not for the constructor's user.
        /// </summary>
        public async Task<ApiResponse> UpdateAsRead(long UserId, int id, long storeid)
        {
            DAL.ViewModel.Chat objchat = new DAL.ViewModel.Chat();
            objchat.CreatedByUserId = UserId;
            objchat.AnsMarkAsRead = true;
            objchat.UpdatedBy = UserId;
            var data = await ExecuteScalarQueryAsync<int>(id == 1 ? "USP_Chat_Operations_StoreExecution" : "Chat_Operations", getParameter("UpdateMarkAsRead", objchat, storeid), null, CommandType.StoredProcedure);
            response.Status = data > 0;
            response.Data = data;
            return response;
        }

        /// <summary>
        /// Every action receives the same thirteen parameters. Fields the caller left unset go
        /// through with their default values, and the page size is always 100.
        /// </summary>
        private DynamicParameters getParameter(string Status, DAL.ViewModel.Chat item, long storeid, int pageNo = 1)
        {
            var param = new DynamicParameters();
            param.Add("@Status", Status);
            param.Add("@ID", item.Id);
            param.Add("@PARENTID", item.ParentId);
            param.Add("@NAME", item.Name);
            param.Add("@Question", item.Question);
            param.Add("@Answer", item.Answer);
            param.Add("@CreatedByUserId", item.CreatedByUserId);
            param.Add("@UpdatedBy", item.UpdatedBy);
            param.Add("@AnsMarkAsRead", item.AnsMarkAsRead);
            param.Add("@StoreId", storeid);
            param.Add("@PageSize", 100);
            param.Add("@PageNumber", pageNo);
            param.Add("@Hasattachment", item.HasAttachment);

            return param;
        }
    }
}
