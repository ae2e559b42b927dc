/*
 * Reads and saves medicine (product) master data, mostly through the USP_MedicineMaster stored
 * procedure, whose @SP_STATUS value selects the operation. Lookup methods fill the inherited
 * response.Data with dropdown lists, search results, or a product together with its other brands,
 * salts, suggestions and city/state mappings. Save turns the view model's id arrays into
 * comma-separated strings via getMedicineSqlParam and treats a non-positive returned id as
 * failure. Results and errors are reported through the response object inherited from
 * CPOSDapperCommon.
 */
using VELBEZA.CPOS.BAL.Common;
using VELBEZA.CPOS.BAL.Configuration;
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.Extension;
using VELBEZA.CPOS.DAL.ViewModel;
using Dapper;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Medicine
{
    public class ProductRepository : CPOSDapperCommon, IRepository<MedicineVM>
    {
        /// <summary>
        /// Procedure called by every query method here except GetMedicines, which runs inline SQL.
        /// </summary>
        string spName = "USP_MedicineMaster";
        int UserId = 0;
        public ProductRepository(int _UserId)
        {
            UserId = _UserId;
        }


        public async Task<ApiResponse> GetMedicines()
        {
            try
            {
                // Lists active medicines only. Each one is labelled as its code and name joined by
                // " | ", so code A1 and name B give "A1 | B".
                response.Data = await SqlQueryToListAsync<SchemeBillMedicine>(@"SELECT Mm_Code AS MedicineCode, Mm_Code +' | '+Mm_Name AS  MedicineCodeWithName FROM MedicineMaster WHERE Mm_IsActive = 1", null, null, CommandType.Text);
                response.Status = true;
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<ApiResponse> DefaultData()
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", "DefaultData");
            // The procedure returns four result sets, read strictly in order: cities, states,
            // store codes, then store categories. Reading them in another order would bind the
            // wrong set to each list.
            var reader = await QueryMultiple(spName, param, CommandType.StoredProcedure);
            var citys = reader.Read<DropdownCity>(true).ToList();
            var states = reader.Read<DropdownItem>(true).ToList();
            var storecode = reader.Read<DropdownItem>(true).ToList();
            var storectagory = reader.Read<DropdownItem>(true).ToList();
            response.Data = new
            {
                states,
                citys,
                storecode,
                storectagory
            };
            return response;
        }

        /// <summary>
        /// The caller supplies the procedure branch in status, so this method serves any search
        /// mode the procedure offers. The rows come back untyped.
        /// </summary>
        public async Task<ApiResponse> searchProductByName(string status, string searchstr)
        {
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", status);
            param.Add("@MM_SEARCH", searchstr);
            response.Data = await SqlQueryToListAsync<object>(spName, param, null, CommandType.StoredProcedure);
            return response;

        }


        public async Task<ApiResponse> Save(MedicineVM medicine)
        {
            try
            {
                // New and existing products both go through the "Update" branch, and the procedure
                // returns the product id.
                int id = await ExecuteScalarQueryAsync<int>(spName, getMedicineSqlParam("Update", medicine), true, CommandType.StoredProcedure);
                // A zero or negative id counts as failure. It is raised as an ArgumentException so
                // the catch below reports it through response.
                if (id <= 0)
                    throw new ArgumentException("Scheme Save Failed");
                response.message = "Product Save Successfully";
                response.Data = id;
            }
            catch (ArgumentException ex)
            {
                response.Status = false;
                response.message = ex.Message;
            }

            return response;
        }

        public async Task<ApiResponse> ById(int Id)
        {
            // For an Id of zero or less nothing is queried and the response is returned as it is.
            if (Id > 0)
            {
                var param = new DynamicParameters();
                param.Add("@Id", Id);


                // Five queries run one after another with the same @Id parameter, each calling the
                // procedure with a different branch. The product itself comes back as the first
                // row, or null when no row is returned.
                response.Data = new
                {
                    medicine = await FirstOrDefaultQueryAsync<object>("[USP_MedicineMaster] @MM_Id=@Id,@SP_STATUS='RetriveById'", param, CommandType.Text),
                    otherbands = await SqlQueryToListAsync<object>("[USP_MedicineMaster] @MM_Id=@Id,@SP_STATUS='ProductOtherBrands'", param, null, CommandType.Text),
                    salts = await SqlQueryToListAsync<object>("[USP_MedicineMaster] @MM_Id=@Id,@SP_STATUS='ProductSalts'", param, null, CommandType.Text),
                    suggesttions = await SqlQueryToListAsync<object>("[USP_MedicineMaster] @MM_Id=@Id,@SP_STATUS='ProductSuggestions'", param, null, CommandType.Text),
                    citystates = await SqlQueryToListAsync<object>("[USP_MedicineMaster] @MM_Id=@Id,@SP_STATUS='ProductCityStates'", param, null, CommandType.Text),
                };
            }
            return response;
        }

        private DynamicParameters getMedicineSqlParam(string SP_STATUS, MedicineVM medicine)
        {
           
            var param = new DynamicParameters();
            param.Add("@SP_STATUS", SP_STATUS);
            param.Add("@MM_Id", medicine.Id);

            // Each id array becomes a comma list; SaltIds {3, 7} gives "3,7". A null or empty
            // array is sent as an empty string rather than null.
            param.Add("@POB_OtherMMId", medicine.OtherBrandIds != null && medicine.OtherBrandIds.Length > 0 ? string.Join(",", medicine.OtherBrandIds) : "");
            param.Add("@PSM_SMId", medicine.SaltIds != null && medicine.SaltIds.Length > 0 ? string.Join(",", medicine.SaltIds) : "");
            param.Add("@MM_CityId", medicine.CityIds != null && medicine.CityIds.Length > 0 ? string.Join(",", medicine.CityIds) : "");
            param.Add("@MM_StateId", medicine.StateIds != null && medicine.StateIds.Length > 0 ? string.Join(",", medicine.StateIds) : "");
            param.Add("@PRSM_SMMId", medicine.SuggestIds != null && medicine.SuggestIds.Length > 0 ? string.Join(",", medicine.SuggestIds) : "");
            param.Add("@MM_StoreCodeId", medicine.StoreCodeId != null && medicine.StoreCodeId.Length > 0
                ? string.Join(",", medicine.StoreCodeId) : "");
            param.Add("@MM_StoreCtagoryId", medicine.StoreCtagoryId != null && medicine.StoreCtagoryId.Length > 0
                ? string.Join(",", medicine.StoreCtagoryId) : "");
            // The region mapping value is passed through unchanged, without joining.
            param.Add("@MM_regionMapping", medicine.regionMapping);

            return param;
        }

        public async Task<ApiResponse> Delete(int Id)
        {
            return response;
        }

        private ApiResponse ValidationMedicine(MedicineVM medicine)
        {
            var _response = new ApiResponse(true);

            return response;
        }
    }


}
