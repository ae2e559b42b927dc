/*
 * Repository that takes a UnitOfWork and adds no members to SyncRepository.
 */
using SELSALIN.CPOS.BAL.Core;
using SELSALIN.CPOS.BAL.Core.UnitFactory;

namespace VELBEZA.CPOS.BAL.StoreNotification
{
    public class StoreNotificationRepository : SyncRepository
    {
        public StoreNotificationRepository(UnitOfWork uow) : base(uow)
        {
        }
    }
}
