using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// Holds an int id, store code, status and message for a store result.
    /// </summary>
    public class Result1
    {
        public int id { get; set; }
        public string store_code { get; set; }
        public string status { get; set; }
        public string message { get; set; }
    }

    public class RootResult
    {
        public string jsonrpc { get; set; }
        /// <summary>
        /// Typed as Object, unlike the string id in AutoStoreCreationResponse.
        /// </summary>
        public Object id { get; set; }
        public Result1 result { get; set; }
    }
}
