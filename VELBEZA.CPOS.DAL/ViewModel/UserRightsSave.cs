/*
 * Payload for saving a user's or role's rights as a flat list, plus a tree node type.
 */
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class UserRightsSave
    {
        public int? UserId { get; set; }
        public string RoleName { get; set; }
        public long? LoggedInUserId { get; set; }
        public List<UserRightModels> RightsList { get; set; }
    }

    /// <summary>
    /// ParentId points to the entry above it in the rights tree.
    /// </summary>
    public class UserRightModels
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public bool? Home { get; set; }
        public int? UserAccessLevel { get; set; }
    }

    public class RootObjectNew
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        /// <summary>
        /// Starts as an empty list, so child nodes can be added without a null check.
        /// </summary>
        public List<RootObjectNew> children { get; set; } = new List<RootObjectNew>();
    }
}
