/*
 * Declares a repository contract for entity type T, with asynchronous add, update, delete and save
 * that each return an integer task, plus query methods.
 */
using System.Data.Entity;
using System.Linq;

namespace VELBEZA.CPOS.DAL.Interface
{
    public interface IGenericRepository<T, C> where T : class
    {
        System.Threading.Tasks.Task<int> Add(T item);
        IQueryable<T> GetAll();
        T Get(object id);
        System.Threading.Tasks.Task<int> Update(T item);
        System.Threading.Tasks.Task<int> Delete(T item);
        /// <summary>
        /// The predicate is an expression tree rather than a delegate, so an IQueryable provider
        /// can translate it instead of running it in memory.
        /// </summary>
        IQueryable<T> FindBy(System.Linq.Expressions.Expression<System.Func<T, bool>> predicate);
        System.Threading.Tasks.Task<int> Save();
    }

}
