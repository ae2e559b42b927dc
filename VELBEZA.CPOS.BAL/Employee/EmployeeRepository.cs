/*
 * Repository on a UnitOfWork that only passes it to SyncRepository.
 */
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;

namespace VELBEZA.CPOS.BAL.Employee
{
    public class EmployeeRepository : SyncRepository
    {
        public EmployeeRepository(UnitOfWork uow) : base(uow)
        {
        }
    }
}
