/*
 * Purchase order header row that extends Store_Detail with order values, approval and rejection
 * data, credit and outstanding figures, and Sum totals. Its only logic is a read-only property
 * that turns the short StatusMarkAs code into display text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PoHeaderVM : VELBEZA.CPOS.DAL.DBHelper.Store_Detail
    {


        public long? Id { get; set; }

        public decimal? Po_Key { get; set; }

        public decimal? Po_No { get; set; }

        public DateTime? Po_Date { get; set; }

        public string Po_Store_Code { get; set; }

        public decimal? Po_BasicVal { get; set; }
        public decimal? Po_TotVal { get; set; }
        public int? ApproveUserId { get; set; }
        public int? TotalRecord { get; set; }

        public int? ItemCount { get; set; }

        public decimal? Quantity { get; set; }

        public int? Item_Available { get; set; }

        public string Po_Sales_Order_No { get; set; }

        public DateTime? ApproveDate { get; set; }

        public string ApprovedBy { get; set; }

        public string Sih_No { get; set; }

        public string Remark { get; set; }
        public DateTime? DateOfApprovedOrReject { get; set; }
        public short StatusMarkAs { get; set; }
        public int? DispatchItemCount { get; set; }
        /// <summary>
        /// Casts the stored short to POStatus and maps each known status to a label. Approved,
        /// Rejected, Dispatch and Hold come back as styled HTML fragments while UnApprove is plain
        /// text, so wherever this is shown it must be rendered as markup, not encoded, or the tags
        /// appear literally.
        /// </summary>
        public string StatusMarkAsStr
        {
            get
            {
                switch ((VELBEZA.CPOS.DAL.Extension.POStatus)this.StatusMarkAs)
                {
                    case VELBEZA.CPOS.DAL.Extension.POStatus.UnApprove:
                        return "UnApprove";
                    case VELBEZA.CPOS.DAL.Extension.POStatus.Approved:
                        return "<b class='color-primary'>Approved</b>";
                    case VELBEZA.CPOS.DAL.Extension.POStatus.Rejected:
                        return "<b style='color:#f44336'>Rejected</b>";
                    case VELBEZA.CPOS.DAL.Extension.POStatus.Dispatch:
                        return "<b>Dispatch</b>";
                    case VELBEZA.CPOS.DAL.Extension.POStatus.Hold:
                        return "<b style='color:#ffab40'>Hold</b>";
                    // A short that matches none of the five cases, including one outside the
                    // enum's defined values, gives an empty string, because casting to an enum in
                    // C# never throws.
                    default:
                        return "";
                }
            }
        }

        public decimal? TotalAmount { get; set; }
        public decimal? CreditLimit { get; set; }
        public decimal? OutstandingAmount { get; set; }
        public string Reason { get; set; }

        public int? StatusReasonId { get; set; }
        public DateTime? Po_SyncDate { get; set; }
        public string StatusTable { get; set; }

        public decimal? SumItemCount { get; set; }

        public decimal? SumOutstandingAmount { get; set; }

        public decimal? SumTotalAmount { get; set; }

        public decimal? SumCreditLimit { get; set; }
    }
}
