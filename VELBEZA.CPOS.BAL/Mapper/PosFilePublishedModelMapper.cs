/*
 * Turns PosFilePublishedModel objects into tblPublish_Exe records with TinyMapper, one at a time
 * or as a sequence. The constructor binds the pair in TinyMapper's static configuration before any
 * Map call on this instance.
 */
using VELBEZA.CPOS.DAL.DBHelper;
using VELBEZA.CPOS.DAL.ViewModel;
using Nelibur.ObjectMapper;
using System.Collections.Generic;
using System.Linq;

namespace VELBEZA.CPOS.BAL.Mapper
{
    public class PosFilePublishedModelMapper
    {
        public PosFilePublishedModelMapper()
        {
            TinyMapper.Bind<PosFilePublishedModel, tblPublish_Exe>();
        }

        public tblPublish_Exe Map(PosFilePublishedModel model)
        {
            return TinyMapper.Map<tblPublish_Exe>(model);
        }
        /// <summary>
        /// Maps every element in order; an empty sequence gives an empty list, a null one throws.
        /// </summary>
        public List<tblPublish_Exe> MapListOrEmpty(IEnumerable<PosFilePublishedModel> models)
        {
            return models.Select(Map).ToList();
        }

    }
}
