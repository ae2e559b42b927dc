/*
 * Location master rows tied together by codes. CityMaster names its state through stateCode,
 * AreaMaster names its city through cityCode and also holds a zipCode, and ZipMaster holds a
 * zipCode on its own. Each class has a nullable ErpId and IsActive, and StateMaster and CityMaster
 * also carry in_use.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
public class StateMaster
    {     
       
        public string code { get; set; }
       
        public string name { get; set; }
       
        /// <summary>
        /// StateMaster links to a country by numeric id rather than by code.
        /// </summary>
        public long? countryId { get; set; }
       
        public long? ErpId { get; set; }
      
        public bool? IsActive { get; set; }

        public bool? in_use { get; set; }
        
    }
    public class CityMaster
    {        
        public string code { get; set; }

        public string name { get; set; }

        public string stateCode { get; set; }
        
        public long? ErpId { get; set; }
        
        public bool? IsActive { get; set; }

        public bool? in_use { get; set; }

    }
    public class AreaMaster
    {       

        public string code { get; set; }
       
        public string name { get; set; }
      
        public long? zipCode { get; set; }
      
        public string cityCode { get; set; }
   
        public long? ErpId { get; set; }
       
        public bool? IsActive { get; set; }
    }
    public class ZipMaster
    {

       
        public long? zipCode { get; set; }
        
        public long? ErpId { get; set; }
       
        public bool? IsActive { get; set; }
    }
}
