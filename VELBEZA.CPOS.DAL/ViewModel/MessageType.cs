/*
 * Codes message content kinds from 0 to 3, with Text as the default.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public enum MessageType
    {
        Text = 0,
        Image = 1,
        Audio = 2,
        Video = 3
    }
}
