// Stand-in for the maker's Ethics.HelperModules.ExtensionMethods (not available).
using System;
using System.Data;
using System.Data.SqlClient;

namespace Ethics.HelperModules.ExtensionMethods
{
    public static class SqlExtensions
    {
        /// <summary>A SQL parameter of that name and type holding the value (DBNull for null).</summary>
        public static SqlParameter ToSqlParameter(this object value, string name, SqlDbType dbType = SqlDbType.NVarChar)
        {
            return new SqlParameter(name, dbType) { Value = value ?? DBNull.Value };
        }
    }
}
