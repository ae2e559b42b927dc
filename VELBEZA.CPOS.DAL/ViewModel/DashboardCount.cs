namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>
    /// Every count is a nullable long, so null means no value, not zero. Check HasValue before
    /// comparing a count with its target. There is a medicine target but no separate surgical
    /// target.
    /// </summary>
    public class DashboardCount
    {
        /// <summary>
        /// Total Distributer Count 
        /// </summary>
        public long? DIST_COUNT { get; set; }
        /// <summary>
        /// Total Store Count
        /// </summary>
        public long? STORE_COUNT { get; set; }
        /// <summary>
        /// Medical Medicine Total Count
        /// </summary>
        public long? MED_MED_COUNT { get; set; }
        /// <summary>
        ///  Medical Surgical Total Count
        /// </summary>
        public long? MED_SUR_COUNT { get; set; }
        /// <summary>
        /// Warehouse Total Count
        /// </summary>
        public long? WARE_HOUSE_COUNT { get; set; }
        /// <summary>
        /// Distributor Target Count
        /// </summary>
        public long? DIST_TARG { get; set; }

        /// <summary>
        /// Store Target Count
        /// </summary>
        public long? STORE_TARG { get; set; }
        /// <summary>
        /// Warehouse Target Count
        /// </summary>
        public long? WARE_HOUSE_TARG { get; set; }

        /// <summary>
        ///  Medical Medicine Target Count
        /// </summary>
        public long? MED_TARG { get; set; }

        /// <summary>
        ///  Medical Medicine Available Count
        /// </summary>
        public long? MED_MED_COUNT_AVA { get; set; }

        /// <summary>
        ///  Medical Surgical Available Count
        /// </summary>
        public long? MED_SUR_COUNT_AVA { get; set; }
    }
}
