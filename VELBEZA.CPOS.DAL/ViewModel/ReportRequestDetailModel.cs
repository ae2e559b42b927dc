/*
 * Describes one report request: requester, report name, filter and export columns, status and a
 * CSV filter column.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
   public class ReportRequestDetailModel
    {
        public int Req_Id { get; set; }
        public int ReqBy { get; set; }
        public string ReportName { get; set; }
        public string FilterColumn { get; set; }
        public string Exportcolumn { get; set; }
        public string Status { get; set; }
        public string CSVFilterColumn { get; set; }
    }
}
