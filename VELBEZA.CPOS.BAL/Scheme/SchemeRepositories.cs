/*
 * Manages discount schemes (lookup, dropdown data, validation and saving) and reads scheme points
 * and transactions for a store, all through stored procedures. Most calls go to one scheme
 * procedure, with an SP_STATUS value choosing the branch, while the point and transaction reads
 * name their own procedures. Save runs a chain of business-rule checks and a duplicate-title
 * lookup before it sends the mapped parameters for an insert or update. Results land in the Data
 * of a response field inherited from the base repository. Some methods replace that field with a
 * fresh response first, and others reuse it as they find it.
 */
using System;
using System.Linq;
using Ethics.SchemeModule.Entities;
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using Dapper;
using VELBEZA.CPOS.DAL.ViewModel;
using ApiResponse = Ethics.HelperModules.CommonClass.ApiResponse;
using System.Threading.Tasks;
using System.Data;

namespace VELBEZA.CPOS.BAL.Scheme
{
    public class SchemeRepositories : SyncRepository
    {
        /// <summary>
        /// This is the default procedure for the scheme calls; the methods that read points or
        /// transactions pass their own procedure names instead.
        /// </summary>
        private string spName = "USP_SchemeMaster";
        public SchemeRepositories(UnitOfWork _sync)
            : base(_sync)
        {
        }
        public async Task<ApiResponse> ById(Int32 Id)

        {
            // The command is built as text, so id 12 gives "[USP_SchemeMaster]
            // @SM_Id=12,@SP_STATUS='RetriveById'". An id of zero or less leaves the response
            // unchanged.
            if (Id > 0)
                response.Data = (await FirstOrDefaultQueryAsync<object>(string.Format("[{0}] @SM_Id={1},@SP_STATUS='{2}'", spName, Id, "RetriveById"), commandType: CommandType.Text));
            return response;
        }
        public async Task<ApiResponse> PageDropdownList(int id = 0)
        {
            response = new VELBEZA.CPOS.DAL.ViewModel.ApiResponse();
            // The result sets are read in the order the procedure returns them: status, scheme
            // type, discount type and value-upon lists, then the scheme's own rows. The scheme
            // rows are read only when id is above zero, so id 0 gives Data null. Reordering the
            // Read calls would put the lists under the wrong names.
            var reader = await QueryMultiple(string.Format("{0} @SP_STATUS='BIND_DROPDOWN_LIST', @SM_Id={1}", spName, id), commandType: CommandType.Text);
            response.Data = new
            {
                DDLPageStatus = reader.Read<object>().ToList(),
                DDLSchemeType = reader.Read<object>().ToList(),
                DDLPageDiscountType = reader.Read<object>().ToList(),
                DDLPageValueUpon = reader.Read<object>().ToList(),
                Data = id > 0 ? reader.Read<object>().ToList() : null
            };
            return response;
        }
        public async Task<ApiResponse> searchItemByStatus(string status, string searchstr)
        {
            var param = new DynamicParameters();
            // The caller's status goes in as SP_STATUS unchanged, so the caller picks the
            // procedure branch; searchstr is sent as the product code, and the rows are mapped to
            // DropdownItem.
            param.Add("@SP_STATUS", status, dbType: System.Data.DbType.String, direction: System.Data.ParameterDirection.Input);
            param.Add("@SM_Product_Code", searchstr, dbType: System.Data.DbType.String, direction: System.Data.ParameterDirection.Input);

            response.Data = await SqlQueryToListAsync<DropdownItem>(spName, param, commandType: CommandType.StoredProcedure);
            return response;
        }
        public async Task<ApiResponse> Save(SchemeMaster item)
        {
            try
            {
                // Validation includes a database lookup for a duplicate title, so it is awaited
                // before any insert or update is attempted.
                response = await ValidateScheme(item);
                if (response.Status == true)
                {
                    // "UPDATE" is sent when the scheme already has an id above zero, otherwise
                    // "INSERT". The returned scalar is taken as the saved scheme's id.
                    var id = await ExecuteScalarQueryAsync<int>(spName, getSchemeSqlParam((item.SM_Id > 0) ? "UPDATE" : "INSERT", item), isThrowException: true, commandType: CommandType.StoredProcedure);

                    // A non-positive id becomes an ArgumentException, so the catch below sets
                    // Status false with its text; other exception types pass out of this method.
                    if (id <= 0)
                        throw new ArgumentException("Scheme Save Failed");
                    response.message = "Scheme Saved Successfully";
                    response.Data = id;
                }
            }

            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }
            return response;
        }


