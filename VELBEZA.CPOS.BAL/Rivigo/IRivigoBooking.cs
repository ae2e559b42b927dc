/*
 * Declares Rivigo booking operations that return untyped objects. The RivigoPrintType enum selects
 * which document PrintRivigoDocument produces for a decimal BookingId.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System.ComponentModel;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Rivigo
{
    public interface IRivigoBooking
    {
        Task<object> GetInvoicelist(CposFilter storeFilter);
        Task<object> GetBookingList(CposFilter storeFilter);
        Task<object> PrintRivigoDocument(decimal BookingId, RivigoPrintType docType);
        Task<object> SendInvoiceBooking(GenerateBookingVM booking);
    }


    /// <summary>
    /// The members start at 1, so default(RivigoPrintType) is 0 and matches neither member; the
    /// Description attributes hold display labels.
    /// </summary>
    public enum RivigoPrintType
    {
        [Description("Print Waybill")]
        Barcode =1,
        [Description("Print CNote")]
        CNote = 2
    }
}
