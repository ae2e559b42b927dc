/*
 * One day's values split across Other, Eastern, Western, Southern and Northern columns; each may
 * be null.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class WeeklyPerformer
    {
        public string DayName { get; set; }
        public decimal? Other { get; set; }
        public decimal? Eastern { get; set; }
        public decimal? Western { get; set; }
        public decimal? Southern { get; set; }
        public decimal? Northern { get; set; }
    }
}
