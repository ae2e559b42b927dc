/*
 * Generic contract over a reference type TEntity: Save covers both insert and update, and deletion
 * and lookup take an integer id, each returning an ApiResponse.
 */
using System.Threading.Tasks;
using VELBEZA.CPOS.DAL.ViewModel;

namespace VELBEZA.CPOS.BAL.Common
{
    public interface IRepository<TEntity> where TEntity : class
    {
        #region Insert And Update
        Task<ApiResponse> Save(TEntity item);
        #endregion

        #region Deletebyid
        Task<ApiResponse> Delete(int Id);
        #endregion

        #region By Id
        Task<ApiResponse> ById(int Id);
        #endregion
    }
}
