/*
 * Pairs an Id and StatusId with a Reason text; both ints default to 0.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class StatusList
    {
        public int Id { get; set; }
        public int StatusId { get; set; }
        public string Reason { get; set; }
    }
}
