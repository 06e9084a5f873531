/*
 * Tree node data for one channel on one date in the archive time tree. It carries a display name,
 * the channel and the date, and returns the same channel through several interfaces, so the node
 * can be used as a channel node, an export source or part of a multi-selection.
 */
namespace GUI.Client.Modules.ArchiveSystemTime.Data
{
    using System;
    using Entities.DeviceOriented;
    using GUI.UiCore;

    public class ChannelNodeData : NodeDataBase, INodeChannel, INodeMultiSelect, IExportEventFiles, INodeExportChannel
    {
        private readonly DateTime date;

        private readonly IChannel _channel;
        public IChannel Channel { get { return _channel; } }

        public ChannelNodeData(string name, IChannel channel, DateTime date)
        {
            Name = name;
            _channel = channel;
            this.date = date;
        }

        public override string NodeImageKey { get { return ArchiveSystemTimeModule.Icons.IconChannel; } }

        public override string NodeCaption { get { return Name; } }

        /// <summary>
        /// The argument must be a ChannelNodeData, because the cast throws for any other type. Two
        /// nodes are equal when their name and channel GUID match; the date is not compared.
        /// </summary>
        public override bool EqualsTo(ItemData obj)
        {
            var nodeData = (ChannelNodeData)obj;
            return Name == nodeData.Name && _channel.ChannelGuid == nodeData._channel.ChannelGuid;
        }

        public override int GetHashCodeDict()
        {
            // The hash uses only the name and the runtime type, so nodes that are equal under
            // EqualsTo always share a hash. Nodes with the same name but different channels
            // collide, and EqualsTo tells them apart.
            return Name.GetHashCode() ^ GetType().GetHashCode();
        }

        public string Name { get; private set; }
        IChannel INodeChannel.Channel { get { return _channel; } }

        public DateTime Date { get { return date; } }

        /// <summary>
        /// Joins the name and the culture's short date with a space. For example, a node named Cam1
        /// on a given day shows "Cam1 " followed by that day's short date.
        /// </summary>
        public string Caption { get { return string.Format("{0} {1}", Name, date.ToShortDateString()); } }
        IChannel IExportEventFiles.Channel { get { return _channel; } }
        IChannel INodeExportChannel.Channel { get { return _channel; } }
    }
}
