/*
 * Returns purchase order data as an XML string by building a parser and a data updater, each with
 * an empty list, and asking the updater for the data. Dispose releases the injected context.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cpos.XmlCore.Operations;
using VELBEZA.CPOS.DAL.DBHelper;

namespace VELBEZA.CPOS.BAL.XMLParser
{
    public class PurchaseParserRepository:IParseXMLRepository,IDisposable
    {
        private readonly CPOSEntities _objContext;

        public PurchaseParserRepository(CPOSEntities objContext)
        {
            _objContext = objContext;
        }

        public async Task<string> PurchaseOrderXmlStr()
        {
            string xmlResult = string.Empty;
            // Task.Run moves the synchronous work off the calling thread, and xmlResult is read
            // only after the await completes.
            await Task.Run(() =>
            {
                var parser = new Parser(new List<string>());
                var cposUpdater = new CposDataUpdater(parser, new List<string>());
                xmlResult = cposUpdater.GetPurchaseOrderData();
            });
            return xmlResult;
        }

        public void Dispose()
        {
            _objContext.Dispose();
        }
    }
}
