/*
 * Abstract base for the sync repositories, adding shared response state to the Dapper SQL helper
 * it extends. Each constructor fills a different part of it. The two unit-of-work constructors
 * store their unit and create a new ApiResponse. The string constructor records the procedure
 * names and anonymous flag and presets a success response. Derived classes read SyncUOW or UOW,
 * and only the one matching the constructor used is set.
 */
using Ethics.HelperModules.CommonClass;
using SELSALIN.CPOS.BAL.Core.UnitFactory;
using Ethics.HelperModules.DataContext;

namespace SELSALIN.CPOS.BAL.Core
{
    public abstract class SyncRepository : SqlDapperHelper
    {
        internal SyncUnitOfWork SyncUOW
        {
            get; set;
        }

        internal UnitOfWork UOW
        {
            get; set;
        }

        private bool IsAnonymus
        {
            get; set;
        }
        public SyncRepository(SyncUnitOfWork _sync)
        {
            SyncUOW = _sync;
            response = new ApiResponse();
        }
        public SyncRepository(UnitOfWork _sync)
        {
            UOW = _sync;
            response = new ApiResponse();
        }
        protected ApiResponse response;
        protected string procedureName = string.Empty;
        protected string searchSp = string.Empty;

        public SyncRepository(string _spName, string _searchSp = "", bool _isAnonymus = false)
        {
            procedureName = _spName;
            searchSp = _searchSp;
            IsAnonymus = _isAnonymus;
            // Only this constructor sets Status and message explicitly; the other two leave them
            // at the response's defaults.
            response = new ApiResponse
            {
                Status = true,
                message = string.Empty
            };
        }
    }
}
