/*
 * One dashboard store row with serial number, store number, address, district and state; Sr_No is
 * its only numeric field.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class DashboardStoreList
    {
        public long? Sr_No { get; set; }
        public string StoreNo { get; set; }
        public string Store_Address { get; set; }
        public string District { get; set; }
        public string Store_State { get; set; }

     
    }
}
