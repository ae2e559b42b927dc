/*
 * Salt master record. Salt_Id, Salt_ErpId and UserId are nullable, while name, strength, unit and
 * type are free strings.
 */
using System.ComponentModel.DataAnnotations;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class SaltMasterViewModel
    {
        public long? Salt_Id { get; set; }
       
        public string Salt_Name { get; set; }
       
        public string Salt_Strength { get; set; }
      
        public string Salt_Unit { get; set; }
     
        public string Salt_Type { get; set; }
       
        public long? Salt_ErpId { get; set; }
        public int? UserId { get; set; }
    }

}
