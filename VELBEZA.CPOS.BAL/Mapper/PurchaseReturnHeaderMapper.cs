/*
 * Converts PurchaseReturnHeaderModel objects into PurchaseReturnHeader entities with TinyMapper.
 * Creating the mapper binds the pair in TinyMapper's static configuration before the Map methods
 * use it.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PurchaseReturnHeaderMapper
    {
        public PurchaseReturnHeaderMapper()
        {
            TinyMapper.Bind<PurchaseReturnHeaderModel, PurchaseReturnHeader>();
        }

        public PurchaseReturnHeader Map(PurchaseReturnHeaderModel model)
        {
            return TinyMapper.Map<PurchaseReturnHeader>(model);
        }

        /// <summary>
        /// Returns an empty list for an empty sequence; a null sequence throws
        /// ArgumentNullException from Select.
        /// </summary>
        public List<PurchaseReturnHeader> MapListOrEmpty(IEnumerable<PurchaseReturnHeaderModel> models)
        {
            return models.Select(Map).ToList();
        }

    }
}
