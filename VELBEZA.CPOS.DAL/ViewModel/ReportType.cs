/*
 * Two report layouts; no member is 0, the default value.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public enum ReportType
    {
        Tabular = 1,
        Pivot = 2
    }
}
