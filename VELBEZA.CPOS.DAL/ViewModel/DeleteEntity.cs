/*
 * Carries a list of long ErpIds paired with one DeleteEntityType value from the Extension
 * namespace.
 */
using VELBEZA.CPOS.DAL.Extension;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class DeleteEntity
    {
        public List<long> ErpIds { get; set; }
        public DeleteEntityType EntityType { get; set; }
    }
}
