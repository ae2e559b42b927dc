/*
 * Groups a nullable user id with role and vendor code strings.
 */
namespace VELBEZA.CPOS.DAL.Common
{
    public class UserSession
    {
        public int? UserId { get; set; }
        public string Role { get; set; }
        public string VendorCode { get; set; }
    }
}
