/*
 * Holds one option for a dropdown list as two strings.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class Dropdown
    {
        public string Label { get; set; }
        public string Value { get; set; }
    }
}
