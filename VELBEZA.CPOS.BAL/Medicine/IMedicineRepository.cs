/*
 * Contract for medicine master, stock, rate and blocked batch lookups plus stock inserts. Return
 * shapes vary: typed lists for medicine sets and POS stock, ApiResponse wrappers for
 * GetAllMedicineList and the CPOS_ prefixed calls, ints for the inserts, and dynamic for the
 * remaining lookups.
 */
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.ViewModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Medicine
{
    public interface IMedicineRepository
    {
        Task<List<MedicineViewModel>> GetUpdatedMedicines();
        Task<List<MedicineViewModel>> GetAllMedicines();
        Task<ApiResponse> GetAllMedicineList();
        Task<dynamic> GetUpdatedMedicineGroupMaster();
        Task<dynamic> GetDrugMaxMrp(string dc);
        Task<dynamic> GetUpdatedMedicineCategoryMaster();
        Task<dynamic> GetUpdatedMedicineStock();
        Task<dynamic> GetMedicineStockList(CposFilter storeFilter);
        /// <summary>
        /// Takes the same filter as GetMedicineStockList but returns an ApiResponse instead of a
        /// dynamic result.
        /// </summary>
        Task<ApiResponse> CPOS_GetMedicineStockList(CposFilter storeFilter);
        Task<dynamic> GetUomData();
        Task<dynamic> GetMedicineFilterData(CposFilter storeFilter);
        Task<int> InsertPosMedicineStock(List<PosMedicineStockModel> stockData);
        /// <summary>
        /// Takes a generic APIRequest, unlike InsertPosMedicineStock, which takes a typed stock
        /// list.
        /// </summary>
        Task<int> AddPosStock(APIRequest request);
        Task<List<PosMedicineStockVM>> GetPosMedicineStock(CposFilter filter);
        Task<ApiResponse> CPOS_GetMedicineStock(CposFilter storeFilter);
        Task<dynamic> GetDrugMaxMrpVELBEZA();
        Task<dynamic> GetMedicineRate();
        Task<dynamic> GetMedicineBlockedbatch();
    }
}
