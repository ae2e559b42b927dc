/*
 * Declares user and role rights operations. GetRights takes a nullable UserId, a Role, and an
 * isTree flag that defaults to true. SaveUserRights and SaveRoleRights both accept the same
 * UserRightsSave payload.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace VELBEZA.CPOS.BAL.UserRights
{
    public interface IUserRights
    {
        Task<object> GetRights(int? UserId, string Role, bool isTree = true);
        Task<object> DefaultPageData();
        Task<List<string>> getStateList();
        Task<object> SaveUserRights(UserRightsSave userRights);
        Task<object> SaveRoleRights(UserRightsSave userRights);
    }
}
