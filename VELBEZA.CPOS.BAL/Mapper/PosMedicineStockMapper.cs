/*
 * Copies PosMedicineStockModel values into PosMedicineStock entities through TinyMapper. Creating
 * an instance registers the binding in TinyMapper's static configuration, and both Map methods
 * rely on that binding.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PosMedicineStockMapper
    {
        public PosMedicineStockMapper()
        {
            TinyMapper.Bind<PosMedicineStockModel, PosMedicineStock>();
        }

        public PosMedicineStock Map(PosMedicineStockModel model)
        {
            return TinyMapper.Map<PosMedicineStock>(model);
        }
        /// <summary>
        /// Each element goes through Map; no elements yields an empty list, null makes Select
        /// throw.
        /// </summary>
        public List<PosMedicineStock> MapListOrEmpty(IEnumerable<PosMedicineStockModel> models)
        {
            return models.Select(Map).ToList();
        }     
    }
}
