/*
 * Reads and writes user-related data through one Entity Framework context, which the constructor
 * supplies and every method shares. It replaces a user's store, state and district mappings, saves
 * and reads execution-rights mappings through a stored procedure, looks up single users and paged
 * user lists, builds a role-based menu tree serialized to JSON, and writes audit rows to a
 * ChangeLog table. Most reads run raw SQL or stored procedures through Database.SqlQuery, while
 * the mapping replacement uses tracked entities and a single SaveChangesAsync. Several methods log
 * SqlException and rethrow it, while the execution-rights methods log any exception and return
 * false or an empty string instead. Dispose disposes the shared context, so the repository must
 * not be used after it.
 */
using VELBEZA.CPOS.BAL.Users;

namespace VELBEZA.CPOS.BAL.Users
{
    using Configuration;
    using DAL.ViewModel;
    using DAL.DBHelper;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading.Tasks;
    using Ethics.HelperModules.Logging;
    using Ethics.HelperModules.ChangeTracking;
    using Newtonsoft.Json;
    using System.Data.Entity;
    using System.Net.Http;
    using Ethics.HelperModules;
    using Ethics.HelperModules.ExtensionMethods;

    /// <summary>
    /// To Handle USerProfileDBs Services
    /// </summary>
    public class UserRepository : IUserRepository, IDisposable
    {
        /// <summary>
        /// Shared by every method and disposed in Dispose, so the context's lifetime ends with this
        /// repository's.
        /// </summary>
        private readonly CPOSEntities _objContext;
        /// <summary>
        /// Initializes a new instance of the <see cref="UserRepository"/> class.
        /// </summary>
        /// <param name="objContext">The object context.</param>
        public UserRepository(CPOSEntities objContext)
        {
            _objContext = objContext;
        }

        #region User Store Mapping
        /// <summary>
        /// Replaces the store, state and district mappings of a user; returns True on success
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <param name="StoreIds">StoreIds</param>
        /// <returns>bool</returns>
        public async Task<bool> UserStoreMapping(long userId, int[] StoreIds, List<StateDistinct> states, List<StateDistinct> districts)
        {
            try
            {
                // Loads every existing mapping for the user so it can be removed: the method
                // replaces the user's mappings and does not merge into them.
                var itemsmap = await _objContext.UserStoreMappings.Where(t => t.UserId == userId).ToListAsync();
                foreach (var items in itemsmap)
                {
                    // Removals are only marked here; they reach the database together with the
                    // inserts below in the single SaveChangesAsync call.
                    _objContext.UserStoreMappings.Remove(items);
                }
                // A null array just skips store rows, so calling with all three lists null clears
                // every mapping for the user.
                if (StoreIds != null)
                {
                    foreach (var item in StoreIds)
                    {
                        // Convert.ToInt32 throws OverflowException for a userId outside the int
                        // range; that is not a SqlException, so it escapes without being logged.
                        _objContext.UserStoreMappings.Add(new UserStoreMapping() { StoreId = item, UserId = Convert.ToInt32(userId) });
                    }
                }
                if (states != null)
                {
                    foreach (var item in states)
                    {
                        // State and district rows are stored with StoreId -1 and are told apart by
                        // which name column is filled.
                        _objContext.UserStoreMappings.Add(new UserStoreMapping() { StoreId = -1, UserId = Convert.ToInt32(userId), StateName = item.State });
                    }
                }
                if (districts != null)
                {
                    foreach (var item in districts)
                    {
                        _objContext.UserStoreMappings.Add(new UserStoreMapping() { StoreId = -1, UserId = Convert.ToInt32(userId), DistrictName = item.District });
                    }
                }
                // One save commits both the deletions and the new rows.
                await _objContext.SaveChangesAsync();
                return true;
            }
            catch (SqlException ex)
            {
                Logger.Log(ex, LogType.Error);
                // Only SqlException is logged before it is rethrown; other exceptions propagate
                // unlogged.
                throw ex;
            }
        }
        #endregion User Store Mapping

