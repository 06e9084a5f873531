// Stand-in for the product's entities library: the devices and channels that src/ reads.
// Stubs/ServerFile.cs implements them on the XML file that describes the server and the devices.
using System;
using System.Collections.Generic;
using API.Records;

namespace Entities.DeviceOriented
{
    public enum DeviceStatuses
    {
        Working,
        Deleted,
        DeleteFromPerimeter
    }

    public interface IDevice
    {
        long Id { get; }
        Guid DeviceGuid { get; }
        string Name { get; set; }
        DeviceStatuses Status { get; }
        DateTime? AdditionDate { get; }
        DateTime? RemovalDate { get; }
        IList<IChannel> Channels { get; }
    }

    public interface IChannel
    {
        long Id { get; }
        Guid ChannelGuid { get; }
        string Name { get; }
        IDevice CoupledDevice { get; }

        /// <summary>
        /// The recordings kept on the device that overlap [from, to].
        /// </summary>
        List<PlayBackDeviceRecord> QueryRecordFiles(DateTime from, DateTime to);
    }

    public class PlayBackDeviceRecord
    {
        public NetRecordFileInfo NetRecordFileInfo { get; set; }

        public override string ToString()
        {
            return string.Format("{0:HH:mm:ss} - {1:HH:mm:ss}", NetRecordFileInfo.StartTime, NetRecordFileInfo.EndTime);
        }
    }
}
