/*
 * Reads and writes the program's MariaDB directly over the same DefaultConnection string, so that
 * tests can set up drafts and products and then check what the routes stored. Every helper goes
 * through Scalar, which opens a connection per call and binds its arguments by position as @p0,
 * @p1 and so on. Nothing is deleted afterwards, so Unique is what keeps each test's codes apart
 * from rows left by earlier runs.
 */
using System;
using System.Configuration;
using MySqlConnector;

namespace VELBEZA.CPOS.Tests
{
    /// <summary>Rows of the tests' own, written straight to the MariaDB that the program uses.</summary>
    public static class TestDatabase
    {
        /// <summary>
        /// Returns the first column of the first row: null when there is no row or for a statement
        /// that returns no rows, such as a bare INSERT, and DBNull.Value for an SQL NULL; no
        /// transaction or session carries over between calls.
        /// </summary>
        public static object Scalar(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>A draft PO of store storeCode with one line per item code (qty 100, rate 2.50); gives the draft id.</summary>
        public static long Draft(string storeCode, params string[] itemCodes)
        {
            // The INSERT and SELECT LAST_INSERT_ID() run in one command on one connection, so the
            // id read is the draft just inserted, and Convert.ToInt64 takes whatever integer type
            // the driver gives.
            var draftId = Convert.ToInt64(Scalar("INSERT INTO PoHeader_Draft (Po_Store_Code, Po_Date) VALUES (@p0, NOW()); SELECT LAST_INSERT_ID();", storeCode));
            // Lines are numbered 1, 2, … in itemCodes order, and each line's name is its code;
            // Draft("S1", "A1", "A2") gives two lines of qty 100 at 2.50.
            for (var i = 0; i < itemCodes.Length; i++)
                Scalar("INSERT INTO PoItemDetail_Draft (Po_DraftId, Pi_SrNo, Mm_Code, Pi_ItemName, Pi_Qty, Pi_Rate) VALUES (@p0, @p1, @p2, @p2, 100, 2.50)", draftId, i + 1, itemCodes[i]);
            return draftId;
        }

        public static long LineKey(long draftId, string itemCode)
        {
            // A code that is not on the draft gives null, which Convert.ToInt64 turns into 0; if a
            // code appears twice, the first row returned wins.
            return Convert.ToInt64(Scalar("SELECT Pid_Draftkey FROM PoItemDetail_Draft WHERE Po_DraftId = @p0 AND Mm_Code = @p1", draftId, itemCode));
        }

        public static void Product(string code, string genericName, decimal suratStock, decimal bilaspurStock)
        {
            Scalar("INSERT INTO MedicineMaster (Mm_Code, Mm_Name, MM_GenericName, Mm_PurRate, Mm_MRP) VALUES (@p0, @p0, @p1, 2.50, 5)", code, genericName);
            // The insert names no columns, so each row lists warehouse id, code and quantity in
            // the table's column order: warehouse 1 takes suratStock and warehouse 2 takes
            // bilaspurStock.
            Scalar("INSERT INTO WarehouseStock VALUES (1, @p0, @p1), (2, @p0, @p2)", code, suratStock, bilaspurStock);
        }

        public static string Unique(string prefix)
        {
            // The "N" form of a GUID is 32 hex digits with no dashes, and the first 12 follow the
            // prefix, so Unique("S") gives 13 characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }
    }
}
