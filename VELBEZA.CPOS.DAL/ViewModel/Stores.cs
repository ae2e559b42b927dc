using System;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// Store_Id is the only non-nullable member besides the strings. It reads 0 until it is
    /// assigned.
    /// </summary>
    public class Stores
    {
        /// <summary>
        /// gets or sets the ID of the storee 
        /// </summary>
        public long Store_Id { get; set; }
        /// <summary>
        /// gets or sets the soree Number or Store Code
        /// </summary>
        public string StoreNo { get; set; }

        /// <summary>
        /// gets or sets the Name of store
        /// </summary>
        public string Store_Name { get; set; }

        /// <summary>
        /// gets or sets the store Person Name 
        /// </summary>
        public string Store_Contact_Person { get; set; }

        /// <summary>
        /// gets or sets the Store Area Name like 
        /// </summary>
        public string Store_Area_Name { get; set; }

        /// <summary>
        /// gets or sets the Adress of store 
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// gets or sets District of store 
        /// </summary>
        public string District { get; set; }

        /// <summary>
        ///  gets or sets State of the store
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// gets or sets  the Pincode of the store location 
        /// </summary>
        public string Pincode { get; set; }

        /// <summary>
        /// /// gets or sets Email address of Store
        /// </summary>
        public string Email_ID { get; set; }

        /// <summary>
        /// / gets or sets the mobie number of store
        /// </summary>
        public string Mobile_No { get; set; }
        /// <summary>
        /// gets or sets the file number which is by decator for store 
        /// </summary>
        public string FileNo { get; set; }

        /// <summary>
        ///  gets or sets the opening date of store
        /// </summary>
        public DateTime? DateofOpening { get; set; }

        public string Category { get; set; }

        public string Organisation { get; set; }

        /// <summary>
        /// gets or sets the time of store openig
        /// </summary>
        public DateTime? Store_Time { get; set; }
        /// <summary>
        ///  gets or sets the Latitude of store location
        /// </summary>
        public decimal? Store_Latitude { get; set; }

        /// <summary>
        /// gets or sets the longitude of the store localatlon 
        /// </summary>
        public decimal? Store_Longitude { get; set; }

        /// <summary>
        /// The audit fields are all nullable, so a store can lack creator or update details.
        /// </summary>
        public int? CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? UpdatedBy { get; set; }
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Tax, identity, bank and licence numbers are held as text, so leading zeros and letters
        /// are kept.
        /// </summary>
        public string GST_NO { get; set; }
        public string Aadhar_No { get; set; }
        public string Bank_AccountNo { get; set; }
        public string Bank_Name { get; set; }
        public string Bank_IFSCCode { get; set; }
        public string Store_Drug_LIC1 { get; set; }
        /// <summary>
        /// A second drug licence slot. Either slot may be null.
        /// </summary>
        public string Store_Drug_LIC2 { get; set; }
    }
}
