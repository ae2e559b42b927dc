using System.Data;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    /// <summary>How the API runs a report page: its query and the way to run it (CPOS_ReportTableConfig, APIReprotConfiguration).</summary>
    public class CPOSReportQueryBuilder
    {
        public string ReportQuery { get; set; }
        public bool? HasFixParameter { get; set; }
        public bool? IsPagingEnable { get; set; }
        public int? SubReportId { get; set; }
        /// <summary>
        /// Stays Text unless set, because IsStoredProcedure does not change it.
        /// </summary>
        public CommandType CMDType { get; set; } = CommandType.Text;
        public bool? IsStoredProcedure { get; set; }
    }
}
