/*
 * Carries a purchase order approval: status and remark for one order with its item lines, each
 * giving item and warehouse codes, several quantity fields and a total allocated quantity.
 * PurchaseOrderItemResponse returns an untyped header and detail list, and ValidatePurchaseOrder
 * pairs a status flag with a message.
 */
using System;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class clsPurchaseOrderApporoval
    {
        public long? PO_Id { get; set; }
        public int? PO_status { get; set; }
        public string PO_Remark { get; set; }
        public List<clsPurchaseOrderItem> POdetails { get; set; }
    }    
    public class clsPurchaseOrderItem
    {
        public long? PO_ItemId { get; set; }
        public string PO_ItemCode { get; set; }
        public string PO_WHCode { get; set; }
        public decimal? suratWHQty { get; set; }
        public decimal? suratQty { get; set; }
        public decimal? bilaspurWHqty { get; set; }
        public decimal? bilaspurqty { get; set; }
		
        public decimal? pi_Qty { get; set; }
		public decimal? totalAllocatedQty { get; set; }

        public string behalfofMedicine { get; set; }
    }
    public class PurchaseOrderItemResponse{
        /// <summary>
        /// Typed as Object, so callers must cast or serialize it to read any fields.
        /// </summary>
        public Object Header { get; set; }
        public List<Object> Details { get; set; }
    }
 
    public class ValidatePurchaseOrder
    {
        public bool Status { get; set; }
        public string Message { get; set; }
    }

}
