/*
 * Declares an empty internal class, visible only within this assembly.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    class StockOutHeaderModel
    {
    }
}
