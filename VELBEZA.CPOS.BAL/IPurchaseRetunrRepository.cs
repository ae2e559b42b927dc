/*
 * Contract for recording a purchase return from a PosPurchaseModel, returning an int.
 */
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL;
using VELBEZA.CPOS.DAL.ViewModel;

namespace VELBEZA.CPOS.BAL
{
    public interface IPurchaseRetunrRepository
    {
        Task<int> InsertPurchaseReturn(PosPurchaseModel poDetails);
    }
}
