/*
 * Stock of one item batch at one store, with quantity, expiry and manufacture dates, a
 * last-updated stamp, and purchase, sales and MRP rates. Pms_Id is the only non-nullable field, so
 * it reads 0 until set.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosMedicineStockModel
    {
        public long Pms_Id { get; set; }
        public string Pms_Item_code { get; set; }
        public string Pms_Store_Code { get; set; }
        public int? Pms_Qty { get; set; }
        public string Pms_Batch_No { get; set; }
        public DateTime? Pms_Exp_Date { get; set; }
        public DateTime? Pms_Mfg_Date { get; set; }
        public DateTime? Pms_Last_Updated { get; set; }
        public decimal? Pms_Pur_Rate { get; set; }
        public decimal? Pms_Sales_Rate { get; set; }
        public decimal? Pms_Mrp { get; set; }
    }
}
