/*
 * Converts PayIncentiveModel view models into Paid_Incentive objects through TinyMapper. The
 * binding is registered in the constructor, so an instance must be created before mapping, and
 * MapListOrEmpty applies Map to each item in order.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PayIncentiveDataModelMapper
    {
        public PayIncentiveDataModelMapper()
        {
            TinyMapper.Bind<PayIncentiveModel, Paid_Incentive>();
        }

        public Paid_Incentive Map(PayIncentiveModel model)
        {
            return TinyMapper.Map<Paid_Incentive>(model);
        }

        public List<Paid_Incentive> MapListOrEmpty(IEnumerable<PayIncentiveModel> models)
        {
            return models.Select(model => Map(model)).ToList();
        }

    }
}