        /// <summary>
        /// The rules sit in one else-if chain, so only the first failing rule's message is
        /// reported. DiscountType may be 0 but not negative, while scheme type, effect-on and
        /// scheme value must be above zero. DiscountOn is required only for scheme types 1 and 3.
        /// </summary>
        private async Task<ApiResponse> ValidateScheme(SchemeMaster item)
        {
            ApiResponse validateScheme = new ApiResponse();
            if (string.IsNullOrEmpty(item.SM_Title))
            {
                validateScheme.Status = false;
                validateScheme.message = "Please Enter Scheme Title";
            }
            else if (item.SM_DiscountType == null || item.SM_DiscountType.Value < 0)
            {
                validateScheme.Status = false;
                validateScheme.message = "Please Enter Discount Scheme Type";
            }
            else if (item.SM_Scheme_Type == null || item.SM_Scheme_Type.Value <= 0)
            {
                validateScheme.Status = false;
                validateScheme.message = "Please Enter Scheme Type";
            }
            else if ((item.SM_Scheme_Type.Value == 1 || item.SM_Scheme_Type.Value == 3) && (item.SM_DiscountOn == null || item.SM_DiscountOn.Value <= 0))
            {
                validateScheme.Status = false;
                validateScheme.message = "Please Enter Scheme On (Bill/Item)";
            }
            else if (item.SM_EffectOn == null || item.SM_EffectOn.Value <= 0)
            {
                validateScheme.Status = false;
                validateScheme.message = "Please Enter Scheme Effect On (Amount/Qty)";
            }
            else if (item.SM_ValueUpOn == null)
            {
                validateScheme.Status = false;
                validateScheme.message = "Please Enter Scheme Value Up on";
            }
            else if (item.SM_SchemeValue == null || item.SM_SchemeValue <= 0)
            {
                validateScheme.Status = false;
                validateScheme.message = "Please Enter Scheme Value";
            }
            else if (item.SM_FromDate == null)
            {
                validateScheme.Status = false;
                validateScheme.message = "Please Enter Scheme From Date";
            }
            else if (item.SM_ToDate == null)
            {
                validateScheme.Status = false;
                validateScheme.message = "Please Enter Scheme To Date";
            }
            else if (item.SM_ToDate < item.SM_FromDate)
            {
                // Equal from and to dates pass; only a to date earlier than the from date fails.
                validateScheme.Status = false;
                validateScheme.message = "To Date Not Greater Than From Date";
            }
          
            else if (item.SM_Scheme_Type.Value == 2 && (item.Products == null || item.Products.Count == 0))
            {
                // Scheme type 2 needs at least one product, so a null or empty Products list stops
                // here.
                validateScheme.Status = false;
                validateScheme.message = "Please Enter Product";
            }
            else if (item.SM_DiscountType.Value == 1 && item.Products != null && item.Products.Count > 0)
            {
                // Discount type 1 must carry no products; for example, one attached product fails
                // here even if every earlier rule passed.
                validateScheme.Status = false;
                validateScheme.message = "Please Remove Free Product";
            }
            else if (item.SM_DiscountType.Value == 1 && item.SM_EffectOn.Value != 1)
            {
                // Discount type 1 is accepted only with effect-on 1, and the next rule accepts
                // effect-on 3 only with discount type 5.
                validateScheme.Status = false;
                validateScheme.message = "Flat Discount Type Only Effect On Amount";
            }
            else if (item.SM_DiscountType.Value != 5 && item.SM_EffectOn.Value == 3)
            {
                validateScheme.Status = false;
                validateScheme.message = "Please Enter Proper Effect On";
            }
            else if (item.SM_DiscountType.Value == 5 && item.SM_Scheme_Type.Value == 2 && item.SM_DiscountOn.Value == 2)
            {
                validateScheme.Status = false;
                // This is reached for discount type 5 with scheme type 2 and DiscountOn 2.
                validateScheme.message = "On First Bill Free Product Only Effect On Bill";
            }
            else if ((item.SM_DiscountType.Value == 2 || (item.SM_DiscountType.Value == 3 || item.SM_DiscountType.Value == 4)) && (item.SM_DiscountOn.Value == 1))
            {
                validateScheme.Status = false;
                // Discount types 2, 3 and 4 are rejected when DiscountOn is 1.
                validateScheme.message = "Select Proper Discount On";
            }
            else if ((item.SM_DiscountType.Value == 2 || item.SM_DiscountType.Value == 3 || item.SM_DiscountType.Value == 4) && (item.Products == null || item.Products.Count == 0) && item.SM_Scheme_Type.Value == 2)
            {
                validateScheme.Status = false;
                // Discount types 2, 3 and 4 under scheme type 2 also need at least one product.
                validateScheme.message = "Please Enter Product";
            }
            // The duplicate check runs only once every rule has passed. It replaces validateScheme
            // with the response Schemeexists returns, and Status becomes true only when no title
            // string came back. The message is set to the duplicate text in both cases, and Save
            // overwrites it on success.
            if (validateScheme.Status.Value)
            {
                var cmd = await Schemeexists(item);
                validateScheme = cmd;
                validateScheme.Status = string.IsNullOrEmpty((string)validateScheme.Data);
                validateScheme.message = "Scheme Name Already Exists";

            }
            return validateScheme;
        }

