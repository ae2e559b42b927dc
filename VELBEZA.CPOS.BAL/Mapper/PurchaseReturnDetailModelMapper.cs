/*
 * Turns PurchaseReturnDetailModel items into PurchaseReturnDetail entities through TinyMapper. The
 * constructor registers the pair in TinyMapper's static configuration, and both Map methods depend
 * on that binding.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PurchaseReturnDetailModelMapper
    {
        public PurchaseReturnDetailModelMapper()
        {
            TinyMapper.Bind<PurchaseReturnDetailModel, PurchaseReturnDetail>();
        }

        public PurchaseReturnDetail Map(PurchaseReturnDetailModel model)
        {
            return TinyMapper.Map<PurchaseReturnDetail>(model);
        }

        /// <summary>
        /// Each element is mapped in order; an empty sequence gives an empty list, and a null one
        /// makes Select throw.
        /// </summary>
        public List<PurchaseReturnDetail> MapListOrEmpty(IEnumerable<PurchaseReturnDetailModel> models)
        {
            return models.Select(Map).ToList();
        }

    }
}
