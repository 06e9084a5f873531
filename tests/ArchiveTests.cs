using System;
using System.Collections.Generic;
using System.Linq;
using API;
using API.Records;
using Entities.DeviceOriented;
using GUI.Client;
using GUI.Client.Helpers;
using GUI.Client.Modules.ArchiveSystem;
using GUI.Client.Modules.ArchiveSystem.Data;
using GUI.Client.Modules.ArchiveSystemTime;
using GUI.Client.Modules.DriversDeviceTime;
using GUI.UiCore;
using Xunit;
using static Tests.Trees;

namespace Tests
{
    public class ArchiveTests
    {
        static readonly DateTime Day = new DateTime(2026, 3, 10);

        static string Event(int id, string type, string start, string stop, string files)
        {
            return string.Format("<event id='{0}' type='{1}' start='2026-03-10T{2}' {3}>{4}</event>", id, type, start, stop == null ? "" : "stop='2026-03-10T" + stop + "'", files);
        }

        static string File(string start, string stop, string path, bool removed = false)
        {
            return string.Format("<file start='2026-03-10T{0}' {1} path='{2}' removed='{3}' />", start, stop == null ? "" : "stop='2026-03-10T" + stop + "'", path, removed ? "true" : "false");
        }

        static string Record(string type, string start, string end)
        {
            return string.Format("<record type='{0}' start='2026-03-10T{1}' end='2026-03-10T{2}' />", type, start, end);
        }

        static readonly string Alarm = Event(1, "Alarm", "10:00:00", "10:01:00", File("10:00:00", "10:01:00", "/a/1.rva")) + Record("Alarm", "10:00:00", "10:01:00");

        /// <summary>
        /// Gate (current) with Cam1, which has events and recordings, and Cam2, which has none;
        /// Side (current, left the perimeter) and Old (removed, deleted) with one alarm each.
        /// </summary>
        static string WriteSample()
        {
            return WriteServer(
                Device(1, "Gate", "status='Working' added='2026-03-01T09:00:00'",
                    Channel(11, "Cam1",
                        Event(101, "Alarm", "08:00:00", "08:10:00", File("08:02:00", "08:10:00", "/a/101.rva")) +
                        Event(102, "Alarm", "12:00:00", null, File("12:20:00", "12:31:00", "/a/102b.rva") + File("12:00:00", "12:20:00", "/a/102a.rva")) +
                        Event(103, "Motion", "13:00:00", null, File("13:00:00", null, "/a/103.rva")) +
                        Event(104, "Handle", "15:00:00", "15:05:00", File("15:00:00", "15:05:00", "/a/104.rva", true)) +
                        Event(105, "Schedule", "00:00:00", "06:00:00", File("00:00:00", "06:00:00", "/a/105.rva")) +
                        Event(106, "Alarm", "07:00:00", "07:30:00", File("07:00:00", "07:30:00", "/a/106.rva")) +
                        Record("Schedule", "00:00:00", "06:00:00") + Record("Alarm", "08:00:00", "08:10:00") +
                        Record("Alarm", "09:00:00", "09:05:00") + Record("Manual", "16:00:00", "16:30:00")) +
                    Channel(12, "Cam2", "")) +
                Device(3, "Side", "status='DeleteFromPerimeter' added='2026-03-02T09:00:00'", Channel(31, "Cam1", Alarm)) +
                Device(2, "Old", "status='Deleted' added='2026-01-01T09:00:00' removed='2026-03-05T18:00:00'", Channel(21, "Cam1", Alarm)));
        }

        /// <summary>
        /// A channel of the sample that is coupled to no device.
        /// </summary>
        class LooseChannel : IChannel
        {
            readonly IChannel _channel;
            public LooseChannel(IChannel channel) { _channel = channel; }
            public long Id { get { return _channel.Id; } }
            public Guid ChannelGuid { get { return _channel.ChannelGuid; } }
            public string Name { get { return _channel.Name; } }
            public IDevice CoupledDevice { get { return null; } }
            public List<PlayBackDeviceRecord> QueryRecordFiles(DateTime from, DateTime to) { return _channel.QueryRecordFiles(from, to); }
        }

        static NodeViewData Loose(NodeViewData channel)
        {
            var data = (ChannelNodeData)channel.NodeData;
            return new NodeViewData(new ChannelNodeData(data.Name, new LooseChannel(data.Channel), Day), null, NodeStatus.Empty);
        }

        static List<NodeViewData> ChannelsOf(List<NodeViewData> devices)
        {
            return devices.SelectMany(Expand).ToList();
        }

        static List<NodeViewData> ArchiveTimeTree(List<NodeViewData> channelNodes, TimeSpan start)
        {
            return Expand(Root(new ArchiveSystemTimeModule(), ModuleBase.Tabs.ArchiveSystem, new Dictionary<string, object>
            {
                { ArchiveSystemTimeModule.ParameterKeys.ChannelNodes, channelNodes },
                { ArchiveSystemTimeModule.ParameterKeys.Date, Day },
                { ArchiveSystemTimeModule.ParameterKeys.TimeStart, start }
            }));
        }