        /// <summary>
        /// A null or empty title skips the query and returns the response field unchanged.
        /// Otherwise the current SM_Id is sent with the title, and the first string the procedure
        /// returns, or null, becomes Data.
        /// </summary>
        public async Task<ApiResponse> Schemeexists(SchemeMaster item)
        {
            if (!string.IsNullOrEmpty(item.SM_Title))
            {
                var param = new DynamicParameters();
                param.Add("@SP_STATUS", "Schemeexists", dbType: System.Data.DbType.String, direction: System.Data.ParameterDirection.Input);
                param.Add("@SM_Title", item.SM_Title, dbType: System.Data.DbType.String, direction: System.Data.ParameterDirection.Input);
                param.Add("@SM_Id", item.SM_Id);
                response.Data = await FirstOrDefaultQueryAsync<string>(spName, param, commandType: System.Data.CommandType.StoredProcedure);
            }
            return response;
        }
        private DynamicParameters getSchemeSqlParam(string SP_STATUS, SchemeMaster item)
        {
            var parameters = new DynamicParameters();
            parameters.Add("@Sp_Status", SP_STATUS);
            parameters.Add("@SM_Id", item.SM_Id);
            parameters.Add("@SM_Title", item.SM_Title);
            parameters.Add("@SM_DiscountType", item.SM_DiscountType);
            parameters.Add("@SM_Product_Code", item.SM_Product_Code);
            parameters.Add("@SM_Scheme_Type", item.SM_Scheme_Type);
            parameters.Add("@SM_DiscountOn", item.SM_DiscountOn);
            parameters.Add("@SM_EffectOn", item.SM_EffectOn);
            parameters.Add("@SM_ValueUpOn", item.SM_ValueUpOn);
            parameters.Add("@SM_SchemeValue", item.SM_SchemeValue);
            parameters.Add("@SM_FromDate", item.SM_FromDate);
            parameters.Add("@SM_ToDate", item.SM_ToDate);
            // Product ids are joined with commas, so products 4 and 9 give "4,9". With no
            // products, an empty string is sent rather than null.
            parameters.Add("@ProductIds", (item.Products != null && item.Products.Count > 0) ? (string.Join(",", item.Products.Select(t => t.SP_Product_Id).ToArray())) : "");
            // The user id is read from UOW.session on each save, so a session must be present when
            // this runs.
            parameters.Add("@UserId", UOW.session.UserId);
            return parameters;
        }
        public async Task<ApiResponse> SchemeProduct(string storeCode)
        {
            // The method starts from a fresh response, then reads two result sets in order: the
            // pending point rows, then their product details.
            response = new VELBEZA.CPOS.DAL.ViewModel.ApiResponse();
            var param = new DynamicParameters();
            param.Add("@StoreCode", storeCode);
            var reader = await QueryMultiple("USP_SchemePendingPoint", param, commandType: CommandType.StoredProcedure);
            response.Data = new
            {
                Data = reader.Read<object>().ToList(),
                ProductDetails = reader.Read<object>().ToList(),
            };
            return response;
        }
        public async Task<ApiResponse> SalesChallanScheme(string storeCode, long pospokey)
        {
            // Every row from the sales-challan branch of the pending point procedure is returned
            // for the given POS key and store.
            var param = new DynamicParameters();
            param.Add("@POSPOKey", pospokey);
            param.Add("@SP_Status", "SalesChallaneScheme");
            param.Add("@StoreCode", storeCode);
            response.Data = await SqlQueryToListAsync<dynamic>("USP_SchemePendingPointSC", param, commandType: CommandType.StoredProcedure);
            return response;
        }

