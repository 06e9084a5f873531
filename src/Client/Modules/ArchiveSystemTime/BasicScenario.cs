/*
 * Builds the archive-by-time tree. From a list of selected device and channel nodes it makes one
 * node per channel that has any recording in the chosen window. Under each channel it adds one
 * node per recording type with events, and under each of those one node per matching record.
 * GetNodes reads the selection once and clears it, then recurses into its own channel results, so
 * each channel's record-type children are filled in the same call. Every presence check and count
 * is an EventFileIntersection query over the channel Id, the window and a record type.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using API;
using Entities;

using GUI.UiCore;
using GUI.Client;
using GUI.Client.Helpers;
using GUI.Client.Modules.ArchiveSystemTime.Data;

using DeviceNodeData = GUI.Client.Modules.ArchiveSystem.Data.DeviceNodeData;
using DeviceChannelNodeData = GUI.Client.Modules.ArchiveSystem.Data.ChannelNodeData;

namespace GUI.Client.Modules.ArchiveSystemTime
{
    public class BasicScenario : NodeProviderBase
    {
        public BasicScenario()
            : base()
        {
        }

        public override ObservableCollection<NodeViewData> GetNodes(NodeViewData nodeViewData)
        {
            List<NodeViewData> result = new List<NodeViewData>();
            NodeProviderData providerData = nodeViewData.ProviderData;

            // The selection is consumed: clearing it makes the recursive GetNodes calls below, and
            // any later call with the same parameters, skip both selection branches and pick a
            // branch by node type alone.
            var deviceNodes = providerData.TreeCreateParameters.GetParameter<List<NodeViewData>>(ArchiveSystemTimeModule.ParameterKeys.ChannelNodes);
            providerData.TreeCreateParameters.Parameters[ArchiveSystemTimeModule.ParameterKeys.ChannelNodes] = null;

            DateTime date = providerData.TreeCreateParameters.GetParameter<DateTime>(ArchiveSystemTimeModule.ParameterKeys.Date);
            TimeSpan start = providerData.TreeCreateParameters.GetParameter<TimeSpan>(ArchiveSystemTimeModule.ParameterKeys.TimeStart);
            TimeSpan end = providerData.TreeCreateParameters.GetParameter<TimeSpan>(ArchiveSystemTimeModule.ParameterKeys.TimeEnd);

            // Missing values fall back to today and to a window end of 24 hours; a missing start
            // stays zero, so with neither time given the window runs from 00:00 to 24:00.
            if (date == default(DateTime))
                date = DateTime.Now;

            if (end == default(TimeSpan))
                end = new TimeSpan(24, 0, 0);

            // Channel level: one child per record type with events, added in the order Schedule,
            // Alarm, Motion, Handle; types with no events get no node.
            if (nodeViewData.NodeData is ChannelNodeData)
            {
                ChannelNodeData channelNodeData = nodeViewData.NodeData as ChannelNodeData;
                DateTime dateStart = DateTimeHelper.NewDate(date, start);
                DateTime dateEnd = DateTimeHelper.NewDate(date, end);

                AddRecordTypeNodeData(RecordEventType.Schedule, channelNodeData.Channel, dateStart, dateEnd, providerData, result);
                AddRecordTypeNodeData(RecordEventType.Alarm, channelNodeData.Channel, dateStart, dateEnd, providerData, result);
                AddRecordTypeNodeData(RecordEventType.Motion, channelNodeData.Channel, dateStart, dateEnd, providerData, result);
                AddRecordTypeNodeData(RecordEventType.Handle, channelNodeData.Channel, dateStart, dateEnd, providerData, result);     
            }
            else if (nodeViewData.NodeData is RecordTypeNodeData)
            {
                // Record-type level: one TimeNodeData per record found, then the parent caption is
                // reformatted with that count. Name still holds the unformatted caption template,
                // because AddRecordTypeNodeData built this data before formatting, so the
                // placeholder is there to fill.
                RecordTypeNodeData recordTypeNodeData = nodeViewData.NodeData as RecordTypeNodeData;
                var results = EventFileIntersection.ExecuteIntersection(recordTypeNodeData.Channel.Id, DateTimeHelper.NewDate(date, start), DateTimeHelper.NewDate(date, end), recordTypeNodeData.VideoType);
                foreach (var record in results)
                {
                    TimeNodeData timeNodeData = new TimeNodeData(recordTypeNodeData.Channel, record);
                    result.Add(new NodeViewData(timeNodeData, providerData, NodeStatus.Empty));                        
                }
                nodeViewData.Caption = String.Format(recordTypeNodeData.Name, results.Count);
            }
            else if (deviceNodes != null && !IsDeviceNode(deviceNodes))
            {
                // Selection made only of channel nodes: each channel with a coupled device and any
                // record in the window becomes a node captioned as device name, colon, channel
                // name.
                foreach (var deviceNode in deviceNodes)
                {
                    if (deviceNode.NodeData is DeviceChannelNodeData)
                    {
                        DeviceChannelNodeData channelNodeData = (DeviceChannelNodeData)deviceNode.NodeData;
                        // Channels without a coupled device are skipped before any query, since
                        // the caption needs the device name.
                        if (channelNodeData.Channel.CoupledDevice != null && ChannelHasRecords((int)channelNodeData.Channel.Id, DateTimeHelper.NewDate(date, start), DateTimeHelper.NewDate(date, end)))
                        {
                            string name = String.Format("{0}:{1}", channelNodeData.Channel.CoupledDevice.Name, channelNodeData.Name);
                            ChannelNodeData data = new ChannelNodeData(name, channelNodeData.Channel, date);
                            NodeViewData node = new NodeViewData(data, providerData, NodeStatus.ExpandedWithChildren);
                            result.Add(node);
                        }
                    }
                }
                // Each new channel node is filled at once; because the selection parameter is now
                // null, these calls return its record-type children.
                foreach (var node in result)
                {
                    ListHelper.AddRange(node.Nodes, GetNodes(node));
                }
            }
            else if (deviceNodes != null && IsDeviceNode(deviceNodes))
            {
                // Selection holding at least one device: channel nodes go through AddChannel,
                // device nodes expand to all their channels, and a channel reached both ways is
                // listed once.
                foreach (var deviceNode in deviceNodes)
                {
                    // AddChannel returns false only for non-channel nodes; those are then handled
                    // as devices whose channels are all added, unless already listed.
                    if (!AddChannel(result, deviceNode, providerData, date, start, end))
                    {
                        if (deviceNode.NodeData is DeviceNodeData)
                        {
                            DeviceNodeData deviceNodeData = (DeviceNodeData)deviceNode.NodeData;
                            foreach (var channel in deviceNodeData.Device.Channels)
                            {
                                string name = String.Format("{0}:{1}", deviceNodeData.Device.Name, channel.Name);

                                ChannelNodeData data = new ChannelNodeData(name, channel, date);
                                // The duplicate test runs first, so a channel already listed costs
                                // no archive queries.
                                if (!result.Exists(res => res.NodeData != null && res.NodeData.EqualsTo(data)) && ChannelHasRecords((int)channel.Id, DateTimeHelper.NewDate(date, start), DateTimeHelper.NewDate(date, end)))
                                {
                                    NodeViewData node = new NodeViewData(data, providerData, NodeStatus.ExpandedWithChildren);
                                    result.Add(node);
                                }
                            }
                        }
                    }
                }
                // As in the channel-only branch, fills the record-type children of each channel
                // node.
                foreach (var node in result)
                {
                    ListHelper.AddRange(node.Nodes, GetNodes(node));
                }
            }

            return ListHelper.ToObservableCollection(result);
        }

        /// <summary>
        /// Adds a record-type node for one channel only when that type has events in the window,
        /// captioned from the type's resource template and the count. A type outside the four cases
        /// keeps an empty caption.
        /// </summary>
        private void AddRecordTypeNodeData(RecordEventType type, Entities.DeviceOriented.IChannel channel, DateTime start, DateTime end, NodeProviderData providerData, List<NodeViewData> result)
        {
            string nodeCaption = string.Empty;
            switch (type)
            {
                case RecordEventType.Schedule:
                    nodeCaption = ArchiveSystemTimeResource.StatusSchedule;
                    break;
                case RecordEventType.Alarm:
                    nodeCaption = ArchiveSystemTimeResource.StatusAlarm;
                    break;
                case RecordEventType.Motion:
                    nodeCaption = ArchiveSystemTimeResource.StatusMove;
                    break;
                case RecordEventType.Handle:
                    nodeCaption = ArchiveSystemTimeResource.StatusHandle;
                    break;
            }

            RecordTypeNodeData recordTypeNodeData = new RecordTypeNodeData(channel, nodeCaption, type);
            // Zero events means no node at all, so GetStatusNode's Empty case is never reached
            // from here.
            var nodeCount = GetCountEvents(start, end, recordTypeNodeData);

            if (nodeCount == 0)
                return;

            nodeCaption = String.Format(nodeCaption, nodeCount);

            NodeViewData node = new NodeViewData(nodeCaption, recordTypeNodeData.NodeHint, recordTypeNodeData.NodeImageKey, providerData, GetStatusNode(nodeCount), recordTypeNodeData);

            result.Add(node);
        }
        /// <summary>
        /// Maps a count to a node status: zero or below gives Empty, anything else the collapsed
        /// status.
        /// </summary>
        private static NodeStatus GetStatusNode(int countRecord)
        {
            if (countRecord <= 0)
                return NodeStatus.Empty;

            return NodeStatus.CollapsedWithFakeNode; //моковый узел с таким статусом для рендеринга иконки "плюс" для раскрытия дерева
        }

        /// <summary>
        /// Returns true whenever the node is a channel, even if it was skipped because it has no
        /// device, its device was removed from the perimeter or it is already listed.
        /// </summary>
        private bool AddChannel(List<NodeViewData> result, NodeViewData channelDeviceNode, NodeProviderData providerData, DateTime date, TimeSpan start, TimeSpan end)
        {
            if (channelDeviceNode.NodeData is DeviceChannelNodeData)
            {
                DeviceChannelNodeData nodeData = (DeviceChannelNodeData)channelDeviceNode.NodeData;

                if (nodeData.Channel == null || nodeData.Channel.CoupledDevice == null || nodeData.Channel.CoupledDevice.Status == Entities.DeviceOriented.DeviceStatuses.DeleteFromPerimeter)
                    return true;

                string name = String.Format("{0}:{1}", nodeData.Channel.CoupledDevice.Name, nodeData.Name);
                ChannelNodeData channelData = new ChannelNodeData(name, nodeData.Channel, date);
                NodeViewData channelNode = new NodeViewData(channelData, providerData, NodeStatus.ExpandedWithChildren);
                // The candidate node is built first so the lookup can compare it with what is
                // already listed; the record check runs only for channels not yet present.
                var nodeExist = result.Find(res => res.NodeData != null && res.NodeData.EqualsTo(channelNode.NodeData));
                if ((nodeExist == null) && (ChannelHasRecords((int)channelData.Channel.Id, DateTimeHelper.NewDate(date, start), DateTimeHelper.NewDate(date, end))))
                {
                    result.Add(channelNode);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overload taking the channel and record type from the node data.
        /// </summary>
        private int GetCountEvents(DateTime dateStart, DateTime dateEnd, RecordTypeNodeData recordTypeNodeData)
        {
            return GetCountEvents((int)recordTypeNodeData.Channel.Id, dateStart, dateEnd, recordTypeNodeData.VideoType);
        }

        /// <summary>
        /// A null query result counts as zero events.
        /// </summary>
        private int GetCountEvents(int channelId, DateTime dateStart, DateTime dateEnd, RecordEventType recordEventType)
        {
            var results = EventFileIntersection.ExecuteIntersection(channelId, dateStart, dateEnd, recordEventType);

            if (results == null)
                return 0;

            return results.Count;
        }

        /// <summary>
        /// Stops at the first type with events, querying Alarm, Handle, Motion, then Schedule, so a
        /// channel with alarm records costs one query and one with no records costs four.
        /// </summary>
        private bool ChannelHasRecords(int channelId, DateTime dateStart, DateTime dateEnd)
        {
            var count = GetCountEvents(channelId, dateStart, dateEnd, RecordEventType.Alarm);
            if (count > 0)
                return true;
            count = GetCountEvents(channelId, dateStart, dateEnd, RecordEventType.Handle);
            if (count > 0)
                return true;
            count = GetCountEvents(channelId, dateStart, dateEnd, RecordEventType.Motion);
            if (count > 0)
                return true;
            count = GetCountEvents(channelId, dateStart, dateEnd, RecordEventType.Schedule);
            if (count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// True as soon as any entry is a DeviceNodeData; a list of only channel nodes, or an empty
        /// list, gives false.
        /// </summary>
        private bool IsDeviceNode(List<NodeViewData> deviceNodes)
        {
            if (deviceNodes == null) return false;

            foreach (var deviceNode in deviceNodes)
            {
                if ((deviceNode.NodeData is DeviceNodeData))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fixed identifier for this provider, distinct from the module's own ID.
        /// </summary>
        public override string ID
        {
            get
            {
                return "ArchiveSystemTimeModule.BasicScenario";
            }
        }
    }
}
