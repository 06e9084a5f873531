/*
 * Carries one channel of a device tree as a node, together with a date that appears only in
 * Caption. Node identity rests on the name, the channel Guid and the coupled device's Id, while
 * the hash mixes only the name and the runtime type, so equal nodes always hash alike.
 */
using System;

using Entities.DeviceOriented;

using GUI.UiCore;

namespace GUI.Client.Modules.ArchiveSystem.Data
{
    public class ChannelNodeData : NodeDataBase, INodeMultiSelect
    {
        private readonly DateTime date;

        public ChannelNodeData(string name, IChannel channel, DateTime date)
        {
            Name = name;
            Channel = channel;
            this.date = date;
        }

        public override string NodeImageKey
        {
            get
            {
                return ArchiveSystemModule.Icons.IconChannel;
            }
        }

        public override string NodeCaption
        {
            get { return Name; }
        }

        public override string NodeHint
        {
            get { return Name; }
        }

        /// <summary>
        /// The cast is unchecked, so obj must be a ChannelNodeData, and Channel and its
        /// CoupledDevice must be non-null on both sides; the date takes no part in equality.
        /// </summary>
        public override bool EqualsTo(ItemData obj)
        {
            ChannelNodeData toCompare = (ChannelNodeData)obj;
            return Name == toCompare.Name && Channel.ChannelGuid == toCompare.Channel.ChannelGuid && Channel.CoupledDevice.Id == toCompare.Channel.CoupledDevice.Id;
        }

        public override int GetHashCodeDict()
        {
            return Name.GetHashCode() ^ GetType().GetHashCode();
        }

        public IChannel Channel { get; private set; }

        public DateTime Date { get { return date; } }

        public string Name { get; private set; }

        public string Caption
        {
            get
            {
                return String.Format("{0} {1}", Name, date.ToShortDateString());
            }
        }
    }
}
