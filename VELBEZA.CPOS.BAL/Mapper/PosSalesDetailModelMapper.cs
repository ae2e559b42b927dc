/*
 * Converts PosSalesDetailsModel rows into SalesInvoiceItemDetail_POS entities via TinyMapper. The
 * binding is registered in TinyMapper's static configuration when the mapper is constructed, and
 * both Map methods use it.
 */
using VELBEZA.CPOS.BAL.ViewModel;
using VELBEZA.CPOS.DAL.DBHelper;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PosSalesDetailModelMapper
    {
        public PosSalesDetailModelMapper()
        {
            TinyMapper.Bind<PosSalesDetailsModel, SalesInvoiceItemDetail_POS>();
        }

        public SalesInvoiceItemDetail_POS Map(PosSalesDetailsModel model)
        {
            return TinyMapper.Map<SalesInvoiceItemDetail_POS>(model);
        }

        /// <summary>
        /// Applies Map to each item and materialises the result; empty input returns an empty list,
        /// null input throws.
        /// </summary>
        public List<SalesInvoiceItemDetail_POS> MapListOrEmpty(IEnumerable<PosSalesDetailsModel> models)
        {
            return models.Select(Map).ToList();
        }

    }
}
