/*
 * Pairs a parameter's name with its data type, both held as strings.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class GetpreocdureParameter
    {
        public string name { get; set; }
        public string datatype { get; set; }
    }
}