        #region SaveUserStoreExecutionRightsmapping
        /// <summary>
        /// To Save User Store Execution rights Mapping
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="UserRightsMapping"></param>
        /// <returns></returns>
        public async Task<bool> SaveUserStoreExecutionRightsmapping(long userid, List<int> UserRightsMapping)
        {
            bool isMappingSaved = false;
            try
            {
                // Selected rights are sent as one comma-joined string, for example [3,7,9] becomes
                // "3,7,9" and an empty list becomes "". A null list throws inside Select, and the
                // catch below turns that into false.
                var insertedId = await _objContext.Database.SqlQuery<int>("USP_User_Store_Execution_Mapping_Operations @Sp_Status , @UserId , @SelectedRoles",
                    new SqlParameter("@Sp_Status", "SaveMapping"),
                     new SqlParameter("@UserId", userid),
                     new SqlParameter("@SelectedRoles", string.Join(",", UserRightsMapping.Select(x => x)))).FirstOrDefaultAsync();
                // FirstOrDefaultAsync yields 0 when the procedure returns no row, so that case
                // counts as not saved.
                if (insertedId > 0) isMappingSaved = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported only as false, never rethrown.
                Logger.Log(ex, LogType.Error);
                isMappingSaved = false;
                return isMappingSaved;
            }
            return isMappingSaved;
        }
        #endregion SaveUserStoreExecutionRightsmapping

        #region GetUserStoreExecutionRightsmapping
        /// <summary>
        /// To Get the  User Store Execution rights Mapping
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>

