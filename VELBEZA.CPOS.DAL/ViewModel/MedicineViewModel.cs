/*
 * Defines view models built on MedicineMaster, MedicineStockDetail and PosMedicineStock, each
 * adding display or paging values to its base type. MedicineVM adds arrays of ids for other
 * brands, salts, cities, states, suggestions, stores and store categories. ProductOtherBrand,
 * ProductSalt, ProductCityState and ProductSuggest each hold two or three nullable ids. The file
 * also holds a filter, MedicineFilter, and BlockedMedicineBatch, which pairs a drug code with a
 * batch number.
 */
using System;
using VELBEZA.CPOS.DAL.DBHelper;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class BlockedMedicineBatch
    {
        public long B_ID { get; set; }

        public string B_DRUG_CD { get; set; }

        public string B_BATCH_NO { get; set; }
    }

   public class MedicineViewModel : MedicineMaster
    {
        public string MedSalesUOM { get; set; }
        public string MedPurchaseUOM { get; set; }
        public string MedCategory { get; set; }
        public string MedCategoryCode { get; set; }
        public string MedGroup { get; set; }
        public string MedGroupCode { get; set; }
    }

    public class MedicineFilter
    {
       public string Status { get; set; }

        /// <summary>
        /// MedicineCodes is one string, not a list; this class defines no separator for several
        /// codes.
        /// </summary>
        public string MedicineCodes { get; set; }

        public string StoreCode { get; set; }

    }
    public class MedicineStockDetailVM : MedicineStockDetail
    {
        public string MM_GenericName { get; set; }
        /// <summary>
        /// TotalRecord sits on every row, so a paged result can carry its overall count with each
        /// item.
        /// </summary>
        public int? TotalRecord { get; set; }
    }
    public class MedicineMasterDetailVM : MedicineMaster
    {
        public Nullable<int> TotalRecord { get; set; }
    }
    public class MedicineVM : MedicineMaster
    {
        /// <summary>
        /// These id arrays start as null, so callers must check them before iterating. They hold
        /// int ids, while MaterialTypeErpId is a nullable long.
        /// </summary>
        public int[] OtherBrandIds { get; set; }
        public int[] SaltIds { get; set; }
        public int[] CityIds { get; set; }
        public int[] StateIds { get; set; }
        public int[] SuggestIds { get; set; }
        public string[] barcodes { get; set; }
        public long? MaterialTypeErpId { get; set; }
        public int[] StoreCodeId { get; set; }
        public int[] StoreCtagoryId { get; set; }
        /// <summary>
        /// regionMapping is one string beside the id arrays; nothing here ties its content to
        /// CityIds or StateIds.
        /// </summary>
        public string regionMapping { get; set; }
    }
    public class ProductOtherBrand
    {
        public Nullable<int> POB_MMId { get; set; }
        public Nullable<int> POB_OtherMMId { get; set; }
    }
    public class ProductSalt
    {
        public Nullable<int> PSM_SMId { get; set; }
        public Nullable<int> PSM_MMId { get; set; }
    }
    public class ProductCityState
    {
        public Nullable<int> PCM_MMId { get; set; }
        public Nullable<int> PCM_CityId { get; set; }
        public Nullable<int> PCM_StateId { get; set; }
    }
    public class ProductSuggest
    {
        public Nullable<int> PRSM_MMId { get; set; }
        public Nullable<int> PRSM_SMMId { get; set; }
    }
    /// <summary>
    /// Adds store contact values and a per-row TotalRecord to the PosMedicineStock members.
    /// </summary>
    public class PosMedicineStockVM : PosMedicineStock
    {
        public string State { get; set; }
        public string Mobile_No { get; set; }
        public string Store_Name { get; set; }
        public string Store_Contact_Person { get; set; }
        public int? TotalRecord { get; set; }
    }
}
