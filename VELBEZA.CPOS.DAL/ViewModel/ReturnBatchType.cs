/*
 * Four levels numbered 0 to 3; All, being 0, is the default.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public enum ReturnBatchType
    {
        All = 0,
        State = 1,
        City = 2,
        Store = 3
    }
}
