/*
 * Maps PosOpeningSalePurchaseModel objects to OpeningSalesPurchase records with TinyMapper, one at
 * a time or in bulk. The constructor registers that pair in TinyMapper's static configuration so
 * later Map calls can use it.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PosOpeningSalePurchaseMapper
    {
        public PosOpeningSalePurchaseMapper()
        {
            TinyMapper.Bind<PosOpeningSalePurchaseModel, OpeningSalesPurchase>();
        }

        public OpeningSalesPurchase Map(PosOpeningSalePurchaseModel model)
        {
            return TinyMapper.Map<OpeningSalesPurchase>(model);
        }
        /// <summary>
        /// Preserves input order; an empty input gives an empty list and a null input throws
        /// ArgumentNullException.
        /// </summary>
        public List<OpeningSalesPurchase> MapListOrEmpty(IEnumerable<PosOpeningSalePurchaseModel> models)
        {
            return models.Select(Map).ToList();
        }
    }
}
