/*
 * Shapes a message with jsonrpc and method strings and params holding a status flag, an untyped
 * message and store data whose dates are kept as strings.
 */
using System;


namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class Data
    {
        public long? odoo_id { get; set; }
        public string store_code { get; set; }
        public string installtion_date { get; set; }
        public string live_date { get; set; }
        public string first_bill_date { get; set; }
    }

    public class Params
    {
        public bool status { get; set; }
        public Object message { get; set; }
        public Data data { get; set; }
    }

    public class Root
    {
        public string jsonrpc { get; set; }
        public string method { get; set; }
        /// <summary>
        /// The @ prefix is needed because params is a C# keyword.
        /// </summary>
        public Params @params { get; set; }
    }

}
