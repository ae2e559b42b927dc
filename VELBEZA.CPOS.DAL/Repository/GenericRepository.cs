/*
 * Gives async create, read, update and delete access to one entity set T through a single
 * caller-supplied DbContext. Add, Update and Delete each stage their change and then await Save,
 * so every write commits at once and returns the count SaveChangesAsync reports. Save also flushes
 * anything else pending in the shared context. GetAll and FindBy return deferred queries that run
 * only when enumerated, so the context must still be alive then.
 */
using VELBEZA.CPOS.DAL.Interface;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace VELBEZA.CPOS.DAL.Repository
{
    public class GenericRepository<T, C> : IGenericRepository<T, C>
        where T : class
        where C : DbContext, new()
    {
        private C _context;

        public GenericRepository(C context)
        {
            _context = context;
        }

        public async Task<int> Add(T item)
        {
            _context.Set<T>().Add(item);
            return await Save();
        }

        public IQueryable<T> GetAll()
        {
            return _context.Set<T>();
        }

        public T Get(object id)
        {
            // Find looks in the context's tracked entities before querying the database, and gives
            // null when no row has that key.
            return _context.Set<T>().Find(id);
        }

        public async Task<int> Update(T item)
        {
            // Setting Modified attaches a detached item and marks every property as changed, so
            // all columns are written, not just the edited ones.
            _context.Entry<T>(item).State = EntityState.Modified;
            return await Save();
        }

        public async Task<int> Delete(T item)
        {
            _context.Set<T>().Remove(item);
            return await Save();
        }

        public IQueryable<T> FindBy(Expression<Func<T, bool>> predicate)
        {
            return _context.Set<T>().Where(predicate);
        }

        public async Task<int> Save()
        {
            return await _context.SaveChangesAsync();
        }
    }
}