        static List<NodeViewData> RecordingsTree(List<NodeViewData> channelNodes, TimeSpan start)
        {
            return Expand(Root(new DriversDeviceTimeModule(), ModuleBase.Tabs.DrivesDevice, new Dictionary<string, object>
            {
                { DriversDeviceTimeModule.ParameterKeys.ChannelNodes, channelNodes },
                { DriversDeviceTimeModule.ParameterKeys.Date, Day },
                { DriversDeviceTimeModule.ParameterKeys.TimeStart, start }
            }));
        }

        [Fact]
        public void DeviceTreeListsCurrentThenRemovedDevicesAndTheirChannels()
        {
            WriteSample();
            var devices = Devices(new ArchiveSystemModule(), Day);

            Assert.Equal(new[] { "Gate", "Side", "Old" }, Captions(devices));
            Assert.Equal(string.Format("Перечень оборудования: \n{0}", new DateTime(2026, 3, 1, 9, 0, 0)), devices[0].Hint);
            Assert.Equal(string.Format("Оборудование: {0} удалено", new DateTime(2026, 3, 5, 18, 0, 0)), devices[2].Hint);
            Assert.Equal(new[] { "ArchiveSystemModule.IconDevice", "ArchiveSystemModule.IconDeleteDevice" }, new[] { devices[0].NodeImageKey, devices[2].NodeImageKey });

            var channels = Expand(devices[0]);
            Assert.Equal(new[] { "Cam1", "Cam2" }, Captions(channels));
            Assert.Equal(Day, ((ChannelNodeData)channels[0].NodeData).Date);
        }

        [Fact]
        public void TreeWithoutRemovedDevicesNeitherReloadsNorListsRemovedOnes()
        {
            var path = WriteSample();
            Devices(new ArchiveSystemModule(), Day);
            System.IO.File.WriteAllText(path, System.IO.File.ReadAllText(path).Replace("'Gate'", "'Renamed'"));

            Assert.Equal(new[] { "Gate", "Side" }, Captions(Devices(new ArchiveSystemWithoutRemovedDevicesModule(), Day)));
        }

        [Fact]
        public void DeviceRenameIsValidatedAndSavedToTheRepository()
        {
            var path = WriteSample();
            var device = (DeviceNodeData)Devices(new ArchiveSystemModule(), Day)[0].NodeData;

            Assert.Equal("Resources.FieldIsEmptyNotWhiteSpace", device.Validate(" "));
            Assert.Equal("Resources.ValidationErrorPattern", device.Validate("Gate/2"));
            Assert.Equal("Resources.AtLeastOneLetterOrNumber", device.Validate("--"));
            Assert.Null(device.Validate("North gate"));

            device.Save("North gate");
            Assert.Equal("North gate", device.Name);
            Assert.Equal("North gate", Devices(new ArchiveSystemModule(), Day)[0].Caption);

            // An unchanged name does not reach the repository, which would need the file.
            System.IO.File.Delete(path);
            device.Save("North gate");
        }

        [Fact]
        public void ArchiveTimeTreeOfDevicesGroupsTheirChannelsEventsByType()
        {
            WriteSample();
            var tree = ArchiveTimeTree(Devices(new ArchiveSystemModule(), Day), TimeSpan.Zero);

            Assert.Equal(new[] { "Gate:Cam1", "Side:Cam1", "Old:Cam1" }, Captions(tree));
            Assert.Equal(new[] { "плановые (1)", "тревоги (3)" }, Captions(tree[0].Nodes));

            var alarms = tree[0].Nodes[1];
            Assert.IsType<NodeViewDataFakeLoad>(Assert.Single(alarms.Nodes));
            var times = Expand(alarms);
            Assert.Equal("тревоги (3)", alarms.Caption);
            Assert.Equal(new[] { "07:00:00 - 07:30:00", "08:02:00 - 08:10:00", "12:00:00 - 12:31:00" }, Captions(times));

            var play = (INodeDataPlay)times[2].NodeData;
            Assert.Equal("/a/102a.rva", play.Path);
            Assert.Equal("Gate:Cam1  " + Day.ToShortDateString(), play.FileName);
            Assert.Equal(Day.AddHours(12).AddMinutes(31), play.StopTime);
            Assert.Equal("Gate_Cam1", play.DeviceChannelName);
            Assert.Equal(11, ((INodeExportChannel)times[2].NodeData).Channel.Id);

            // An event with no file list has no path.
            var ev = ((GUI.Client.Modules.ArchiveSystemTime.Data.TimeNodeData)times[0].NodeData).Event;
            ev.RecordFiles = null;
            Assert.Equal("", new GUI.Client.Modules.ArchiveSystemTime.Data.TimeNodeData(null, ev).Path);
        }

