/*
 * Declares the asynchronous contract for moving Odoo-related master data: list-based bulk writes
 * return an int, single-record saves and syncs return an ApiResponse, and one read returns
 * StoreTargate rows. Each call is awaited on its own, and the interface sets no order between
 * them.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using static VELBEZA.CPOS.DAL.ViewModel.OdooCommon;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Odoo
{
    public interface IOdooRepository
    {
        /// <summary>
        /// Returns a bare Task&lt;int&gt; rather than an ApiResponse, so callers get an integer
        /// whose meaning the implementation defines.
        /// </summary>
        Task<int> UpdateStoreTargate(List<StoreTargate> storeTarget);

        Task<int> InsertUpdateEmpMaster(List<EmpMaster> EmployeeMaster);
        Task<ApiResponse> storeInfoInsertUpdate(StoreMaster_POS obj);
        Task<List<StoreTargate>> GetStoreTargetList();
        Task<ApiResponse> SyncProductList(MedicineVM medicine);
        Task<ApiResponse> SaveEmployee(EmpMaster empMast);
        Task<ApiResponse> SaveMedicineSchDrg(PosMedicineScheduleModel obj);
        Task<ApiResponse> SaveUnitOfMeasure(PosUoMModel obj);
        Task<ApiResponse> SaveStoreType(PosStoreTypeMaster obj);
        Task<ApiResponse> GetStoreExecutionStores(DateTime LastSyncDate);
        Task<ApiResponse> SyncMaterialTypeMaster(MaterialTypeMaster materialTypeMaster);
        Task<ApiResponse> SyncOdoData(OdooData odooData);
    }
}
