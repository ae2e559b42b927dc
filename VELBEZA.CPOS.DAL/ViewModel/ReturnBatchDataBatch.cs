/*
 * A selectable named entry; the constructor starts each one unselected with an empty name rather
 * than null.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class ReturnBatchDataBatch
    {
        public ReturnBatchDataBatch()
        {       
            selected = false;
            name = string.Empty;
        }

        public string name { get; set; }


        public bool? selected { get; set; }
    }
}
