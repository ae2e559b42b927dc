/*
 * Holds the context for one sync request and lazily hands out a SyncRepositories bound to it. Each
 * constructor derives syncData from its input. A SyncData is taken as it is, a SyncLog is copied
 * into a new SyncData, and a store config model yields one with SyncId 0 and the model's store
 * code. Dispose releases only the sync repository, and DocumentLib is a slot that callers fill
 * themselves.
 */
using VELBEZA.CPOS.BAL.Users;
using Ethics.HelperModules.SyncLogic;
using System;
using SELSALIN.CPOS.BAL.SyncServices;

namespace SELSALIN.CPOS.BAL.Core.UnitFactory
{
    public class SyncUnitOfWork : IDisposable
    {
        internal SyncData syncData;
        internal SyncLog syncLog;
        SYNC.MODELS.ViewModels.StoreconfigModel userModel;

        public SyncUnitOfWork(SyncData _sync)
        {
            if (_sync != null)
            {
                syncData = _sync;
            }
            else
            {
                throw new Exception("Sync Data not found.");
            }
        }

        /// <summary>
        /// Unlike the other two constructors, a null log does not throw; syncData and syncLog then
        /// stay null.
        /// </summary>
        public SyncUnitOfWork(SyncLog _log)
        {
            if (_log != null)
            {
                syncLog = _log;
                syncData = new SyncData() { SyncId = _log.SyncId, StoreCode = _log.StoreCode, StoreId = _log.StoreId };
            }
        }

        public SyncUnitOfWork(SYNC.MODELS.ViewModels.StoreconfigModel _userModel)
        {
            if (_userModel != null)
            {
                userModel = _userModel;
                // Only SyncId and StoreCode are filled here; StoreId and the other members keep
                // whatever SyncData's own initialization gives them.
                syncData = new SyncData() { SyncId = 0, StoreCode = _userModel.StoreCode };
            }
            else
            {
                throw new Exception("model Data not found.");
            }
        }

        SyncRepositories _syncRepo;
        /// <summary>
        /// Created on first read and reused after that; Dispose clears it, so a later read builds a
        /// fresh repository bound to this same unit.
        /// </summary>
        public SyncRepositories SyncRepo
        {
            get
            {
                if (_syncRepo == null)
                {
                    _syncRepo = new SyncRepositories(this);
                }
                return _syncRepo;
            }
        }
        public void Dispose()
        {
            if (_syncRepo != null)
            {
                _syncRepo.Dispose();
                _syncRepo = null;
            }
        }

        VELBEZA.CPOS.BAL.Common.SaveDocumentRepository _document;
        /// <summary>
        /// Plain get and set with no lazy creation, so it stays null until a caller assigns it.
        /// </summary>
        public VELBEZA.CPOS.BAL.Common.SaveDocumentRepository DocumentLib
        {
            get
            {
                return _document;
            }
            set
            {
                _document = value;
            }
        }
    }
}
