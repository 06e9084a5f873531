/*
 * Node data for one record event type under one channel. It keeps the channel, the caption, the
 * type and the records of that type, and returns the channel and the records to export code
 * through interfaces. BasicScenario creates it and later expands it into one leaf per recording.
 */
namespace GUI.Client.Modules.DriversDeviceTime.Data
{
    using System.Collections.Generic;
    using GUI.UiCore;
    using Entities.DeviceOriented;
    using API;

    public class RecordTypeNodeData : NodeDataBase, INodeExportChannel, INodeExportRecords, INodeMultiSelect
    {
        public readonly string Name;
        public RecordEventType VideoType;
        private readonly List<PlayBackDeviceRecord> _records;

        public RecordTypeNodeData(IChannel channel, string name, RecordEventType videoType, List<PlayBackDeviceRecord> records)
        {
            Channel = channel;
            Name = name;
            VideoType = videoType;
            _records = records;
        }

        /// <summary>
        /// An empty string; BasicScenario passes this value as the view node's image key.
        /// </summary>
        public override string NodeImageKey { get { return string.Empty; } }
        public override string NodeCaption { get { return Name; } }
        public override string NodeHint { get { return null; } }

        /// <summary>
        /// The argument must be a RecordTypeNodeData. Two nodes are equal when their name, type and
        /// channel Id match; the stored records are not compared.
        /// </summary>
        public override bool EqualsTo(ItemData obj)
        {
            var nodeData = (RecordTypeNodeData)obj;
            return Name == nodeData.Name && VideoType == nodeData.VideoType && Channel.Id == nodeData.Channel.Id;
        }

        public override int GetHashCodeDict()
        {
            // The hash uses only the name and the runtime type. Nodes with the same name under
            // different channels collide, and EqualsTo tells them apart.
            return Name.GetHashCode() ^ GetType().GetHashCode();
        }

        public IChannel Channel { get; private set; }
        IChannel INodeExportChannel.Channel { get { return Channel; } }
        public List<PlayBackDeviceRecord> Records { get { return _records; } }
    }
}
