/*
 * Holds two download URLs, one for an executable and one for a database file.
 */
namespace VELBEZA.CPOS.DAL.ViewModel
{
    public class PosAutoUpdateDownloadURL
    {
        public string ExeFileURL { get; set; }
        public string DbFileURL { get; set; }
    }
}
