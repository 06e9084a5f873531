// Stand-in for the surveillance server and the devices: one XML file, named by the environment
// variable GUI_SERVER_FILE, holds the devices, their channels, each channel's archive events with
// their record files, and the recordings kept on the devices (sample: stubs/sample/server.xml).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using API;
using API.Records;
using Entities.DeviceOriented;
using GARVOLIX_VSS.BusinessLogic;
using GARVOLIX_VSS.BusinessLogic.Archive.Interfaces;
using GARVOLIX_VSS.BusinessLogic.Repository.Interfaces;
using GARVOLIX_VSS.BusinessLogic.SystemLog;

namespace Stubs
{
    static class ServerFile
    {
        public const string Variable = "GUI_SERVER_FILE";

        public static string Path
        {
            get { return Environment.GetEnvironmentVariable(Variable); }
        }

        public static XDocument Load()
        {
            return XDocument.Load(Path);
        }

        public static bool Overlaps(DateTime start, DateTime? stop, DateTime from, DateTime to)
        {
            return start <= to && (stop ?? DateTime.MaxValue) >= from;
        }
    }

    class Device : IDevice
    {
        public Device(XElement e)
        {
            Id = (long)e.Attribute("id");
            DeviceGuid = (Guid)e.Attribute("guid");
            Name = (string)e.Attribute("name");
            Status = (DeviceStatuses)Enum.Parse(typeof(DeviceStatuses), (string)e.Attribute("status"));
            AdditionDate = (DateTime?)e.Attribute("added");
            RemovalDate = (DateTime?)e.Attribute("removed");
            Channels = e.Elements("channel").Select(c => (IChannel)new Channel(c, this)).ToList();
        }

        public long Id { get; private set; }
        public Guid DeviceGuid { get; private set; }
        public string Name { get; set; }
        public DeviceStatuses Status { get; private set; }
        public DateTime? AdditionDate { get; private set; }
        public DateTime? RemovalDate { get; private set; }
        public IList<IChannel> Channels { get; private set; }
    }

    class Channel : IChannel
    {
        readonly List<NetRecordFileInfo> _records;

        public Channel(XElement e, IDevice device)
        {
            Id = (long)e.Attribute("id");
            ChannelGuid = (Guid)e.Attribute("guid");
            Name = (string)e.Attribute("name");
            CoupledDevice = device;
            _records = e.Elements("record").Select(r => new NetRecordFileInfo
            {
                RecordEventType = (RecordEventType)Enum.Parse(typeof(RecordEventType), (string)r.Attribute("type")),
                StartTime = (DateTime)r.Attribute("start"),
                EndTime = (DateTime)r.Attribute("end")
            }).ToList();
        }

        public long Id { get; private set; }
        public Guid ChannelGuid { get; private set; }
        public string Name { get; private set; }
        public IDevice CoupledDevice { get; private set; }

        public List<PlayBackDeviceRecord> QueryRecordFiles(DateTime from, DateTime to)
        {
            return _records.Where(r => ServerFile.Overlaps(r.StartTime, r.EndTime, from, to))
                .Select(r => new PlayBackDeviceRecord { NetRecordFileInfo = r }).ToList();
        }
    }

    class RecordFile : IRecordFile
    {
        public DateTime StartRecord { get; set; }
        public DateTime? StopRecord { get; set; }
        public string FilePath { get; set; }
        public bool IsRemoved { get; set; }
    }

    class ArchiveEvent : IArchiveEvent
    {
        public ArchiveEvent(XElement e)
        {
            Id = (long)e.Attribute("id");
            ChannelId = (long)e.Parent.Attribute("id");
            EventType = (RecordEventType)Enum.Parse(typeof(RecordEventType), (string)e.Attribute("type"));
            StartTime = (DateTime)e.Attribute("start");
            StopTime = (DateTime?)e.Attribute("stop");
            RecordFiles = e.Elements("file").Select(f => (IRecordFile)new RecordFile
            {
                StartRecord = (DateTime)f.Attribute("start"),
                StopRecord = (DateTime?)f.Attribute("stop"),
                FilePath = (string)f.Attribute("path"),
                IsRemoved = (bool?)f.Attribute("removed") ?? false
            }).ToList();
        }

        public long Id { get; private set; }
        public long ChannelId { get; private set; }
        public RecordEventType EventType { get; private set; }
        public DateTime StartTime { get; set; }
        public DateTime? StopTime { get; set; }
        public IList<IRecordFile> RecordFiles { get; set; }
    }

    public class SystemPerimeter : ISystemPerimeter
    {
        public SystemPerimeter()
        {
            RestoreDeviceList();
        }

        public IList<IDevice> DeviceCollection { get; private set; }
        public IList<IDevice> RemovedDeviceCollection { get; private set; }

        public void RestoreDeviceList()
        {
            var devices = ServerFile.Load().Root.Elements("device").Select(e => new Device(e)).ToList();
            DeviceCollection = devices.Where(d => !d.RemovalDate.HasValue).ToList<IDevice>();
            RemovedDeviceCollection = devices.Where(d => d.RemovalDate.HasValue).ToList<IDevice>();
        }
    }

    public class ArchiveController : IArchiveController
    {
        /// <summary>
        /// New event objects on every call, those of the channel (and of the type, if given) that
        /// overlap [fromDt, toDt].
        /// </summary>
        public IList<IArchiveEvent> GetArchiveEvents(int channelId, DateTime fromDt, DateTime toDt, RecordEventType? recordEventType)
        {
            return Events(new List<long> { channelId })
                .Where(ev => (recordEventType == null || ev.EventType == recordEventType) && ServerFile.Overlaps(ev.StartTime, ev.StopTime, fromDt, toDt))
                .ToList<IArchiveEvent>();
        }

        public IList<IArchiveEvent> GetArchiveEvents(int channelId, DateTime date)
        {
            return GetArchiveEvents(channelId, date.Date, date.Date.AddDays(1).AddTicks(-1), null);
        }

        public bool HasEvents(int channelId, DateTime fromDt, DateTime toDt)
        {
            return GetArchiveEvents(channelId, fromDt, toDt, null).Count > 0;
        }

        public List<DateTime> GetEventsByDay(List<long> channels, DateTime fromDt, DateTime toDt)
        {
            var events = Events(channels);
            var days = new List<DateTime>();
            for (var day = fromDt.Date; day <= toDt; day = day.AddDays(1))
            {
                var dayEnd = day.AddDays(1).AddTicks(-1);
                if (events.Any(ev => ServerFile.Overlaps(ev.StartTime, ev.StopTime, day < fromDt ? fromDt : day, dayEnd > toDt ? toDt : dayEnd)))
                    days.Add(day);
            }
            return days;
        }

        static List<ArchiveEvent> Events(List<long> channels)
        {
            return ServerFile.Load().Descendants("channel")
                .Where(c => channels.Contains((long)c.Attribute("id")))
                .SelectMany(c => c.Elements("event"))
                .Select(e => new ArchiveEvent(e)).ToList();
        }
    }

    public class DeviceRepository : IDeviceRepository
    {
        /// <summary>
        /// Writes the device's name into the file.
        /// </summary>
        public void Update(IDevice device)
        {
            var doc = ServerFile.Load();
            doc.Root.Elements("device").First(e => (long)e.Attribute("id") == device.Id).SetAttributeValue("name", device.Name);
            doc.Save(ServerFile.Path);
        }
    }

    public class ArchiveSettings : IArchiveSettings
    {
        public void Load()
        {
        }
    }

    public class SystemLog : ISystemLog
    {
    }
}
