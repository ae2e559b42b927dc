/*
 * Filters email schedules by a status string, user id and page id.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
     public   class EmailScheduleFilter
    {

       public string Sp_Status { get; set; }
        public int UserId { get; set; }
        public int PageId { get; set; }
    }
}
