using Ethics.HelperModules.DataContext;
using VELBEZA.CPOS.DAL.ViewModel;

namespace VELBEZA.CPOS.BAL.Configuration
{
    /// <summary>
    /// Base of the Dapper repositories: one connection per instance, on the program's default connection or the one given.
    /// </summary>
    public abstract class CPOSDapperCommon : SqlDapperHelper
    {
        /// <summary>
        /// Filled and returned by the methods, one per instance, so calls on the same repository
        /// share it.
        /// </summary>
        protected ApiResponse response = new ApiResponse();

        protected CPOSDapperCommon()
        {
        }

        protected CPOSDapperCommon(string connectionString) : base(connectionString)
        {
        }
    }
}
