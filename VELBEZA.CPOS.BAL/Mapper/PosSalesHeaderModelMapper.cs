/*
 * Converts PosSalesHeaderModel objects into SalesInvoiceHeader_POS entities with TinyMapper.
 * Constructing the mapper binds the pair in TinyMapper's static configuration, which the single
 * and list Map methods rely on.
 */
using VELBEZA.CPOS.BAL.ViewModel;
using VELBEZA.CPOS.DAL.DBHelper;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PosSalesHeaderModelMapper
    {
        public PosSalesHeaderModelMapper()
        {
            TinyMapper.Bind<PosSalesHeaderModel, SalesInvoiceHeader_POS>();
        }

        public SalesInvoiceHeader_POS Map(PosSalesHeaderModel model)
        {
            return TinyMapper.Map<SalesInvoiceHeader_POS>(model);
        }

        /// <summary>
        /// Empty input gives an empty list; Select throws ArgumentNullException when models is
        /// null.
        /// </summary>
        public List<SalesInvoiceHeader_POS> MapListOrEmpty(IEnumerable<PosSalesHeaderModel> models)
        {
            return models.Select(Map).ToList();
        }
       
    }
}
