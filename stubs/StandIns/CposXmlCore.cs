// Stand-in for Cpos.XmlCore (the maker's XML library for CPOS data), which can't be had: the updater reads the
// purchase orders (PoHeader, with their PoItemDetail lines nested) from the default connection and the parser writes
// them as XML; both note what they did in their messages.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Cpos.XmlCore.Operations
{
    public class Parser
    {
        private readonly List<string> messages;

        public Parser(List<string> messages)
        {
            this.messages = messages;
        }

        internal string ToXml(DataSet data)
        {
            var xml = data.GetXml();
            messages.Add("Wrote " + data.DataSetName + " as XML (" + xml.Length + " characters).");
            return xml;
        }
    }

    public class CposDataUpdater
    {
        private readonly Parser parser;
        private readonly List<string> messages;

        public CposDataUpdater(Parser parser, List<string> messages)
        {
            this.parser = parser;
            this.messages = messages;
        }

        public string GetPurchaseOrderData()
        {
            var data = new DataSet("PurchaseOrders");
            try
            {
                var settings = ConfigurationManager.ConnectionStrings["DefaultConnection"];
                using (var connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection())
                {
                    connection.ConnectionString = settings.ConnectionString;
                    connection.Open();
                    foreach (var table in new[] { "PoHeader", "PoItemDetail" })
                        using (var command = connection.CreateCommand())
                        {
                            command.CommandText = "SELECT * FROM " + table;
                            using (var reader = command.ExecuteReader())
                                data.Tables.Add(table).Load(reader);
                            messages.Add("Read " + data.Tables[table].Rows.Count + " rows of " + table + ".");
                        }
                }
            }
            catch (Exception ex)
            {
                messages.Add("Reading the purchase orders failed: " + ex.Message);
                throw;
            }
            data.Relations.Add("PoItems", data.Tables["PoHeader"].Columns["Po_Key"], data.Tables["PoItemDetail"].Columns["Pi_PoKey"], false).Nested = true;
            return parser.ToXml(data);
        }
    }
}
