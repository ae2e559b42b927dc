/*
 * Models for booking invoices for pickup. RivigoBookingModel is a booking row.
 * RivigoBookingSPModel collects stored-procedure inputs and turns them into SqlParameters.
 * GenerateBookingVM bundles the chosen RivigoInvoiceList entries, a pickup date and time, and box
 * volumes. RivigoInvoiceList and INVOICE_DETAILS share invoice and store fields through
 * RivigoCommonModelProp. Apart from one constructor default, only getSqlParameter and
 * PickUpDateTime compute anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ethics.HelperModules.ExtensionMethods;
using System.Data.SqlClient;
using System.Data;

namespace VELBEZA.CPOS.DAL.ViewModel
{
   /// <summary>
   /// Booking row as read back. TotalRecord sits beside the per-row fields so one row can also
   /// carry an overall count, and it stays null when not filled.
   /// </summary>
   public class RivigoBookingModel
    {
        public decimal RB_BOOKING_ID { get; set; } 
        public DateTime RB_BOOKING_DATE { get; set; } 

        public string RB_CNOTE_ID { get; set; } 

        public DateTime RB_CREATED_DATE { get; set; } 
        public decimal RB_CREATED_BY { get; set; } 

        public string RB_USER_NAME { get; set; } 

        public string Sih_Store_Code { get; set; } 

        public string Store_Name { get; set; } 
        public int? TotalRecord { get; set; }


    }
    public class RivigoBookingSPModel
    {
        /// <summary>
        /// SP_STATUS defaults to an empty string, so new RivigoBookingSPModel() has a non-null
        /// status while the other string properties start null.
        /// </summary>
        public RivigoBookingSPModel(string _status = "")
        {
            SP_STATUS = _status;
        }
        public string SP_STATUS { get; set; }
        public string RB_INV_NO_LIST { get; set; }
        public Decimal RB_BOOKING_ID { get; set; }
        public DateTime? RB_BOOKING_DATE { get; set; }

        public string RB_CNOTE_ID { get; set; }

        public string RBB_BAR_CODE { get; set; }

        public Decimal RB_CREATED_BY { get; set; }

        public long RBD_SR_NO { get; set; }

        public decimal RBD_LENGTH { get; set; }

        public decimal RBD_BREADTH { get; set; }

        public decimal RBD_HEIGHT { get; set; }
        public long RBD_NO_OF_BOX { get; set; }

        /// <summary>
        /// Builds a new array on each read, with one parameter per property. Each parameter is
        /// named after its property and declared SqlDbType.Text, even for decimal, long and
        /// DateTime? values. The lines below fix the order, which puts RB_CREATED_BY ahead of
        /// RBB_BAR_CODE compared with declaration order. A property added to the class is not sent
        /// unless a line is added here too.
        /// </summary>
        public SqlParameter[] getSqlParameter
        {
            get
            {
                var p = new List<SqlParameter>();
                p.Add(SP_STATUS.ToSqlParameter("SP_STATUS", SqlDbType.Text));
                p.Add(RB_INV_NO_LIST.ToSqlParameter("RB_INV_NO_LIST", SqlDbType.Text));
                p.Add(RB_BOOKING_ID.ToSqlParameter("RB_BOOKING_ID", SqlDbType.Text));
                p.Add(RB_BOOKING_DATE.ToSqlParameter("RB_BOOKING_DATE", SqlDbType.Text));
                p.Add(RB_CNOTE_ID.ToSqlParameter("RB_CNOTE_ID", SqlDbType.Text));
                p.Add(RB_CREATED_BY.ToSqlParameter("RB_CREATED_BY", SqlDbType.Text));
                p.Add(RBB_BAR_CODE.ToSqlParameter("RBB_BAR_CODE", SqlDbType.Text));
                p.Add(RBD_SR_NO.ToSqlParameter("RBD_SR_NO", SqlDbType.Text));
                p.Add(RBD_LENGTH.ToSqlParameter("RBD_LENGTH", SqlDbType.Text));
                p.Add(RBD_BREADTH.ToSqlParameter("RBD_BREADTH", SqlDbType.Text));
                p.Add(RBD_HEIGHT.ToSqlParameter("RBD_HEIGHT", SqlDbType.Text));
                p.Add(RBD_NO_OF_BOX.ToSqlParameter("RBD_NO_OF_BOX", SqlDbType.Text));

                return p.ToArray();

            }
        }
    }

    public class GenerateBookingVM
    {
        public List<RivigoInvoiceList> list { get; set; }

        public DateTime? BookingDate { get; set; }

        public DateTime? BookingTime { get; set; }
        /// <summary>
        /// Null unless both BookingDate and BookingTime are set. The time is cut to hours and
        /// minutes by formatting it as HH:mm and parsing that back as a TimeSpan, which is then
        /// added to BookingDate as it stands. Example: a BookingTime of 14:37:52 becomes "14:37", a
        /// span of 14 h 37 min with seconds dropped, so a midnight BookingDate yields 14:37 that
        /// day.
        /// </summary>
        public DateTime? PickUpDateTime {
            get {
                if(BookingDate != null && BookingTime != null)
                {
                    TimeSpan startTime = TimeSpan.Parse(((DateTime)BookingTime).ToString("HH:mm"));
                    return ((DateTime)BookingDate) + startTime; 
                }
                else
                { return null; }
               
            }
        }
        public List<ClientVolumeDTOVM> Volumes { get; set; }
    }
    /// <summary>
    /// Adds the serial B_SR_NO to the inherited box dimensions and box count.
    /// </summary>
    public class ClientVolumeDTOVM : ClientVolumeDTO
    {
        public int B_SR_NO { get; set; }
    }
    public class ClientVolumeDTO
    {
        public decimal length { get; set; }
        public decimal breadth { get; set; }

        public decimal height { get; set; }

        public long boxTypeCount { get; set; } 
    }
    public class RivigoInvoiceList: RivigoCommonModelProp
    {
        public Int64 Sih_Key { get; set; } 

        public DateTime? Sih_Date { get; set; } 

        public decimal Sih_Booking_ID { get; set; } 
    }
    public class RivigoCommonModelProp
    {
        public decimal? Sih_No { get; set; }

        public string Sih_Store_Code { get; set; }
        public decimal? Sih_Total { get; set; }


        public string Sih_EWAY_NO { get; set; }

        public long? Sih_No_Of_Box { get; set; } 

        public decimal? Sih_Tot_Weight { get; set; }

        public string Store_Name { get; set; }

        public string Store_Contact_Person { get; set; }

     
        public string Mobile_No { get; set; }
    }
    /// <summary>
    /// Extends the shared fields with address, tax numbers, UserId and SecreatKey. BookingDate is
    /// not nullable and reads DateTime.MinValue when never set.
    /// </summary>
    public class INVOICE_DETAILS : RivigoCommonModelProp
    {
        public string Store_Area_Name { get; set; }

        public string Pincode { get; set; }
        public string Address { get; set; }

        public string Email_ID { get; set; }
        public string GST_NO { get; set; }
        public string PAN_NO { get; set; }

        public string UserId { get; set; }  

        public string SecreatKey { get; set; }

        public DateTime BookingDate { get; set; }  
    }
    public class SalesInvoiceItemDetailVM
    {
        public string Mm_HsnCode { get; set; }

        public decimal? Sid_SubTotal { get; set; }
    }
}
