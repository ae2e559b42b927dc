// Stand-in for the maker's Ethics.HelperModules.SyncLogic (not available): the data exchanged when a POS syncs with CPOS.
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Dapper;
using Ethics.HelperModules.DataContext;

namespace Ethics.HelperModules.SyncLogic
{
    public enum SyncDirection
    {
        CposToPos,
        PosToCpos
    }

    /// <summary>What a POS sends or receives for one sync.</summary>
    public class SyncData
    {
        public int SyncId { get; set; }
        public string StoreCode { get; set; }
        public int StoreId { get; set; }
        public object Data { get; set; }
        public int? PageNumber { get; set; }
        public int RecordCount { get; set; }
        public string syncIds { get; set; }
    }

    /// <summary>A row of the sync log.</summary>
    public class SyncLog
    {
        public SyncLog(SyncDirection direction)
        {
            SyncDirection = direction;
        }

        public SyncDirection SyncDirection { get; set; }
        public int SyncId { get; set; }
        public string StoreCode { get; set; }
        public int StoreId { get; set; }
        public string SyncDescription { get; set; }
        public int SyncRecordCount { get; set; }

        /// <summary>Parameters of the sync log procedure: the status and the log's values.</summary>
        public DynamicParameters dParamSelsalin(string status)
        {
            var parameters = new DynamicParameters();
            parameters.Add("@Status", status);
            parameters.Add("@SyncId", SyncId);
            parameters.Add("@StoreCode", StoreCode);
            parameters.Add("@StoreId", StoreId);
            parameters.Add("@SyncDirection", (int)SyncDirection);
            parameters.Add("@SyncDescription", SyncDescription);
            parameters.Add("@SyncRecordCount", SyncRecordCount);
            return parameters;
        }
    }

    /// <summary>A sync's configuration: which CPOS procedure serves it and in which direction the data goes.</summary>
    public class SyncSqlConfiguration
    {
        public int SyncId { get; set; }
        public string StoreCode { get; set; }
        public string CPOS_SPName { get; set; }
        public SyncDirection SyncDirection { get; set; }
    }

    /// <summary>Reads a page of CPOS data for a store on the default connection.</summary>
    public class SyncSqlDataClientRepository : IDisposable
    {
        private readonly SyncSqlConfiguration config;
        private readonly int pageNumber;
        private readonly DbConnection connection = SharedProperties.CreateConnection(null);

        public SyncSqlDataClientRepository(SyncSqlConfiguration config, int pageNumber)
        {
            this.config = config;
            this.pageNumber = pageNumber;
        }

        /// <summary>The rows the configured CPOS procedure gives for the store and page.</summary>
        public object GetCPOSSyncData(string storeCode)
        {
            return connection.Query(config.CPOS_SPName, new { StoreCode = storeCode, PageNumber = pageNumber },
                commandType: CommandType.StoredProcedure).ToList();
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
