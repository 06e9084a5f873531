/*
 * Static access point to archive, repository, log and perimeter services, each resolved from the
 * IoCService singleton on every property read. The exception is ArchiveSettings, which is resolved
 * once and kept. The internal archive methods forward to ArchiveController and narrow channel ids
 * from long to int on the way.
 */
using System;
using System.Collections.Generic;
using API;
using IoCService;
using GARVOLIX_VSS.BusinessLogic;
using GARVOLIX_VSS.BusinessLogic.Archive.Interfaces;
using GARVOLIX_VSS.BusinessLogic.Repository.Interfaces;
using GARVOLIX_VSS.BusinessLogic.SystemLog;

namespace GUI.Client.Helpers
{
    public class IoCServiceHelper
    {
        /// <summary>
        /// Cached settings instance. It stays null until the first ArchiveSettings read.
        /// </summary>
        private static IArchiveSettings _archiveSettings = null;

        public static ISystemPerimeter SystemPerimeter
        {
            get { return IoCService.IoCService.Instance.Get<ISystemPerimeter>(); }
        }

        public static IArchiveController ArchiveController
        {
            get { return IoCService.IoCService.Instance.Get<IArchiveController>(); }
        }

        public static IRepositoryManager RepositoryManager
        {
            get { return IoCService.IoCService.Instance.Get<IRepositoryManager>(); }
        }

        public static IArchiveSettings ArchiveSettings
        {
            get
            {
                // The first read resolves the settings and calls Load once. Later reads return the
                // same loaded instance without loading again.
                if (_archiveSettings == null)
                {
                    _archiveSettings = IoCService.IoCService.Instance.Get<IArchiveSettings>();
                    _archiveSettings.Load();
                }

                return _archiveSettings;
            }
        }

        public static ISystemLog SystemLog
        {
            get { return IoCService.IoCService.Instance.Get<ISystemLog>(); }
        }

        internal static IList<IArchiveEvent> GetArchiveEvents(long channelId, DateTime fromDt, DateTime toDt, RecordEventType? recordEventType = null)
        {
            // The controller takes an int channel id, so the long id is cast. A null event type is
            // passed on as is.
            return ArchiveController.GetArchiveEvents((int)channelId, fromDt, toDt, recordEventType);
        }

        internal static IList<IArchiveEvent> GetArchiveEvents(long channelId, DateTime date)
        {
            return ArchiveController.GetArchiveEvents((int)channelId, date);
        }

        internal static bool HasEvents(long channelId, DateTime fromDt, DateTime toDt)
        {
            return ArchiveController.HasEvents((int)channelId, fromDt, toDt);
        }

        internal static List<DateTime> GetEventsByDay(List<long> channels, DateTime fromDt, DateTime toDt)
        {
            // The channel list and range go unchanged to the controller, which returns the dates.
            return ArchiveController.GetEventsByDay(channels, fromDt, toDt);
        }
    }
}