        public async Task<ApiResponse> SchemeProductDispatch(string storeCode)
        {
            var param = new DynamicParameters();
            // The store code is sent in the product code parameter. A null result is replaced by
            // an empty string, so Data is always a string here.
            param.Add("@SP_STATUS", "BindPOSchemeDispatch", dbType: DbType.String, direction: System.Data.ParameterDirection.Input);
            param.Add("@SM_Product_Code", storeCode, dbType: System.Data.DbType.String, direction: System.Data.ParameterDirection.Input);
            response.Data = await FirstOrDefaultQueryAsync<string>(spName, param, commandType: System.Data.CommandType.StoredProcedure);
            if(response.Data == null)
            {
                response.Data = "";
            }
            return response;
        }
        public async Task<ApiResponse> SchemeTransection(SchemeTransection Para)
        {
            // The date range and store code go to the transaction procedure. Two result sets are
            // read in order: the transaction rows, then their product details.
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "SchemeTransection");
            param.Add("@FromDate", Para.FromDate);
            param.Add("@ToDate", Para.ToDate);
            param.Add("@StoreCode", Para.StoreCode);
            response = new VELBEZA.CPOS.DAL.ViewModel.ApiResponse();
            var reader = await QueryMultiple("USP_POS_SchemeTransection", param, commandType: CommandType.StoredProcedure);
            response.Data = new
            {
                Data = reader.Read<object>().ToList(),
                ApiProductDetails = reader.Read<object>().ToList(),
            };
            return response;
        }
        public async Task<ApiResponse> GetRewardPoints(string storeCode)
        {
            var param = new DynamicParameters();
            // The store code travels in the product code parameter, and only the first result set
            // of the reward-point branch is read.
            param.Add("@SP_STATUS", "CalcRewardPoint", dbType: System.Data.DbType.String, direction: System.Data.ParameterDirection.Input);
            param.Add("@SM_Product_Code", storeCode, dbType: System.Data.DbType.String, direction: System.Data.ParameterDirection.Input);
            response = new VELBEZA.CPOS.DAL.ViewModel.ApiResponse();
            var reader = await QueryMultiple(spName, param, commandType: CommandType.StoredProcedure);
            response.Data = reader.Read<object>().ToList();
            return response;
        }
    }
}
