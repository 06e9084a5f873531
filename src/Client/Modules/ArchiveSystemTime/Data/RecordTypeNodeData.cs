/*
 * Represents one recording type of one channel in the time tree and exposes that channel to export
 * code through INodeExportChannel. Name keeps the caption template it was built with, and equality
 * needs the same name, type and channel Id.
 */
using GUI.Client;
using GUI.UiCore;

using Entities.DeviceOriented;
using API;

namespace GUI.Client.Modules.ArchiveSystemTime.Data
{
    public class RecordTypeNodeData : NodeDataBase, IExportEventFiles, INodeExportChannel, INodeMultiSelect
    {
        public readonly string Name;
        public RecordEventType VideoType;
        public RecordTypeNodeData(IChannel channel, string name, RecordEventType videoType)
        {
            Channel = channel;
            Name = name;
            VideoType = videoType;
        }

        public override string NodeImageKey
        {
            get
            {
                return ArchiveSystemTimeModule.Icons.IconRecordType;
            }
        }

        public override string NodeCaption
        {
            get { return Name; }
        }

        public override string NodeHint
        {
            get { return null; }
        }

        /// <summary>
        /// The cast is unchecked, so obj must be a RecordTypeNodeData, and both nodes need a
        /// non-null Channel.
        /// </summary>
        public override bool EqualsTo(ItemData obj)
        {
            RecordTypeNodeData toCompare = (RecordTypeNodeData)obj;
            return Name == toCompare.Name && VideoType == toCompare.VideoType && Channel.Id == toCompare.Channel.Id;
        }

        public override int GetHashCodeDict()
        {
            return Name.GetHashCode() ^ GetType().GetHashCode();
        }

        public IChannel Channel { get; private set; }
        /// <summary>
        /// Explicit implementation, so export code reaches the same channel as the public property.
        /// </summary>
        IChannel INodeExportChannel.Channel { get { return Channel; } }
    }
}
