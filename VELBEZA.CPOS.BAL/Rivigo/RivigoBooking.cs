/*
 * Handles the booking side of a carrier integration: listing invoices and bookings, creating a
 * booking for a group of invoices, printing its documents and saving what the carrier returns.
 * Nearly every database call goes through one stored procedure, and the SP_STATUS value on the
 * parameter model picks the action. The class shares the inherited _objContext and objRivigoVm
 * with its base class, which performs the actual carrier calls through CreateBooking and
 * PrintDocument. SendInvoiceBooking reads invoice data, calls CreateBooking and, only on success,
 * passes the result to UpdateBookingRefrence to store the booking, its barcodes and its box sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL.ViewModel;
using VELBEZA.CPOS.DAL.DBHelper;
using Ethics.HelperModules.ExtensionMethods;
using System.Data;
using System.Data.Entity;

namespace VELBEZA.CPOS.BAL.Rivigo
{
    public class RivigoBooking : RivigoAPI, IRivigoBooking
    {
        #region SqlSpQuery
        /// <summary>
        /// Every call here sends all twelve parameters in this order, even when the chosen
        /// SP_STATUS uses only a few of them.
        /// </summary>
        string sqlRivigoSP = "EXEC SP_RIVIGO_BOOKING @SP_STATUS,@RB_INV_NO_LIST,@RB_BOOKING_ID,@RB_BOOKING_DATE,@RB_CNOTE_ID,@RB_CREATED_BY,@RBB_BAR_CODE,@RBD_SR_NO,@RBD_LENGTH,@RBD_BREADTH,@RBD_HEIGHT,@RBD_NO_OF_BOX";
        #endregion

        #region Public Method 
        public RivigoBooking(CPOSEntities objContext)
        : base(objContext)
        {
        }
        public async Task<object> GetInvoicelist(CposFilter storeFilter)
        {
            try
            {

                RivigoBookingSPModel objRivigoSPModel = new RivigoBookingSPModel("GET_INVOICE_LIST");

                return await _objContext.Database.SqlQuery<RivigoInvoiceList>(sqlRivigoSP, objRivigoSPModel.getSqlParameter).ToListAsync();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<object> GetBookingList(CposFilter storeFilter)
        {
            try
            {
                // For an export, the page size is raised to 10000 so one page holds the whole
                // result; otherwise the caller's page size is kept.
                storeFilter.PageSize = storeFilter.IsExport == true ? 10000 : storeFilter.PageSize;

                // Missing filters are sent as empty strings, and dates use the yyyy-MM-dd format,
                // so a FromDate of 5 March 2024 is sent as "2024-03-05".
                object[] para =
                    {
                        SqlExtensions.ToSqlParameter(storeFilter.StoreCode==null?string.Empty:CommonExtensions.ToLike(storeFilter.StoreCode),"StoreCode",SqlDbType.Text),
                        SqlExtensions.ToSqlParameter(storeFilter.FromDate.HasValue?storeFilter.FromDate.Value.ToString("yyyy-MM-dd"):string.Empty,"FromDate",SqlDbType.Text),
                        SqlExtensions.ToSqlParameter(storeFilter.ToDate.HasValue?storeFilter.ToDate.Value.ToString("yyyy-MM-dd"):string.Empty,"ToDate",SqlDbType.Text),
                        SqlExtensions.ToSqlParameter(storeFilter.OrderBy.ToString(),"OrderBy",SqlDbType.Text),
                        SqlExtensions.ToSqlParameter(storeFilter.PageNumber,"PageNumber",SqlDbType.Text),
                        SqlExtensions.ToSqlParameter(storeFilter.PageSize,"PageSize",SqlDbType.Text)
                    };
                var result = await _objContext.Database.SqlQuery<RivigoBookingModel>("exec USP_SearchRivigoBookingList @StoreCode,@FromDate,@ToDate,@OrderBy,@PageNumber,@PageSize", para).ToListAsync();
                
                if (storeFilter.IsExport==true)
                {
                    // The header names must stay in the same order as the column selectors passed
                    // on the next line.
                    string[] display = new string[] {"Booking Id", "Booking Date", "cNote", "Store Code", "Store Name","User"};
                    return HtmlGenerator.GetMyTable(display, result, t => t.RB_BOOKING_ID, t => t.RB_BOOKING_DATE, t => t.RB_CNOTE_ID, t => t.Sih_Store_Code,t => t.Store_Name, t => t.RB_USER_NAME);
                }
                else
                {

                    return result;
                }               
                
               
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<object> PrintRivigoDocument(decimal BookingId, RivigoPrintType docType)
        {
            objRivigoVm = new RivigoBookingSPModel("GET_BOOKING_DETAILS");
            objRivigoVm.RB_BOOKING_ID = BookingId;       
            // Only the first row of the booking details is used.
            var rivigo = await _objContext.Database.SqlQuery<RivigoRequestVM>(sqlRivigoSP, objRivigoVm.getSqlParameter).FirstOrDefaultAsync();
            if (rivigo == null)
                return new ApiResponse(false) { message = "Booking id not found" };
            // The document type and booking id are set on the loaded row so PrintDocument receives
            // the whole request in one object.
            rivigo.DocType = docType;
            rivigo.BookingId = BookingId;
            return PrintDocument(rivigo);
        }

        public async Task<object> SendInvoiceBooking(GenerateBookingVM booking)
        {
            // If PickUpDateTime is null, this comparison is false and the pickup-time error is
            // returned.
            if (booking.PickUpDateTime > DateTime.Now)
            {
                // All selected invoices must share exactly one Sih_Booking_ID; an empty list gives
                // a count of 0 and is rejected with the same message.
                if (booking.list.Select(t => t.Sih_Booking_ID).Distinct().Count() == 1)
                {
                    objRivigoVm = new RivigoBookingSPModel("GET_INVOICE_DETAILS");
                    // Invoice numbers are joined with commas, so invoices A1 and A2 become
                    // "A1,A2".
                    objRivigoVm.RB_INV_NO_LIST = string.Join(",", booking.list.Select(t => t.Sih_No).ToArray());
                    var rivigo = await _objContext.Database.SqlQuery<INVOICE_DETAILS>(sqlRivigoSP, objRivigoVm.getSqlParameter).ToListAsync();

                    // The same model object is reused, so RB_INV_NO_LIST still holds the invoice
                    // list and only the action changes.
                    objRivigoVm.SP_STATUS = "GetSalesInvoiceItemDetail";
                    var rivigoInvoiceItemTotal = await _objContext.Database.SqlQuery<SalesInvoiceItemDetailVM>(sqlRivigoSP, objRivigoVm.getSqlParameter).ToListAsync();

                    var responseRivigo = CreateBooking(rivigo, booking, rivigoInvoiceItemTotal);
                    if (responseRivigo.Status == true)
                    {
                        ResponseCreateBookingResponseDTO responseObj = (ResponseCreateBookingResponseDTO)responseRivigo.Data;
                        // On success, the carrier's response object in Data is replaced by the
                        // booking id that was saved.
                        responseRivigo.Data = await UpdateBookingRefrence(responseObj, objRivigoVm.RB_INV_NO_LIST, booking.PickUpDateTime.Value, booking.Volumes);
                    }
                    return responseRivigo;
                }
                return new ApiResponse(false) { message = "Diffrent invoice selection not allowed." };
            }
            return new ApiResponse(false) { message = "Pickdate time should be greater than current date time." };
        }
        #endregion

        #region Private Method
        async Task<long> UpdateBookingRefrence(ResponseCreateBookingResponseDTO response,string SelectedInvoice ,DateTime bookingDate,List<ClientVolumeDTOVM> BoxTypesList)
        {
            // One parameter object is shared by every insert below, so values set for an earlier
            // call are still sent with later calls unless they are overwritten.
            objRivigoVm = new RivigoBookingSPModel("iNSERT_BOOKING_REFRENCE");
            objRivigoVm.RB_BOOKING_ID = response.payload.bookingId;
            objRivigoVm.RB_BOOKING_DATE = bookingDate;
            // Only the first entry of individualBookingList is read, for both the cNote and the
            // barcodes.
            objRivigoVm.RB_CNOTE_ID = response.payload.individualBookingList[0].cnote;
            objRivigoVm.RB_CREATED_BY = 1;
            objRivigoVm.RB_INV_NO_LIST = SelectedInvoice;

            var retval = await _objContext.Database.ExecuteSqlCommandAsync(sqlRivigoSP, objRivigoVm.getSqlParameter);

            // One insert runs per barcode, and each insert also carries the booking id, date,
            // cNote and invoice list set above.
            foreach (var barcode in response.payload.individualBookingList[0].loadDetails.barcodesList)
            {
                objRivigoVm.SP_STATUS = "iNSERT_BAR_CODE";
                objRivigoVm.RBB_BAR_CODE = barcode;
                var retvalbar = await _objContext.Database.ExecuteSqlCommandAsync(sqlRivigoSP, objRivigoVm.getSqlParameter);
            }

            objRivigoVm.SP_STATUS = "iNSERT_BOOKING_BOX_DETAILS";
            // One row is stored for each box type, with its serial number, dimensions and box
            // count.
            foreach (var item in BoxTypesList)
            {
                objRivigoVm.RB_BOOKING_ID = response.payload.bookingId;  
                objRivigoVm.RBD_SR_NO = (long)item.B_SR_NO;
                objRivigoVm.RBD_LENGTH = item.length;
                objRivigoVm.RBD_BREADTH = item.breadth;
                objRivigoVm.RBD_HEIGHT = item.height;
                objRivigoVm.RBD_NO_OF_BOX = item.boxTypeCount;
                var retvalbar = await _objContext.Database.ExecuteSqlCommandAsync(sqlRivigoSP, objRivigoVm.getSqlParameter);
            }

            return response.payload.bookingId;
        }

        #endregion
    }
}