        [Fact]
        public void ArchiveTimeTreeOfChannelsKeepsToTheWindow()
        {
            WriteSample();
            var devices = Devices(new ArchiveSystemModule(), Day);
            var channels = ChannelsOf(devices);
            var tree = ArchiveTimeTree(channels, new TimeSpan(6, 30, 0));

            Assert.Equal(new[] { "Gate:Cam1", "Side:Cam1", "Old:Cam1" }, Captions(tree));
            Assert.Equal(new[] { "тревоги (3)" }, Captions(tree[0].Nodes));

            // Beside a device, a channel of a device out of the perimeter is left out.
            var mixed = new List<NodeViewData> { devices[0], channels.Single(c => ((ChannelNodeData)c.NodeData).Channel.Id == 31) };
            Assert.Equal(new[] { "Gate:Cam1" }, Captions(ArchiveTimeTree(mixed, TimeSpan.Zero)));

            // A channel coupled to no device is left out too.
            var loose = Loose(channels[0]);
            Assert.Empty(ArchiveTimeTree(new List<NodeViewData> { loose }, TimeSpan.Zero));
            Assert.Equal(new[] { "Gate:Cam1" }, Captions(ArchiveTimeTree(new List<NodeViewData> { devices[0], loose }, TimeSpan.Zero)));
        }

        [Fact]
        public void RecordingsTreeOfDevicesGroupsTheRecordsKeptOnThem()
        {
            WriteSample();
            var tree = RecordingsTree(Devices(new ArchiveSystemModule(), Day), TimeSpan.Zero);

            Assert.Equal(new[] { "Gate:Cam1", "Side:Cam1", "Old:Cam1" }, Captions(tree));
            Assert.Equal(4, ((INodeExportRecords)tree[0].NodeData).Records.Count);
            Assert.Equal(new[] { "плановые [1]", "тревоги [2]", "действия [1]" }, Captions(tree[0].Nodes));

            var alarms = tree[0].Nodes[1];
            Assert.All(((INodeExportRecords)alarms.NodeData).Records, r => Assert.Equal(RecordEventType.Alarm, r.NetRecordFileInfo.RecordEventType));
            var times = Expand(alarms);
            Assert.Equal(new[] { "08:00:00 - 08:10:00", "09:00:00 - 09:05:00" }, Captions(times));
            var record = ((INodeExportRecord)times[1].NodeData).Record;
            Assert.Equal(Day.AddHours(9), record.NetRecordFileInfo.StartTime);
            Assert.Equal(Day.AddHours(9), ((INodeDataPlay)times[1].NodeData).StartTime);
        }

        [Fact]
        public void RecordingsTreeOfChannelsSkipsDeletedDevices()
        {
            WriteSample();
            var devices = Devices(new ArchiveSystemModule(), Day);
            var channels = ChannelsOf(devices);
            var tree = RecordingsTree(channels, new TimeSpan(6, 30, 0));

            Assert.Equal(new[] { "Gate:Cam1", "Side:Cam1" }, Captions(tree));
            Assert.Equal(new[] { "тревоги [2]", "действия [1]" }, Captions(tree[0].Nodes));

            // A channel coupled to no device, and beside a device an entry with no node data, are
            // left out.
            var loose = Loose(channels[0]);
            Assert.Empty(RecordingsTree(new List<NodeViewData> { loose }, TimeSpan.Zero));
            Assert.Equal(new[] { "Gate:Cam1" }, Captions(RecordingsTree(new List<NodeViewData> { devices[0], loose, new NodeViewDataFakeLoad() }, TimeSpan.Zero)));
        }

        [Fact]
        public void EventFileIntersectionKeepsPlayableEventsWithTheirFilesTimes()
        {
            WriteSample();
            var alarms = EventFileIntersection.ExecuteIntersection(11, Day, Day.AddDays(1), RecordEventType.Alarm);

            Assert.Equal(new long[] { 106, 101, 102 }, alarms.Select(e => e.Id));
            Assert.Equal(Day.AddHours(8).AddMinutes(2), alarms[1].StartTime);
            Assert.Equal(Day.AddHours(12).AddMinutes(31), alarms[2].StopTime);
            // A single open file, and only removed files.
            Assert.Empty(EventFileIntersection.ExecuteIntersection(11, Day, Day.AddDays(1), RecordEventType.Motion));
            Assert.Empty(EventFileIntersection.ExecuteIntersection(11, Day, Day.AddDays(1), RecordEventType.Handle));
        }

        [Fact]
        public void ArchiveIsAskedForEventsAndTheirDays()
        {
            WriteSample();

            Assert.True(EventFileIntersection.HasEvents(11, Day.AddHours(7), Day.AddHours(8)));
            Assert.False(EventFileIntersection.HasEvents(12, Day, Day.AddDays(1)));
            Assert.Equal(new[] { Day }, EventFileIntersection.GetEventsByDay(new List<long> { 11, 12 }, Day.AddDays(-2), Day.AddDays(1).AddTicks(-1)));
        }
    }
}
