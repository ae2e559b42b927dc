/*
 * Maps PosPurchaseDetail items to PoItemDetail entities through TinyMapper. The constructor
 * registers the pair in TinyMapper's static configuration, which the single-item and list methods
 * both use.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PurchaseOrderDetailMapper
    {
        public PurchaseOrderDetailMapper()
        {
            TinyMapper.Bind<PosPurchaseDetail, PoItemDetail>();
        }

        public PoItemDetail Map(PosPurchaseDetail model)
        {
            return TinyMapper.Map<PoItemDetail>(model);
        }

        /// <summary>
        /// No items gives an empty list; a null sequence throws.
        /// </summary>
        public List<PoItemDetail> MapListOrEmpty(IEnumerable<PosPurchaseDetail> models)
        {
            return models.Select(Map).ToList();
        }

    }
}