        public async Task<string> GetUserStoreExecutionRightsmapping(long userid)
        {
            string retval = string.Empty;
            try
            {
                // The same procedure with status "MyMapping" returns the user's mapping as one
                // string; the empty @SelectedRoles is unused input here.
                retval = await _objContext.Database.SqlQuery<string>("USP_User_Store_Execution_Mapping_Operations @Sp_Status , @UserId , @SelectedRoles",
                      new SqlParameter("@Sp_Status", "MyMapping"),
                       new SqlParameter("@UserId", userid),
                       new SqlParameter("@SelectedRoles", "")).FirstOrDefaultAsync();
                if (!string.IsNullOrEmpty(retval))
                {
                    // Drops the final character whatever it is, so a result like "3,7,9," becomes
                    // "3,7,9". A null result skips this and is returned as null, not as empty.
                    retval = retval.Remove(retval.Length - 1, 1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex, LogType.Error);
                retval = string.Empty;
                return retval;
            }
            return retval;
        }
        #endregion GetUserStoreExecutionRightsmapping

        #region Get User by UserId
        /// <summary>
        /// Get User by UserId
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <returns>userlist</returns>
        public async Task<UserList> UserEditDetails(long userId)
        {
            try
            {
                // Only Id and UserId are selected, so the other UserList properties stay at their
                // defaults. The result is null when no user matches.
                return await _objContext.Database.SqlQuery<UserList>
                    (@"select Id , UserId from AspNetUsers AU WHERE  UserId = @UserId",
                    new SqlParameter("@UserId", userId)).FirstOrDefaultAsync();
            }
            catch (SqlException ex)
            {
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }
        #endregion

        #region Get User List (API)

        /// <summary>
        /// Get User List (API)
        /// </summary>
        /// <param name="search"></param>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <returns>User list object</returns>
        public async Task<object> GetUserList(string search, int pageNo, int pageSize = 10)
        {
            try
            {
                // A null or empty search is sent as an empty string, and any other value goes
                // through ToStartsWith first. The procedure does the paging, and the list comes
                // back typed as object.
                return await _objContext.Database.SqlQuery<UserList>
                    (@"GetUsersList @SearchText,@PageNumber,@PageSize",
                    new SqlParameter("@SearchText", string.IsNullOrEmpty(search) ? string.Empty : search.ToStartsWith()),
                    new SqlParameter("@PageNumber", pageNo),
                    new SqlParameter("@PageSize", pageSize)).ToListAsync();
            }
            catch (SqlException ex)
            {
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }
        #endregion Get User List (API)

        /// <summary>
        /// Get User List (API)
        /// </summary>
        /// <param name="search"></param>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <returns>User list object</returns>
        public async Task<ApiResponse> GetUserListResponse(string search, int pageNo, int pageSize = 10)
        {
            try
            {
                // Runs the same query as GetUserList but wraps it in ApiResponse. Status is set
                // true before the query runs, and a failing query throws instead of returning a
                // false status.
                ApiResponse obj = new ApiResponse();

                obj.Status = true;
                obj.Data = await _objContext.Database.SqlQuery<UserList>
                    (@"GetUsersList @SearchText,@PageNumber,@PageSize",
                    new SqlParameter("@SearchText", string.IsNullOrEmpty(search) ? string.Empty : search.ToStartsWith()),
                    new SqlParameter("@PageNumber", pageNo),
                    new SqlParameter("@PageSize", pageSize)).ToListAsync(); ;
                return obj;
            }
            catch (SqlException ex)
            {
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }

        #region Get User by User ID (API)
        /// <summary>
        /// Get User by User ID (API)
        /// </summary>
        /// <param name="user"></param>
        /// <returns>User object</returns>
        public async Task<object> GetUserbyUserID(int user)
        {
            // Has no try/catch, so errors propagate unlogged. The LEFT JOINs keep a user who has
            // no role (RoleName null); a user with several roles yields several rows, and only the
            // first is returned.
            return await _objContext.Database.SqlQuery<UserList>
                    (@"select AU.Id,AU.UserId,AR.Name AS RoleName,AU.Email,AU.Username,AU.FirstName,AU.MiddleName,AU.LastName,PhoneNumber,Gender from AspNetUsers AU LEFT JOIN AspNetUserRoles AUR ON AUR.UserId = AU.Id LEFT JOIN AspNetRoles AR ON AR.Id = AUR.RoleId   Where AU.UserId = @UserId",
                    new SqlParameter("@UserId", user)).FirstOrDefaultAsync();
        }
        #endregion Get User by User ID (API)

        /// <summary>
        /// Get User wise menu based
        /// </summary>
        /// <param name="role"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public async Task<string> GetUserMenu(string role, string userName, long UserId)
        {
            try
            {
                // Only an empty role string is replaced with "user"; any other value, null
                // included, is passed through unchanged.
                var MenuList = await _objContext.Database.SqlQuery<MenuTreeDetailNew>(@"CPOS_GetUserMenu @UserId,@Role", new object[]
             {
                    UserId.ToSqlParameter("@UserId"),
                    (role == "" ? "user" : role).ToSqlParameter("@Role")
             }).ToListAsync();

                // Builds a two-level tree: each row with parentId 0 becomes a root, and it gets
                // its direct children. Deeper rows are never attached, so rows (1,parent 0),
                // (2,parent 1), (3,parent 2) serialize as root 1 with children [2], and 3 is
                // dropped.
                if (MenuList.Count > 0)
                {
                    List<MenuTreeDetailNew> treeList = new List<MenuTreeDetailNew>();
                    foreach (var tree in MenuList.Where(t => t.parentId == 0).ToList())
                    {
                        // Roots without children get null rather than an empty list, so the JSON
                        // shows null for them.
                        tree.children = MenuList.ToList().Where(t => t.parentId == tree.id).Any()
                            ? MenuList.ToList().Where(t => t.parentId == tree.id).ToList()
                            : null;

                        treeList.Add(tree);
                    }

                    return JsonConvert.SerializeObject(treeList);
                }
                else
                {
                    // When the first procedure returns no rows, a second procedure supplies the
                    // menu string directly. It is passed the userName, not the numeric UserId, as
                    // @UserId.
                    return await _objContext.Database.SqlQuery<string>(@"GetUserRoleWiseMenu @UserId,@UserRole", new object[]
                    {
                        userName.ToSqlParameter("@UserId"),
                        (role == "" ? "user" : role).ToSqlParameter("@UserRole")
                    }).FirstOrDefaultAsync();
                }

            }
            catch (SqlException ex)
            {
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
            catch (Exception ex)
            {
                // Other exceptions are logged and rethrown in the same way as SqlException.
                Logger.Log(ex, LogType.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Save User change log  (Audit Trail)
        /// </summary>
        /// <param name="newvalue"></param>
        /// <param name="oldvalue"></param>
        /// <returns></returns>
        public async Task<bool> UserChangeLog(UserList newvalue, UserList oldvalue, long userid)
        {
            // The acting user id is narrowed to int here and throws OverflowException when it is
            // out of range.
            var changeLog = new ChangeLogService(Convert.ToInt32(userid));

            List<ChangeLog> log = changeLog.GetChanges(oldvalue, newvalue, "");

            // A row is written only when GetChanges returns at least one entry. The entries are
            // stored as JSON, keyed by the old value's UserId and stamped with the database
            // server's GETDATE().
            if (log.Count > 0)
            {
                await _objContext.Database.ExecuteSqlCommandAsync(
                @"INSERT INTO [dbo].[ChangeLog]
											   ([TableName],[PrimaryKey],[ChangeJSON],[UpdateOn],[UpdatedBy])

											       VALUES(@TableName,@PrimaryKey,@ChangeJSON,GETDATE(),@UserId)",
                         "AspNetUsers".ToSqlParameter("@TableName"),
                         oldvalue.UserId.ToSqlParameter("@PrimaryKey"),
                         JsonConvert.SerializeObject(log).ToSqlParameter("@ChangeJSON"),
                         userid.ToSqlParameter("@UserId")
                         );


            }
            // Returns true whether or not a row was written; a failing insert throws instead of
            // returning false.
            return true;
        }

        /// <summary>
        /// Dispose the database object
        /// </summary>
        public void Dispose()
        {
            // Disposes the shared context, which ends the use of every method on this instance.
            _objContext.Dispose();
        }
    }
}
