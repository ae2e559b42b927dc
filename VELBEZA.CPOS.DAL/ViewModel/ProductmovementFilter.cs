/*
 * Filters a product movement query by status string, optional date range, state, store category,
 * store, Mm_Code and batch number.
 */
using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
public class ProductmovementFilter

{

    public string Sp_Status { get; set; }
    public DateTime? fromdate { get; set; }
    public DateTime? todate { get; set; }
    public string State_Id { get; set; }
    public string Store_Ctagory_Id{ get; set; }
    public string StoreNo { get; set; }
    public string Mm_Code { get; set; }
    public string BatchNo { get; set; }



}
}
