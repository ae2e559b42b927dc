/*
 * Declares user-management operations: paged user lists, user lookup and edit details, menu text,
 * and store and store-execution rights mappings.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.BAL.Users
{
    public interface IUserRepository
    {
        /// <summary>
        /// Maps one user to an int array of StoreId values and to state and district lists, both
        /// typed as List&lt;StateDistinct&gt;.
        /// </summary>
        Task<bool> UserStoreMapping(long userId, int[] StoreId, List<StateDistinct> states, List<StateDistinct> districts);
        /// <summary>
        /// Shares its parameters and its default pageSize of 10 with GetUserListResponse; the two
        /// differ only in returning object or ApiResponse.
        /// </summary>
        Task<object> GetUserList(string search, int pageNo, int pageSize = 10);
        Task<ApiResponse> GetUserListResponse(string search, int pageNo, int pageSize = 10);
        /// <summary>
        /// Takes an int, while the other user methods take a long userId.
        /// </summary>
        Task<object> GetUserbyUserID(int user);
        Task<UserList> UserEditDetails(long userId);
        Task<string> GetUserMenu(string roles, string UserName, long UserId);
        Task<bool> SaveUserStoreExecutionRightsmapping(long userid, List<int> UserRightsMapping);
        Task<string> GetUserStoreExecutionRightsmapping(long userid);
    }
}
