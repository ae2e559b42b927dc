/*
 * Converts PatientMaster_POSModel view models into PatientMaster_POS objects with TinyMapper. The
 * constructor registers the binding, which has to exist before Map or MapListOrEmpty run, and the
 * list method applies Map to each item in turn.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PatientMaster_POSMapper
    {
        public PatientMaster_POSMapper()
        {
            TinyMapper.Bind<PatientMaster_POSModel, PatientMaster_POS>();
        }

        public PatientMaster_POS Map(PatientMaster_POSModel model)
        {
            return TinyMapper.Map<PatientMaster_POS>(model);
        }

        public List<PatientMaster_POS> MapListOrEmpty(IEnumerable<PatientMaster_POSModel> models)
        {
            return models.Select(model => Map(model)).ToList();
        }

    }
}
