/*
 * Maps a report column's field name to its display name for a ReportId.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class TableReportInfo
    {
        public int? ReportId { get; set; }
        public string ColDisplayName { get; set; }
        public string ColFieldName { get; set; }
    }
}
