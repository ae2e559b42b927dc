/*
 * One unit of measure with its id, name, code and ERP id, all nullable.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosUoMModel
    {


        public int? Uom_ID { get; set; }

        public string Uom_Name { get; set; }

        public string Uom_Code { get; set; }

        public long? Uom_ErpId { get; set; }
    }
}
