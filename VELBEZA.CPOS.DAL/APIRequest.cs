/*
 * Carries a request's inputData text together with the StoreCode it is sent for.
 */
namespace VELBEZA.CPOS.DAL
{
    public class APIRequest
    {
        public string inputData { get; set; }
        public string StoreCode { get; set; }
    }
}
