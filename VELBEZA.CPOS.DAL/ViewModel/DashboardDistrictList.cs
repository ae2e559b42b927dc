namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// One district row of the dashboard. Store_Count is nullable, so a district can have no count.
    /// </summary>
    public class DashboardDistrictList
    {
        /// <summary>
        /// Srno
        /// </summary>
        public long? Sr_No { get; set; }
        public string Store_State { get; set; }
        /// <summary>
        /// District
        /// </summary>
        public string Store_District { get; set; }
        /// <summary>
        /// StoreCount
        /// </summary>
        public long? Store_Count { get; set; }
       

    }
}
