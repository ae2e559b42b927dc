/*
 * Stores and reads other-brand master records through one stored procedure,
 * USP_ProductOtherBrandMaster, whose @SP_STATUS argument selects insert, update, lookup by id or a
 * name check. Save runs ValidationOtherBrand first, which replaces the shared response. Only when
 * that result passes does Save send the full parameter set built by getOtherBrandMasterSqlParam.
 * ById and OtherBrandexists write their query result into the same response field that the base
 * class provides.
 */
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.BAL.Common;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using System.Data;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.OtherBrandMaster
{
    public class OtherBrandMasterRepository : CPOSDapperCommon, IRepository<OtherBrandMasterModel>
    {
        private string spName = "USP_ProductOtherBrandMaster";
        int UserId = 0;
        public OtherBrandMasterRepository(int _UserId)
        {
            UserId = _UserId;
        }

        public async Task<ApiResponse> Save(OtherBrandMasterModel otherbrand)
        {
            this.response = ValidationOtherBrand(otherbrand);
            if (this.response.Status == true)
            {
                // The id picks the mode: OBM_Id 0 sends 'Insert' and OBM_Id 12 sends 'Update'. A
                // returned scalar of 0 or less raises an ArgumentException rather than returning a
                // failed response.
                var data = await this.ExecuteScalarQueryAsync<int>(spName, getOtherBrandMasterSqlParam((otherbrand.OBM_Id > 0 ? "Update" : "Insert"), otherbrand), true, CommandType.StoredProcedure);
                if (data <= 0) throw new System.ArgumentException("Record Save Failed");
                this.response.message = "Record Save Successfully";
                this.response.Data = data;
            }
            return this.response;
        }

        public async Task<ApiResponse> ById(int Id)
        {
            // When Id is 0 or less, no query runs and the response is returned as it already
            // stands.
            if (Id > 0)
            {
                // Runs as a text command, with the integer id written into the EXEC string rather
                // than passed as a parameter.
                this.response.Data = await this.FirstOrDefaultQueryAsync<object>($"[USP_ProductOtherBrandMaster] @OBM_Id={Id},@SP_STATUS='RetriveById'", null, CommandType.Text);
            }
            return this.response;
        }

        public async Task<ApiResponse> Delete(int Id)
        {
            return this.response;
        }
        /// <summary>
        /// Each call sets a fresh response that starts as true. The checks run in order and stop at
        /// the first failure, so a model with an empty name and a zero price reports only the name
        /// message.
        /// </summary>
        private ApiResponse ValidationOtherBrand(OtherBrandMasterModel otherbrand)
        {
            this.response = new ApiResponse(true);
            if (string.IsNullOrEmpty(otherbrand.OBM_Name))
            {
                this.response.Status = false;
                this.response.message = "Please Enter Other Brand Name";
            }
            else if (otherbrand.OBM_SaleRatio <= 0)
            {
                this.response.Status = false;
                this.response.message = "Please Enter Sale Ratio Greater Than Zero";
            }
            else if (string.IsNullOrEmpty(otherbrand.OBM_MfgBy))
            {
                this.response.Status = false;
                this.response.message = "Please Enter Mfg By";
            }
            else if (otherbrand.OBM_Price <= 0)
            {
                this.response.Status = false;
                this.response.message = "Please Enter Price Greater Than Zero";
            }
            return this.response;
        }

        private DynamicParameters getOtherBrandMasterSqlParam(string SP_STATUS, OtherBrandMasterModel otherbrand)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@OBM_Id", otherbrand.OBM_Id);
            param.Add("@OBM_Name", otherbrand.OBM_Name);
            param.Add("@OBM_SaleRatio", otherbrand.OBM_SaleRatio);
            param.Add("@OBM_MfgBy", otherbrand.OBM_MfgBy);
            param.Add("@OBM_Price", otherbrand.OBM_Price);
            param.Add("@OBM_Active", otherbrand.OBM_Active);
            param.Add("@OBM_ErpId", otherbrand.OBM_ErpId);
            return param;
        }

        public async Task<ApiResponse> OtherBrandexists(string text)
        {
            // Only the empty string skips the query; a null text is still sent as @OBM_Name.
            if (text != "")
            {
                DynamicParameters param = new DynamicParameters();
                param.Add("@OBM_Name", text);
                param.Add("@SP_STATUS", "OtherBrandexists");
                this.response.Data = await this.FirstOrDefaultQueryAsync<string>(this.spName, param, CommandType.StoredProcedure);
            }
            return this.response;
        }
    }
}
