/*
 * Carries a return policy's header row and its detail, state, store code and store type rows as
 * untyped objects, filled by GetReturnPolicyDetail.
 */
using VELBEZA.CPOS.DAL.ViewModel;
using System.Collections.Generic;

namespace VELBEZA.CPOS.BAL.ReturnPolicyHeader
{
    public class ReturnPolicyData
    {
        public object ReturnPolicyHeader { get; set; }
        public List<object> ReturnPolicyDetail { get; set; }
        public List<object> StateDetail { get; set; }
        public List<object> StoreCodeDetail { get; set; }
        public List<object> StoreTypeDetail { get; set; }
    }
}
