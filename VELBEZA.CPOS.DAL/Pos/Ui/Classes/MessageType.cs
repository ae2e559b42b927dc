/*
 * Save, Update and Delete all equal 1, so comparing values cannot tell them apart.
 */
using System.Web;

namespace Pos.Ui.Classes
{
    public enum MessageType
    {
        Save = 1, Update = 1, Delete= 1
    }
}
