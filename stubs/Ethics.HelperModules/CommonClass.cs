// Stand-in for the maker's Ethics.HelperModules.CommonClass (not available): the API's response envelope.
namespace Ethics.HelperModules.CommonClass
{
    public class ApiResponse
    {
        public bool? Status { get; set; }
        public string message { get; set; }
        public object Data { get; set; }
        public string ControlId { get; set; }
    }
}
