/*
 * Converts PosPoHeaderModel objects into PoHeader entities using TinyMapper. The binding
 * registered in the constructor lives in TinyMapper's static configuration.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PurchaseOrderMapper
    {
        public PurchaseOrderMapper()
        {
            TinyMapper.Bind<PosPoHeaderModel, PoHeader>();
        }

        public PoHeader Map(PosPoHeaderModel model)
        {
            return TinyMapper.Map<PoHeader>(model);
        }

        /// <summary>
        /// Keeps input order; empty input returns an empty list, and null input throws
        /// ArgumentNullException.
        /// </summary>
        public List<PoHeader> MapListOrEmpty(IEnumerable<PosPoHeaderModel> models)
        {
            return models.Select(Map).ToList();
        }

    }
}
