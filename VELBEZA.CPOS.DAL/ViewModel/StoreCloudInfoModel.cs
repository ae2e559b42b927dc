/*
 * Store cloud settings as strings: project id, backup switch, bucket name and an info value.
 */
using VELBEZA.CPOS.DAL.DBHelper;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class StoreCloudInfoModel
    {
        public string SC_Project_Id { get; set; }

        public string SC_Enable_Backup { get; set; }
        public string SC_BucketName { get; set; }

        public string SC_StoreCloudInfo { get; set; }
    }
}
