/*
 * Exercises the core tree types against small data files and hand-built node data. Node data
 * identity is checked through ItemData's equality helper and its comparer, so records count as the
 * same node only when that comparer says so. TreeCreateParameters is read, cloned and updated. The
 * date helpers are traced on one fixed timestamp. NodeViewData is checked for copying caption and
 * icon from its node data and for its placeholder child. DataContainer is checked to hand back its
 * data after a binary round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using API;
using API.Records;
using Entities.DeviceOriented;
using GUI.Client;
using GUI.Client.Modules.ArchiveSystem;
using GUI.Client.Modules.FileSystem;
using GUI.Client.Modules.FileSystem.Data;
using GUI.Client.TreeBuilding;
using GUI.UiCore;
using Xunit;
using static Tests.Trees;
using RecordNodeData = GUI.Client.Modules.DriversDeviceTime.Data.TimeNodeData;

namespace Tests
{
    public class CoreTests
    {
        [Fact]
        public void NodeIdentityFollowsEachNodeDatasEqualsToAndHash()
        {
            // Both devices share a name and attributes, so only their id and guid tell them apart.
            WriteServer(Device(1, "Gate", "status='Working'", "") + Device(2, "Gate", "status='Working'", ""));
            // Two separate module instances read the same file, so the equality checks below
            // compare data read twice rather than one object with itself.
            var devices = Devices(new ArchiveSystemModule(), DateTime.Today).Select(n => n.NodeData).ToList();
            var again = Devices(new ArchiveSystemModule(), DateTime.Today).Select(n => n.NodeData).ToList();

            Assert.True(ItemData.CheckEquality(devices[0], again[0]));
            Assert.False(ItemData.CheckEquality(devices[0], devices[1]));
            // A different node data type is never equal. Null against a value is unequal, while
            // two nulls are equal, and two fresh ComputerNodeData are equal.
            Assert.False(ItemData.CheckEquality(devices[0], new ComputerNodeData()));
            Assert.False(ItemData.CheckEquality(devices[0], null));
            Assert.True(ItemData.CheckEquality(null, null));
            Assert.True(ItemData.CheckEquality(new ComputerNodeData(), new ComputerNodeData()));

            var record = new PlayBackDeviceRecord { NetRecordFileInfo = new NetRecordFileInfo { RecordEventType = RecordEventType.Alarm } };
            var other = new PlayBackDeviceRecord { NetRecordFileInfo = new NetRecordFileInfo { RecordEventType = RecordEventType.Alarm } };
            // Under the comparer the two devices read as "1" merge and "2" stays apart, giving 2
            // items; for the count of 5, the five record and folder entries must form 3 distinct
            // items.
            var set = new HashSet<ItemData>(ItemData.GetComparer())
            {
                devices[0], again[0], devices[1],
                new RecordNodeData(null, record), new RecordNodeData(null, record), new RecordNodeData(null, other),
                new FolderNodeData(new DirectoryInfo("/tmp")), new FolderNodeData(new DirectoryInfo("/tmp"))
            };
            Assert.Equal(5, set.Count);
        }

        [Fact]
        public void TreeParametersAreReadTypedClonedAndUpdated()
        {
            var parameters = new TreeCreateParameters(new Dictionary<string, object> { { "a", 1 }, { "d", DateTime.Today } });

            Assert.Equal(1, parameters.GetParameter("a"));
            // A missing key gives null rather than throwing.
            Assert.Null(parameters.GetParameter("x"));
            Assert.Equal(DateTime.Today, parameters.GetParameter<DateTime>("d"));
            // "a" holds a boxed int, and the typed read asked for long, so it gives default 0
            // instead of converting the 1.
            Assert.Equal(0L, parameters.GetParameter<long>("a"));

            // The clone owns its own dictionary, so writing to it leaves the original at 1.
            var clone = parameters.Clone();
            clone.Parameters["a"] = 2;
            Assert.Equal(1, parameters.GetParameter("a"));

            // With false only existing keys change, so "a" becomes 3, "b" is dropped and the key
            // order stays a, d.
            parameters.UpdateParameters(new Dictionary<string, object> { { "a", 3 }, { "b", 4 } }, false);
            Assert.Equal(new[] { "a", "d" }, parameters.Parameters.Keys);
            Assert.Equal(3, parameters.GetParameter("a"));
            // With true, keys not yet present are added.
            parameters.UpdateParameters(new Dictionary<string, object> { { "b", 4 } }, true);
            Assert.Equal(4, parameters.GetParameter("b"));
        }

        [Fact]
        public void DatesAreBuiltAndCutToTheDay()
        {
            var date = new DateTime(2026, 1, 31, 10, 0, 0, 500);

            // NewDate starts from midnight of the day and adds the span, dropping time and
            // milliseconds: Jan 31 00:00 + 25 h = Feb 1 01:00.
            Assert.Equal(new DateTime(2026, 2, 1, 1, 0, 0), date.NewDate(new TimeSpan(25, 0, 0)));
            // DateAddTime adds to the full value: 10:00:00.500 + 15 h = Feb 1 01:00:00.500.
            Assert.Equal(new DateTime(2026, 2, 1, 1, 0, 0, 500), date.DateAddTime(new TimeSpan(15, 0, 0)));
            Assert.Equal(new DateTime(2026, 1, 31), date.DayStartDate());
            Assert.Equal(new DateTime(2026, 1, 31, 23, 59, 59, 999), date.DayEndDate());
            Assert.Equal(new DateTime(2026, 1, 31, 10, 0, 0), date.DayClearMilliseconds());
            // Days are dropped along with milliseconds: 1.02:03:04.500 becomes 02:03:04.
            Assert.Equal(new TimeSpan(2, 3, 4), new TimeSpan(1, 2, 3, 4, 500).TimeClearMilliseconds());

            // A value on the same day as the limit, or on an earlier day, comes back unchanged.
            Assert.Equal(new DateTime(2026, 1, 31, 12, 0, 0), new DateTime(2026, 1, 31, 12, 0, 0).CheckDayEndDate(date));
            Assert.Equal(new DateTime(2026, 1, 30), new DateTime(2026, 1, 30).CheckDayEndDate(date));
            // A later day, in the next month too, is cut back to the end of the day.
            Assert.Equal(date.DayEndDate(), new DateTime(2026, 2, 1, 2, 0, 0).CheckDayEndDate(date));

            // The end lies on the next day, so the constructor cuts it to 23:59:59.999 on the
            // start's day, while the start keeps its milliseconds.
            var time = new VideoTime(RecordEventType.Alarm, date, new DateTime(2026, 2, 1, 2, 0, 0));
            Assert.Equal(date.DayEndDate(), time.End);
            Assert.Equal(date, time.Start);
        }

        /// <summary>
        /// Test node data whose image key can change after a view node has been built on it.
        /// </summary>
        class LampNodeData : NodeDataBase
        {
            string _key = "off";
            public override string NodeImageKey { get { return _key; } }
            public override string NodeCaption { get { return "lamp"; } }

            public void Switch()
            {
                _key = "on";
                // Raising the event is what lets a NodeViewData already built on this data show
                // the new key.
                RaiseOnNodeImageKeyChanged(new NodeImageKeyEventArgs(_key));
            }
        }

        [Fact]
        public void NodeViewTakesItsLooksFromTheNodeDataAndHoldsThePlaceholder()
        {
            var lamp = new LampNodeData();
            // CollapsedWithFakeNode gives the view exactly one placeholder child until it is
            // expanded.
            var node = new NodeViewData(lamp, null, NodeStatus.CollapsedWithFakeNode);

            // The hint takes the caption's text.
            Assert.Equal(new[] { "lamp", "lamp", "off" }, new[] { node.Caption, node.Hint, node.NodeImageKey });
            lamp.Switch();
            Assert.Equal("on", node.NodeImageKey);
            Assert.IsType<NodeViewDataFakeLoad>(Assert.Single(node.Nodes));
            Assert.Empty(new NodeViewData(lamp, null, NodeStatus.Empty).Nodes);

            // The file system provider does not know this node data type, so it reports
            // NotSupported instead of throwing.
            var provider = new FileSystemModule().GetNodeProvider(ModuleBase.Tabs.FileSystem);
            Assert.Equal(GetNodeResult.Result.NotSupported, provider.GetNode(new GetNodeParams(null, lamp)).Type);
        }

        [Fact]
        public void DataContainerCarriesItsDataThroughSerialization()
        {
            var data = new ComputerNodeData();
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, new DataContainer(data));
                stream.Position = 0;
                // Same, not Equal: the round trip must hand back the very instance that was
                // wrapped.
                Assert.Same(data, ((DataContainer)formatter.Deserialize(stream)).Data);
            }
        }
    }
}
