/*
 * Models for a welcome kit: a header, a view model that adds its detail lines, and the detail line
 * itself.
 */
using Ethics.HelperModules.DataContext;
using System.Collections.Generic;

namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class WelComeKitHeaderModel
    {
        public int Wel_Id { get; set; }
        public string Wel_TitleName { get; set; }
    }

    public class WelcomeKitViewModel : WelComeKitHeaderModel
    {
        /// <summary>
        /// Marked so the detail list is left out of SQL parameters built from this model, leaving
        /// only the header fields as parameters.
        /// </summary>
        [IgnoreSqlParameter]
        public List<WelcomeKitDetailsModel> WelcomekitDetails { get; set; }
    }

    public class WelcomeKitDetailsModel
    {
        public int WelD_Hid { get; set; }
        public int WelD_Srno { get; set; }
        public long? WelD_itemid { get; set; }
        /// <summary>
        /// Nullable, so a line without a quantity keeps null instead of 0.
        /// </summary>
        public decimal? WelD_Qty { get; set; }
        public string WelD_Code { get; set; }
    }
}
