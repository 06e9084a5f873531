/*
 * Leaf node data for a single recording, with a caption taken from the record's ToString. For
 * playback it returns the record's start and end times with no file name, path or event. For
 * export it returns the record and the channel through explicit interface members.
 */
namespace GUI.Client.Modules.DriversDeviceTime.Data
{
    using System;
    using GARVOLIX_VSS.BusinessLogic.Archive.Interfaces;
    using Entities.DeviceOriented;
    using GUI.UiCore;

    public class TimeNodeData : NodeDataBase, INodeDataPlay, INodeMultiSelect, INodeExportRecord, INodeExportChannel
    {
        public readonly string Name;

        private readonly IChannel _channel;
        public readonly PlayBackDeviceRecord Data;

        public TimeNodeData(IChannel channel, PlayBackDeviceRecord data)
        {
            _channel = channel;
            Data = data;
            // The caption is fixed at construction, so the record must be non-null.
            Name = data.ToString();
        }

        public override string NodeImageKey { get { return DriversDeviceTimeModule.Icons.IconTime; } }
        public override string NodeCaption { get { return Name; } }
        public override string NodeHint { get { return null; } }

        public override bool EqualsTo(ItemData obj)
        {
            // Two nodes are equal only if they hold the same record instance. Nodes built from
            // separately queried copies of the same recording are therefore not equal.
            var nodeData = (TimeNodeData)obj;
            return ReferenceEquals(Data, nodeData.Data) && Name == nodeData.Name && Data.NetRecordFileInfo.RecordEventType == nodeData.Data.NetRecordFileInfo.RecordEventType;
        }

        public override int GetHashCodeDict()
        {
            // The hash combines the record's event type, the record's own hash and the node's
            // type.
            return Data.NetRecordFileInfo.RecordEventType.GetHashCode() ^ Data.GetHashCode() ^ GetType().GetHashCode();
        }

        #region INodeDataPlay
        public bool IsExplorer { get { return false; } }
        /// <summary>
        /// The playback source is identified by StartTime and StopTime, not by a file on disk, so
        /// the file name and path are empty.
        /// </summary>
        public string FileName { get { return string.Empty; } }
        public string Path { get { return string.Empty; } }
        public DateTime StartTime { get { return Data.NetRecordFileInfo.StartTime; } }
        public DateTime? StopTime { get { return Data.NetRecordFileInfo.EndTime; } }
        /// <summary>
        /// Recordings from this view carry no archive event.
        /// </summary>
        public IArchiveEvent Event { get { return null; } }
        #endregion

        #region INodeExportData
        public string DeviceChannelName { get; private set; }
        PlayBackDeviceRecord INodeExportRecord.Record { get { return Data; } }
        IChannel INodeExportChannel.Channel { get { return _channel; } }
        #endregion
    }
}
