/*
 * Tree node for one channel on one date, carrying that channel's device playback records for the
 * channel and export node roles. Two nodes match when both name and channel GUID match.
 */
using System;
using GUI.UiCore;
using Entities.DeviceOriented;
using System.Collections.Generic;

namespace GUI.Client.Modules.DriversDeviceTime.Data
{

    public class ChannelNodeData : NodeDataBase, INodeChannel, INodeMultiSelect, INodeExportChannel, INodeExportRecords
    {
        private readonly DateTime date;
        private readonly IChannel _channel;
        private readonly List<PlayBackDeviceRecord> _records;

        public IChannel Channel
        {
            get { return _channel; }
        }

        /// <summary>
        /// The records list is stored as passed, so the Records property returns that same list
        /// object.
        /// </summary>
        public ChannelNodeData(string name, IChannel channel, DateTime date, List<PlayBackDeviceRecord> records)
        {
            Name = name;
            _channel = channel;
            this.date = date;
            _records = records;
        }


        public override string NodeImageKey
        {
            get { return DriversDeviceTimeModule.Icons.IconChannel; }
        }

        public override string NodeCaption
        {
            get { return Name; }
        }


        public override bool EqualsTo(ItemData obj)
        {
            var data = (ChannelNodeData)obj;
            // obj is cast directly, so it must be a ChannelNodeData. Both the name and the
            // channel's GUID must match.
            return Name == data.Name && _channel.ChannelGuid == data._channel.ChannelGuid;
        }

        public override int GetHashCodeDict()
        {
            // Built only from Name and the node type, so nodes that EqualsTo treats as equal
            // always get the same value. Same-named nodes for different channels also share it.
            return Name.GetHashCode() ^ GetType().GetHashCode();
        }

        public string Name
        {
            get;
            private set;
        }

        IChannel INodeChannel.Channel
        {
            get { return _channel; }
        }

        public DateTime Date
        {
            get { return date; }
        }

        public string Caption
        {
            // Joins the name and the date's short date form in the current culture, e.g. "Cam1"
            // plus a date.
            get { return string.Format("{0} {1}", Name, date.ToShortDateString()); }
        }

        IChannel INodeExportChannel.Channel
        {
            get
            {
                return _channel;
            }
        }

        public List<PlayBackDeviceRecord> Records
        {
            get
            {
                return _records;
            }
        }
    }

}
