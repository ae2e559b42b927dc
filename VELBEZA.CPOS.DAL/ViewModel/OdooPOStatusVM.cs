/*
 * Holds a POId, key, store code, status text and a nullable PODate.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class OdooPOStatusVM
    {
        public int POId { get; set; }
        public string po_Key { get; set; }
        public string po_Store_Code { get; set; }

        public string Status { get; set; }

        public DateTime? PODate { get; set; }
    }
}
