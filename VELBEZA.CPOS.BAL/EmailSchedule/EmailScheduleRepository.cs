/*
 * Repository built on a UnitOfWork that adds nothing to its SyncRepository base.
 */
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;

namespace VELBEZA.CPOS.BAL.EmailSchedule
{
    public class EmailScheduleRepository : SyncRepository
    {
        public EmailScheduleRepository(UnitOfWork uow) : base(uow)
        {
        }
    }
}
