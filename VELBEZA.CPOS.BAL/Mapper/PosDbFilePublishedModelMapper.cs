/*
 * Converts PosDbFilePublishedModel objects into tblPublish_Db records with TinyMapper, one at a
 * time or as a sequence. The constructor registers the type pair in TinyMapper's static
 * configuration, which Map then uses.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PosDbFilePublishedModelMapper
    {
        public PosDbFilePublishedModelMapper()
        {
            TinyMapper.Bind<PosDbFilePublishedModel, tblPublish_Db>();
        }

        public tblPublish_Db Map(PosDbFilePublishedModel model)
        {
            return TinyMapper.Map<tblPublish_Db>(model);
        }
        /// <summary>
        /// An empty sequence yields an empty list; Select throws ArgumentNullException for null.
        /// </summary>
        public List<tblPublish_Db> MapListOrEmpty(IEnumerable<PosDbFilePublishedModel> models)
        {
            return models.Select(Map).ToList();
        }

    }
}
