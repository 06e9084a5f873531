/*
 * Builds the tree for the device time view. A root request whose tree parameters hold a list of
 * channel or device nodes yields one node for each channel that has recordings in the date and
 * time window. GetNodes then calls itself on each new channel node to attach its record-type
 * children straight away. Expanding a record-type node later yields one leaf per recording of that
 * type. The window is read from the tree parameters on every call, and every call queries the
 * channel's record files again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using API;
using API.Records;
using GUI.Client.Modules.DriversDeviceTime.Data;
using Entities.DeviceOriented;
using GUI.UiCore;
using ArchiveChannelNodeData = GUI.Client.Modules.ArchiveSystem.Data.ChannelNodeData;
using DeviceNodeData = GUI.Client.Modules.ArchiveSystem.Data.DeviceNodeData;

namespace GUI.Client.Modules.DriversDeviceTime
{
    public class BasicScenario : NodeProviderBase
    {
        /// <summary>
        /// The checks run in a fixed order: a channel node gives record types, a record-type node
        /// gives recordings, a channel list with no device entries gives channels, and a list with
        /// any device entry gives channels from both kinds of entry. Anything else returns an empty
        /// collection.
        /// </summary>
        public override ObservableCollection<NodeViewData> GetNodes(NodeViewData nodeViewData)
        {
            var result = new List<NodeViewData>();
            var providerData = nodeViewData.ProviderData;
            var channelNodes = providerData.TreeCreateParameters.GetParameter<List<NodeViewData>>(DriversDeviceTimeModule.ParameterKeys.ChannelNodes);
            // The list is read once and then cleared in the shared parameters. Later calls on the
            // same parameters only produce children for channel or record-type nodes.
            providerData.TreeCreateParameters.Parameters[DriversDeviceTimeModule.ParameterKeys.ChannelNodes] = null;

            var date = providerData.TreeCreateParameters.GetParameter<DateTime>(DriversDeviceTimeModule.ParameterKeys.Date);
            var start = providerData.TreeCreateParameters.GetParameter<TimeSpan>(DriversDeviceTimeModule.ParameterKeys.TimeStart);
            var end = providerData.TreeCreateParameters.GetParameter<TimeSpan>(DriversDeviceTimeModule.ParameterKeys.TimeEnd);
            // With no parameters at all, the window runs from a start of zero to 24 hours on
            // today's date, and both ends are built with DateTimeHelper.NewDate.
            if(date == default(DateTime)) date = DateTime.Now;
            if(end == default(TimeSpan)) end = new TimeSpan(24, 0, 0);

            if(nodeViewData.NodeData is ChannelNodeData)
            {
                var nodeData = nodeViewData.NodeData as ChannelNodeData;

                DateTime dateStart = DateTimeHelper.NewDate(date, start);
                DateTime dateEnd = DateTimeHelper.NewDate(date, end);

                // The records are queried once here and then filtered per type by the calls below.
                var files = nodeData.Channel.QueryRecordFiles(dateStart, dateEnd);

                // These four calls fix the order of the children: schedule, alarm, motion, then
                // manual. A type with no files adds no node.
                AddRecordTypeNodeData(RecordEventType.Schedule, nodeData.Channel, files, providerData, result);//расписание
                AddRecordTypeNodeData(RecordEventType.Alarm, nodeData.Channel, files, providerData, result);//тревоги
                AddRecordTypeNodeData(RecordEventType.Motion, nodeData.Channel, files, providerData, result);//движение
                AddRecordTypeNodeData(RecordEventType.Manual, nodeData.Channel, files, providerData, result);//действия

            }

            else if(nodeViewData.NodeData is RecordTypeNodeData)
            {
                var nodeData = nodeViewData.NodeData as RecordTypeNodeData;

                DateTime dateStart = DateTimeHelper.NewDate(date, start);
                DateTime dateEnd = DateTimeHelper.NewDate(date, end);

                // This branch queries the channel again instead of reading nodeData.Records. The
                // leaves therefore match the archive at expand time, not at the time the
                // record-type node was built.
                var files = nodeData.Channel.QueryRecordFiles(dateStart, dateEnd);

                var filesRecordType = files.Where(file => file.NetRecordFileInfo.RecordEventType == nodeData.VideoType);

                foreach (var file in filesRecordType)
                {
                    var timeNodeData = new TimeNodeData(nodeData.Channel, file);
                    // Recordings are leaves and are created with Empty status.
                    result.Add(new NodeViewData(timeNodeData, providerData, NodeStatus.Empty));
                }
            }

            else if(channelNodes != null && !IsDeviceNode(channelNodes))
            {
                foreach(var channelNode in channelNodes)
                {
                    if(channelNode.NodeData is ArchiveChannelNodeData) //каналы
                    {
                        var node = (ArchiveChannelNodeData)channelNode.NodeData;
                        // Channels with no device or whose device is marked deleted are left out.
                        if (node.Channel == null || node.Channel.CoupledDevice == null || node.Channel.CoupledDevice.Status == DeviceStatuses.Deleted)//ошибка
                            continue;

                        List<PlayBackDeviceRecord> files;
                        // A channel is added only if at least one record falls in the window. Its
                        // caption takes the form "DeviceName:ChannelName".
                        if (ChannelHasRecords(node.Channel, DateTimeHelper.NewDate(date, start), DateTimeHelper.NewDate(date, end), out files))
                        {
                            string name = string.Format("{0}:{1}", node.Channel.CoupledDevice.Name, node.Name);
                            var channelNodeData = new ChannelNodeData(name, node.Channel, date, files);
                            var nodeChannel = new NodeViewData(channelNodeData, nodeViewData.ProviderData, NodeStatus.ExpandedWithChildren);
                            result.Add(nodeChannel);
                        }
                    }
                }

                // At this point the result holds only channel nodes. Each one goes through the
                // first branch of GetNodes to get its record-type children. No duplicate check is
                // made in this branch.
                foreach (var viewData in result)
                {
                    viewData.Nodes.AddRange(GetNodes(viewData));//добавление TypeRecord
                }

            }

            else if(channelNodes != null && IsDeviceNode(channelNodes))
            {
                foreach(var channelDeviceNode in channelNodes)
                {
                    List<PlayBackDeviceRecord> files;
                    // A true result means the entry was a channel entry and has been fully
                    // handled, even if it was skipped. A false result lets the entry be tried as a
                    // device below.
                    if (AddChannel(result, channelDeviceNode, nodeViewData.ProviderData, date, start, end, out files)) continue;
                    
                    //если проигрыватель создан из ноды ChannelNodes типа DeviceNode, то просматриваются все каналы для выбранного устройства

                    if (!(channelDeviceNode.NodeData is DeviceNodeData))
                        continue;

                    var deviceNode = (DeviceNodeData)channelDeviceNode.NodeData;

                    foreach(var channel in deviceNode.Device.Channels)
                    {
                        // Every channel of the device that has records in the window is
                        // considered. The coupled-device checks used for channel entries are not
                        // applied here.
                        if (ChannelHasRecords(channel, DateTimeHelper.NewDate(date, start), DateTimeHelper.NewDate(date, end), out files))
                        {
                            string name = string.Format("{0}:{1}", deviceNode.Device.Name, channel.Name);
                            var channelNodeData = new ChannelNodeData(name, channel, date, files);
                            // A channel already in the result, whether from a direct channel entry
                            // or an earlier device, is not added again. This check only looks at
                            // nodes added so far, and AddChannel covers the opposite order.
                            if (result.Exists(res => res.NodeData != null && res.NodeData.EqualsTo(channelNodeData))) continue;
                            var nodeChannel = new NodeViewData(channelNodeData, nodeViewData.ProviderData, NodeStatus.ExpandedWithChildren);
                            result.Add(nodeChannel);
                        }
                    }
                }

                foreach (var viewData in result)
                {
                    viewData.Nodes.AddRange(GetNodes(viewData));//добавление TypeRecord
                }
            }

            return result.ToObservableCollection();
        }

        /// <summary>
        /// Picks the caption resource for the type, skips the type if it has no files, and adds a
        /// record-type node that holds only that type's files. A type outside the four cases keeps
        /// an empty caption.
        /// </summary>
        private void AddRecordTypeNodeData(RecordEventType type, IChannel channel, IEnumerable<PlayBackDeviceRecord> files, NodeProviderData providerData, List<NodeViewData> result)
        {
            string name = string.Empty;
            switch(type)
            {
                case RecordEventType.Schedule: name = DriversDeviceTimeResource.StatusSchedule; break;
                case RecordEventType.Alarm: name = DriversDeviceTimeResource.StatusAlarm; break;
                case RecordEventType.Motion: name = DriversDeviceTimeResource.StatusMove; break;
                case RecordEventType.Manual: name = DriversDeviceTimeResource.StatusHandle; break;
            }

            int count = GetCountFiles(files, type);
            if (count == 0)
                return;

            // The node data is built before the count is formatted in. Its Name, which EqualsTo
            // and NodeCaption use, keeps the raw resource text.
            var nodeData = new RecordTypeNodeData(channel, name, type, GetFiles(files, type));
            // The resource text is used as a format string with the count as {0}. For example, a
            // text such as "Alarm ({0})" with 3 files becomes "Alarm (3)".
            name = string.Format(name, count);

            var recordTypeNode = new NodeViewData(name, nodeData.NodeHint, nodeData.NodeImageKey, providerData, GetStatusNode(count), nodeData);
            result.Add(recordTypeNode);
        }

        /// <summary>
        /// Returns Empty when the count is zero or less, and CollapsedWithFakeNode otherwise.
        /// AddRecordTypeNodeData returns early on zero, so from there the Empty case is not
        /// reached.
        /// </summary>
        private static NodeStatus GetStatusNode(int countRecord)
        {
            if(countRecord <= 0)
                return NodeStatus.Empty;

            return NodeStatus.CollapsedWithFakeNode;
        }

        /// <summary>
        /// Returns true for any archive channel node, including a skipped one with no device or a
        /// deleted device, and false otherwise so the caller tries the device path. files is always
        /// assigned.
        /// </summary>
        private bool AddChannel(List<NodeViewData> result, NodeViewData channelDeviceNode, NodeProviderData providerData, DateTime date, TimeSpan start, TimeSpan end, out List<PlayBackDeviceRecord> files)
        {
            // The list is assigned first so the out parameter is set on every return path,
            // including skipped entries.
            files = new List<PlayBackDeviceRecord>();
            if (channelDeviceNode.NodeData is ArchiveChannelNodeData)
            {
                var node = (ArchiveChannelNodeData)channelDeviceNode.NodeData;
                // A channel with no device, or whose device is deleted, counts as handled. It
                // returns true without being added.
                if (node.Channel == null || node.Channel.CoupledDevice == null || node.Channel.CoupledDevice.Status == DeviceStatuses.Deleted)//ошибка
                    return true;

                files = node.Channel.QueryRecordFiles(
                    DateTimeHelper.NewDate(date, start),
                    DateTimeHelper.NewDate(date, end));

                string name = string.Format("{0}:{1}", node.Channel.CoupledDevice.Name, node.Name);
                var channelNodeData = new ChannelNodeData(name, node.Channel, date, files);
                NodeViewData channelNode = new NodeViewData(channelNodeData, providerData, NodeStatus.ExpandedWithChildren);
                // The node is not added if an equal node is already in the result, or if the
                // channel has no files in the window.
                var nodeExist = result.Find(res => res.NodeData != null && res.NodeData.EqualsTo(channelNode.NodeData));
                if (nodeExist == null)
                {
                    if(files.Count > 0)
                        result.Add(channelNode);
                }
                return true;
            }
            return false;
        }

        private int GetCountFiles(IEnumerable<PlayBackDeviceRecord> files, RecordEventType type)
        {
            // Counts the files whose record event type equals the given type.
            return files.Count(file => file.NetRecordFileInfo.RecordEventType == type);
        }

        private List<PlayBackDeviceRecord> GetFiles(IEnumerable<PlayBackDeviceRecord> files, RecordEventType type)
        {
            // Makes a new list of the files of the given type, which the record-type node then
            // keeps.
            return files.Where(file => file.NetRecordFileInfo.RecordEventType == type).ToList();
        }

        private bool ChannelHasRecords(IChannel channel, DateTime dateStart, DateTime dateEnd, out List<PlayBackDeviceRecord> files)
        {
            // Always queries and assigns the files. The result is true when at least one record
            // was returned.
            files = channel.QueryRecordFiles(dateStart, dateEnd);
            return files.Count > 0;
        }

        /// <summary>
        /// A single device entry is enough to send a mixed list down the device branch. A null list
        /// returns false.
        /// </summary>
        private bool IsDeviceNode(IEnumerable<NodeViewData> deviceNodes)
        {
            if (deviceNodes == null)
                return false;
            return deviceNodes.Any(node => node.NodeData is DeviceNodeData);
        }

        /// <summary>
        /// Fixed identifier of this provider.
        /// </summary>
        public override string ID
        {
            get { return "DriversDeviceTimeModule.BasicScenario"; }
        }
    }
}
