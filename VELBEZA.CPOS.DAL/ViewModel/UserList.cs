/*
 * View models for users: a state and district pair, the user row, and a recursive menu node.
 */
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class StateDistinct
    {
        public string State { get; set; }
        public string District { get; set; }
    }

    /// <summary>A user as the user queries give it (AspNetUsers with the name of its role).</summary>
    public class UserList
    {
        public string Id { get; set; }
        public long UserId { get; set; }
        public string RoleName { get; set; }
        public string Email { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; }
        public string Gender { get; set; }
    }

    /// <summary>
    /// parentId refers to another node's id, and children holds the nodes under it.
    /// </summary>
    public class MenuTreeDetailNew
    {
        public int id { get; set; }
        public int parentId { get; set; }
        /// <summary>
        /// children is not initialised, so a node built without it has null rather than an empty
        /// list, unlike RootObjectNew.
        /// </summary>
        public List<MenuTreeDetailNew> children { get; set; }
    }
}
