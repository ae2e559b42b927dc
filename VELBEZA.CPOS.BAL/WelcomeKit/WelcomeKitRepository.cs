/*
 * Saves, looks up and searches welcome kits through one stored procedure, where each kit is a
 * header with a numbered list of item lines and the SP_STATUS parameter selects the operation.
 * Save validates first. Inside a transaction it then writes the header, uses the returned id as
 * the parent of every line, numbers the lines from 1 and inserts them one by one, and any failure
 * rolls the whole save back. Every public method writes into the shared inherited response object,
 * and validation reuses that same object through Welcomekitexists. As a result, Data from one call
 * can still be present after a later call on the same instance. The user id given to the
 * constructor is sent with every header write.
 */
using VELBEZA.CPOS.BAL.Common;
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using Ethics.HelperModules.DataContext;
using Ethics.HelperModules.ExtensionMethods;
using System;
using System.Data;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.WelcomeKit
{
    public class WelcomeKitRepository : CPOSDapperCommon, IRepository<WelcomeKitViewModel>
    {
        /// <summary>
        /// This is the single procedure used here. ById names it directly in its text commands
        /// instead of using this field.
        /// </summary>
        private string sp_Name = "USP_WelcomeKit";
        private int UserId = 0;

        public WelcomeKitRepository(int _UserId)
        {
            this.UserId = _UserId;
        }

        public async Task<ApiResponse> Save(WelcomeKitViewModel welcomekit)
        {
            try
            {
                // From this point on, response is the validation result object itself. A failed
                // check is therefore returned as it is, with its message, and no transaction is
                // begun.
                response = await ValidationWelcomeKit(welcomekit);
                if (response.Status == true)
                {
                    SetTransaction = Transaction.Begin;
                    // A positive Wel_Id selects an update of an existing header, and any other
                    // value selects an insert. The scalar result becomes the parent id for all
                    // lines.
                    int id = await ExecuteScalarQueryAsync<int>(sp_Name, getWelcomekitSqlParam((welcomekit.Wel_Id > 0) ? "Update" : "Insert", welcomekit), commandType: CommandType.StoredProcedure);
                    if (id > 0)
                    {
                        if (welcomekit.WelcomekitDetails != null)
                        {
                            int did = 0;
                            foreach (WelcomeKitDetailsModel item in welcomekit.WelcomekitDetails)
                            {
                                // Serial numbers restart at 1 on every save. For example, three
                                // lines get 1, 2 and 3 whatever numbers the caller sent.
                                did += 1;
                                item.WelD_Hid = id;
                                item.WelD_Srno = did;
                                int wid = await ExecuteScalarQueryAsync<int>(sp_Name, getWelcomekitDetailsSqlParam("InsertItemDetails", item), commandType: CommandType.StoredProcedure);
                                // Throwing sends control to the catch block, which rolls back the
                                // header and any lines already inserted.
                                if (wid <= 0)
                                {
                                    throw new System.ArgumentException("Welcome Kit Save Failed");
                                }
                            }
                        }
                        response.message = "Record Saved Successfully";
                        response.Data = id;
                        // The commit happens only after every line has returned a positive id.
                        SetTransaction = Transaction.Commit;
                    }
                    else
                    {
                        throw new System.ArgumentException("Welcome Kit Save Failed");
                    }

                }
            }
            catch (Exception Ex)
            {
                // Status and message are set on response, which by now is the validation object,
                // and the exception text becomes the message returned to the caller.
                SetTransaction = Transaction.RollBack;
                response.Status = false;
                response.message = Ex.Message;
            }
            return response;
        }

        /// <summary>
        /// The parameters come from the model's properties through the extension method, plus the
        /// operation name and the constructor's user id.
        /// </summary>
        private DynamicParameters getWelcomekitSqlParam(string SP_STATUS, WelComeKitHeaderModel welcomekit)
        {
            var para = welcomekit.ToDapperParameters();
            para.Add("@SP_STATUS", SP_STATUS);
            para.Add("@UserId", UserId);
            return para;
        }

        private DynamicParameters getWelcomekitDetailsSqlParam(string SP_STATUS, WelcomeKitDetailsModel welcomekit)
        {
            var para = new DynamicParameters();
            para.Add("@SP_STATUS", SP_STATUS);
            para.Add("@WelD_itemid", welcomekit.WelD_itemid);
            para.Add("@WelD_Qty", welcomekit.WelD_Qty);
            para.Add("@WelD_Code", welcomekit.WelD_Code);
            para.Add("@WelD_Srno", welcomekit.WelD_Srno);
            // The line's parent id is sent under the header's parameter name, so Save must set
            // WelD_Hid before this call.
            para.Add("@Wel_Id", welcomekit.WelD_Hid);
            return para;
        }

        /// <summary>
        /// The checks run in order: a title, then at least one line, then a name lookup that runs
        /// only if both passed.
        /// </summary>
        private async Task<ApiResponse> ValidationWelcomeKit(WelcomeKitViewModel welcomekit)
        {
            ApiResponse validationwelcomekit = new ApiResponse(true);
            if (string.IsNullOrEmpty(welcomekit.Wel_TitleName))
            {
                validationwelcomekit.Status = false;
                validationwelcomekit.message = "Please Enter Welcome Kit Title";
            }
            else if (welcomekit.WelcomekitDetails == null || welcomekit.WelcomekitDetails.Count == 0)
            {
                validationwelcomekit.Status = false;
                validationwelcomekit.message = "Atleast One Product Require in List";
            }
            if (validationwelcomekit.Status != false)
            {
                validationwelcomekit = await Welcomekitexists(welcomekit);
                // An empty lookup result means no matching name was found, so Status becomes true.
                // The message is overwritten in either case, and Save replaces it on success.
                validationwelcomekit.Status = string.IsNullOrEmpty((string)validationwelcomekit.Data);
                validationwelcomekit.message = "Welcome Kit Name Already Exists";
            }
            return validationwelcomekit;
        }
        
        public async Task<ApiResponse> Delete(int Id)
        {
            return response;
        }


        /// <summary>
        /// A non-positive Id returns response with whatever Data it already held. Otherwise Data
        /// becomes an anonymous object holding the header row and the item rows, fetched by two
        /// separate calls.
        /// </summary>
        public async Task<ApiResponse> ById(int Id)
        {
            if (Id > 0)
            {
                response.Data = new
                {
                    viewheader = await FirstOrDefaultQueryAsync<dynamic>("[USP_WelcomeKit] @Wel_Id=@Wel_Id,@SP_STATUS='RetriveById'", new { Wel_Id = Id }),
                    viewitems = await SqlQueryToListAsync<dynamic>("[USP_WelcomeKit] @Wel_Id=@Wel_Id,@SP_STATUS='RetriveByIdDetails'", new { Wel_Id = Id }),
                };
            }
            return response;
        }

        /// <summary>
        /// The caller picks the SP_STATUS value directly, and the search text is sent as the title
        /// parameter. The rows are mapped to DropdownItem.
        /// </summary>
        public async Task<ApiResponse> searchItemByStatus(string status, string searchstr)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", status);
            param.Add("@Wel_TitleName", searchstr);
            response.Data = await SqlQueryToListAsync<DropdownItem>(sp_Name, param, commandType: CommandType.StoredProcedure);
            return response;
        }

        /// <summary>
        /// Writes the matched name, or null when no row comes back, into response.Data. With an
        /// empty title no query runs and Data keeps its previous value.
        /// </summary>
        public async Task<ApiResponse> Welcomekitexists(WelcomeKitViewModel kit)
        {
            if (!string.IsNullOrEmpty(kit.Wel_TitleName))
            {
                var param = new DynamicParameters();
                param.Add("@Wel_TitleName", kit.Wel_TitleName);
                param.Add("@Wel_Id", kit.Wel_Id);
                param.Add("@SP_STATUS", "Welcomekitexists");
                response.Data = await FirstOrDefaultQueryAsync<string>(sp_Name, param, commandType: CommandType.StoredProcedure);
            }
            return response;
        }
    }
}
