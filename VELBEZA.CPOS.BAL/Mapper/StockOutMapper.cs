/*
 * Maps PosStockOutHeaderModel objects to StockOutHeader_POS entities through TinyMapper. The
 * constructor registers the pair in TinyMapper's static configuration, which the single and list
 * methods both use.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{

    public class StockOutMapper
    {
        public StockOutMapper()
        {
            TinyMapper.Bind<PosStockOutHeaderModel, StockOutHeader_POS>();
        }

        public StockOutHeader_POS Map(PosStockOutHeaderModel model)
        {
            return TinyMapper.Map<StockOutHeader_POS>(model);
        }

        /// <summary>
        /// Maps each header in order; empty input gives an empty list, and null input throws.
        /// </summary>
        public List<StockOutHeader_POS> MapListOrEmpty(IEnumerable<PosStockOutHeaderModel> models)
        {
            return models.Select(Map).ToList();
        }

    }
}
