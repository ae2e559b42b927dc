/*
 * Reads and writes menu access rights per role and per user, using raw SQL and a stored procedure
 * on a shared CPOSEntities context. DefaultPageData gathers the access types, the users grouped by
 * role name and the full rights tree, which it gets by calling GetRights with user 0 and an empty
 * role. GetRights either returns the procedure's flat rows or nests them one level under their
 * top-level rows. SaveRoleRights and SaveUserRights each replace a set of UserRoleAccessDetail
 * rows inside a transaction, and derive a top-level item's access level from its children through
 * getAccessLevel.
 */
namespace VELBEZA.CPOS.BAL.UserRights
{
    #region USING DIRECTIVES

    using DAL.DBHelper;
    using DAL.ViewModel;
    using Ethics.HelperModules.ExtensionMethods;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading.Tasks;

    #endregion USING DIRECTIVES

    public class UserRightsRepository : IUserRights
    {
        #region Database Initialization

        /// <summary>
        /// The injected context is shared by every method, and each save opens its transaction on
        /// it.
        /// </summary>
        private readonly CPOSEntities _objContext;

        public UserRightsRepository(CPOSEntities objContext)
        {
            _objContext = objContext;
        }
        #endregion

        public async Task<object> DefaultPageData()
        {
            try
            {
                #region Get user access

                List<DropdownItem> AccessList = await _objContext.Database.SqlQuery<DropdownItem>(@"SELECT Name,Id FROM UserRightsAccessType").ToListAsync();

                #endregion

                #region Get user right

                // Users with UserId 5 are excluded. Because of the left joins, a user with several
                // roles appears once per role, and a user with no role gets a null RoleName.
                List<UserList> Users = await _objContext.Database.SqlQuery<UserList>(@"SELECT AU.Id,AU.UserId,AR.Name AS  RoleName,AU.Email,AU.Username,AU.FirstName,AU.MiddleName,AU.LastName,PhoneNumber,Gender,AR.Id  from AspNetUsers AU LEFT JOIN AspNetUserRoles AUR ON AUR.UserId = AU.Id LEFT JOIN AspNetRoles AR ON AR.Id = AUR.RoleId WHERE AU.UserId NOt IN(5)").ToListAsync();

                List<string> roles = await _objContext.Database.SqlQuery<string>(@"SELECT Name FROM aspnetroles").ToListAsync();

                // For each role name, Child holds the users whose RoleName matches it ignoring
                // case, and RoleHasUser is true only when that list is empty. Users with a null or
                // empty RoleName fall into no group.
                var UserRoleList = roles.Select(t => new { RoleName = t, RoleHasUser = (Users.Where(x => !string.IsNullOrEmpty(x.RoleName) && x.RoleName.ToLower() == t.ToLower()).Count() == 0), Child = Users.Where(x => !string.IsNullOrEmpty(x.RoleName) && x.RoleName.ToLower() == t.ToLower()).ToList() });

                #endregion

                // GetRights returns object, so the result is cast back to ApiResponse before its
                // Data is reused.
                ApiResponse respRights = (ApiResponse)await GetRights(0, String.Empty, true);

                var response = new ApiResponse();

                response.Data = new { AccessList = AccessList, UserRoleList = UserRoleList, UserRightsList = respRights.Data };

                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<object> GetRights(int? UserId, string Role, bool isTree = true)
        {
            try
            {
                var respRights = new ApiResponse();

                #region stored Procedure

                respRights.Status = true;

                // A null UserId is sent as 0 and a null or empty Role as "", so the procedure
                // always receives both parameters.
                List<RootObjectNew> MenuList = await _objContext.Database.SqlQuery<RootObjectNew>(@"CPOS_GetUserRoleWiseRights @UserId,@Role"
                    , (UserId ?? 0).ToSqlParameter("UserId"),
                            (string.IsNullOrEmpty(Role) ? "" : Role).ToSqlParameter("Role")).ToListAsync();

                #endregion stored Procedure

                List<RootObjectNew> FinalList = new List<RootObjectNew>();

                if (isTree)
                {
                    // Only rows with ParentId 0 become roots, ordered by Id, and only their direct
                    // children are attached. For example, with rows Id 1 (parent 0), Id 4 (parent
                    // 1) and Id 7 (parent 4), the tree holds 1 with child 4, and row 7 appears
                    // nowhere.
                    foreach (RootObjectNew menu in MenuList.Where(t => t.ParentId == 0).OrderBy(t => t.Id))
                    {
                        var userRight = menu;

                        foreach (var item in MenuList.Where(t => t.ParentId == menu.Id))
                        {
                            // Each attached child has its own children set to null, so nested
                            // entries carry no list.
                            item.children = null;
                            userRight.children.Add(item);
                        }
                        // A root with no children gets null rather than an empty list.
                        if (userRight.children.Count == 0)
                        {
                            userRight.children = null;
                        }

                        FinalList.Add(userRight);
                    }

                    respRights.Data = FinalList;
                }
                else
                {
                    respRights.Data = MenuList;
                }

                return respRights;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<object> SaveUserRights(UserRightsSave userRights)
        {
            using (var transaction = _objContext.Database.BeginTransaction())
            try
            {
                // When UserId is null or not positive, nothing is written, but the transaction
                // still commits and 0 is returned.
                if (userRights.UserId > 0)
                {
                    // Only the user's own rows (IsDefault 0) are deleted, so the role defaults
                    // (IsDefault 1) stay. Each item in RightsList is then inserted again, which
                    // replaces the user's rows as a whole.
                    await _objContext.Database.ExecuteSqlCommandAsync(@"DELETE FROM UserRoleAccessDetail WHERE IsDefault = 0 AND [UserId] = @UserId",
                            new SqlParameter("@UserId", userRights.UserId.GetValueOrDefault()));

                    foreach (UserRightModels rights in userRights.RightsList)
                    {
                        // For a top-level item that is not Home, the stored level comes from
                        // getAccessLevel over that item's children in the same list. Every other
                        // item stores its own UserAccessLevel.
                        await _objContext.Database.ExecuteSqlCommandAsync(@"INSERT INTO UserRoleAccessDetail([MasterId],[UserId],[Role],[IsDefault],[AccessLevel],[CreatedBy],[CreatedOn]) VALUES(@MasterId, @UserId, @Role, 0, @AccessLevel, @CreatedBy, GETDATE())",
                                rights.Id.ToSqlParameter("@MasterId"),
                                userRights.UserId.ToSqlParameter("@UserId"),
                                userRights.RoleName.ToSqlParameter("@Role"),
                                (rights.ParentId == 0 && !rights.Home.GetValueOrDefault() ? getAccessLevel(rights, userRights.RightsList.Where(t => t.ParentId == rights.Id).ToList()) : rights.UserAccessLevel).ToSqlParameter("@AccessLevel"),
                                userRights.LoggedInUserId.ToSqlParameter("@CreatedBy"));
                    }
                }
                // Commit runs only after every delete and insert has succeeded. If an exception
                // leaves the using block first, the uncommitted transaction is disposed and its
                // changes are rolled back.
                transaction.Commit();
                return 0;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }

        public async Task<object> SaveRoleRights(UserRightsSave userRights)
        {
            using (var transaction = _objContext.Database.BeginTransaction())
            try
            {
                // With a null or empty RoleName nothing is written, and the method still commits
                // and returns 1.
                if (!string.IsNullOrEmpty(userRights.RoleName))
                {
                    // Only the role's default rows (IsDefault 1) are cleared, so user rows for
                    // that role are kept.
                    await _objContext.Database.ExecuteSqlCommandAsync(@"DELETE FROM UserRoleAccessDetail WHERE IsDefault = 1 AND [Role] = @Role",
                            new SqlParameter("@Role", userRights.RoleName));

                    foreach (UserRightModels rights in userRights.RightsList)
                    {
                        await _objContext.Database.ExecuteSqlCommandAsync(@"INSERT INTO UserRoleAccessDetail([MasterId],[UserId],[Role],[IsDefault],[AccessLevel],[CreatedBy],[CreatedOn]) VALUES(@MasterId, @UserId, @Role, 1, @AccessLevel, @CreatedBy, GETDATE())",
                                rights.Id.ToSqlParameter("@MasterId"),
                                userRights.UserId.ToSqlParameter("@UserId"),
                                userRights.RoleName.ToSqlParameter("@Role"),
                                (rights.ParentId == 0 && !rights.Home.GetValueOrDefault() ? getAccessLevel(rights, userRights.RightsList.Where(t => t.ParentId == rights.Id).ToList()) : rights.UserAccessLevel).ToSqlParameter("@AccessLevel"),
                                userRights.LoggedInUserId.ToSqlParameter("@CreatedBy"));
                    }
                }
                transaction.Commit();
                return 1;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns 1 when any child has bit 1 set in UserAccessLevel, and 0 otherwise; a null level
        /// counts as 0. For example, children with levels 2 and 3 give 1, since 3 &amp; 1 is 1,
        /// while levels 2 and null give 0. An item with no listed children also gets 0.
        /// </summary>
        private int getAccessLevel(UserRightModels rights, List<UserRightModels> rightsList)
        {
            if (rights.ParentId == 0 && rightsList.Count > 0)
            {
                return rightsList.Where(t => ((t.UserAccessLevel & 1) ?? 0) > 0).Any() ? 1 : 0;
            }
            else
            {
                return 0;
            }
        }

        public async Task<List<string>> getStateList()
        {
            try
            {
               // Returns each non-null state once, sorted ascending.
               return  await _objContext.Database.SqlQuery<string>("select DISTINCT [State] from Store_Detail where [state] is not null order by [State] asc").ToListAsync();
            }
            catch (Exception ex)
            { throw ex; }
        }
    }
}
