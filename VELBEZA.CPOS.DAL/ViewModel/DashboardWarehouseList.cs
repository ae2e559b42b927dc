/*
 * One dashboard warehouse row: a nullable serial number, then location, address, city, state and
 * zip code, all kept as strings.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class DashboardWarehouseList
    {
        public long? Sr_No { get; set; }
        public string WS_LOCATION { get; set; }
        public string WS_ADDRESS { get; set; }
        public string WS_CITY { get; set; }
        public string WS_STATE { get; set; }
        public string WS_ZIP_CODE { get; set; }
    }
}
