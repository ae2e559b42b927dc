/*
 * Shapes a response with jsonrpc and id strings and a result holding a numeric id, status and
 * message.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class AutoStoreCreationResponse
    {
        public string jsonrpc { get; set; }
        public string id { get; set; }
        public Result result { get; set; }
    }

    public class Result
    {
        public long id { get; set; }
        public string status { get; set; }
        public string message { get; set; }
    }

}
