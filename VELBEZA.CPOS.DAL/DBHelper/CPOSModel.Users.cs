/*
 * Property holders for the user, role, audit, client, store-mapping and publish tables; several of
 * these classes declare no members.
 */
namespace VELBEZA.CPOS.DAL.DBHelper
{
    using System;

    /// <summary>
    /// Besides identity, this class carries OTP state: the code, when it was generated, the failed
    /// attempt count and the lock-out end.
    /// </summary>
    public class AspNetUser
    {
        public string Id { get; set; }
        /// <summary>
        /// UserId is a long here but an int in UserStoreMapping.
        /// </summary>
        public long UserId { get; set; }
        public string UserName { get; set; }
        public string OTP { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string PhoneNumber { get; set; }
        public Nullable<System.DateTime> LockoutEndDateUtc { get; set; }
        public Nullable<int> OTPAccessFailedCount { get; set; }
        public Nullable<System.DateTime> OTPGenerateTime { get; set; }
    }

    public class AspNetRole
    {
    }

    public class AspNetUserClaim
    {
    }

    public class AspNetUserLogin
    {
    }

    public class AuditLog
    {
    }

    public class Client
    {
    }

    /// <summary>
    /// Links a user to a store and carries that store's state and district names.
    /// </summary>
    public class UserStoreMapping
    {
        public int UserId { get; set; }
        public int StoreId { get; set; }
        public string StateName { get; set; }
        public string DistrictName { get; set; }
    }

    public class UserRightsMaster
    {
    }

    /// <summary>
    /// These publish records keep only their timestamps; the executable record also has an id.
    /// </summary>
    public class tblPublish_Db
    {
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> UpdateDate { get; set; }
    }

    public class tblPublish_Exe
    {
        public int id { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<System.DateTime> UpdateDate { get; set; }
    }
}
