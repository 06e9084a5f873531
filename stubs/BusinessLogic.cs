// Stand-in for the product's business-logic and view-model libraries: the types and members that
// src/ uses. Stubs/ServerFile.cs implements the services on the XML file that describes the server.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using API;
using Entities.DeviceOriented;
using GARVOLIX_VSS.BusinessLogic.Archive.Interfaces;
using GARVOLIX_VSS.BusinessLogic.Repository.Interfaces;

namespace GARVOLIX_VSS.BusinessLogic
{
    public interface ISystemPerimeter
    {
        IList<IDevice> DeviceCollection { get; }
        IList<IDevice> RemovedDeviceCollection { get; }
        void RestoreDeviceList();
    }

    public static class ApplicationSettings
    {
        /// <summary>
        /// The extension of the files that the client exports.
        /// </summary>
        public const string ExportFileMask = ".exp";
    }
}

namespace GARVOLIX_VSS.BusinessLogic.Archive.Interfaces
{
    public interface IRecordFile
    {
        DateTime StartRecord { get; }
        DateTime? StopRecord { get; }
        string FilePath { get; }
        bool IsRemoved { get; }
    }

    public interface IArchiveEvent
    {
        long Id { get; }
        long ChannelId { get; }
        RecordEventType EventType { get; }
        DateTime StartTime { get; set; }
        DateTime? StopTime { get; set; }
        IList<IRecordFile> RecordFiles { get; set; }
    }

    public interface IArchiveController
    {
        IList<IArchiveEvent> GetArchiveEvents(int channelId, DateTime fromDt, DateTime toDt, RecordEventType? recordEventType);
        IList<IArchiveEvent> GetArchiveEvents(int channelId, DateTime date);
        bool HasEvents(int channelId, DateTime fromDt, DateTime toDt);
        List<DateTime> GetEventsByDay(List<long> channels, DateTime fromDt, DateTime toDt);
    }

    public interface IArchiveSettings
    {
        void Load();
    }
}

namespace GARVOLIX_VSS.BusinessLogic.Repository.Interfaces
{
    public interface IDeviceRepository
    {
        void Update(IDevice device);
    }

    public interface IRepositoryManager
    {
        IDeviceRepository DeviceRepository { get; }
    }
}

namespace GARVOLIX_VSS.BusinessLogic.Repository
{
    public class RepositoryManager : IRepositoryManager
    {
        public IDeviceRepository DeviceRepository
        {
            get { return new Stubs.DeviceRepository(); }
        }
    }
}

namespace GARVOLIX_VSS.BusinessLogic.SystemLog
{
    public interface ISystemLog
    {
    }
}

namespace GARVOLIX_VSS.BusinessLogic.Helpers
{
    public static class ValidateHelper
    {
        static readonly Regex InvalidSymbols = new Regex("[\\\\/:*?\"<>|]");

        public static bool IsMatchInvalidSymbols(string value)
        {
            return InvalidSymbols.IsMatch(value);
        }

        public static bool IsMatchAtLeastOneLetterOrNumber(string value)
        {
            foreach (var c in value)
            {
                if (char.IsLetterOrDigit(c))
                    return true;
            }
            return false;
        }
    }
}

namespace GARVOLIX_VSS.ViewModels.Controls.Utils
{
    public interface IBusyIndicatorViewModel
    {
    }
}
