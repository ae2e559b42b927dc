/*
 * Project-level response type that is successful by default, or that takes the given status.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class ApiResponse : Ethics.HelperModules.CommonClass.ApiResponse
    {
        public ApiResponse()
        {
            Status = true;
        }

        public ApiResponse(bool v)
        {
            Status = v;
        }
    }
}
