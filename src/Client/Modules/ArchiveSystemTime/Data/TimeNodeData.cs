/*
 * Represents one archive event on a channel as a node in the archive time tree. The caption holds
 * the event's start and stop times. The node also exposes the event's times, its first record file
 * path and its channel for playing and exporting. The constructor builds the caption once, and
 * both equality and the dictionary hash key on the event's Id and EventType. FileName finds the
 * channel again by the event's ChannelId, searching current devices first and then removed
 * devices. DeviceChannelName and the export channel use the channel passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARVOLIX_VSS.BusinessLogic.Archive.Interfaces;
using GUI.UiCore;
using GUI.Client.Helpers;

namespace GUI.Client.Modules.ArchiveSystemTime.Data
{
    public class TimeNodeData : NodeDataBase, INodeDataPlay, INodeMultiSelect, INodeExportChannel
    {
        public readonly string Name;

        public IArchiveEvent Event { get; private set; }

        private readonly Entities.DeviceOriented.IChannel _channel;

        public TimeNodeData(Entities.DeviceOriented.IChannel channel, IArchiveEvent ev)
        {
            _channel = channel;
            Event = ev;

            // A missing stop time is compared as DateTime's default, whose Day is 1. When the days
            // differ, for example a start of 23:50 on the 3rd and a stop of 00:10 on the 4th, the
            // end shown is the latest StopRecord among the record files rather than the event's
            // stop time. If there are no record files, the end is printed as 00:00:00.
            if (ev.StartTime.Day != (ev.StopTime == null ? default(DateTime) : ev.StopTime.Value).Day)
            {
                Name = string.Format("{0:HH:mm:ss} - {1:HH:mm:ss}",
                    ev.StartTime,
                ev.RecordFiles != null && ev.RecordFiles.Any() ? ev.RecordFiles.Max(rf => rf.StopRecord) : (DateTime?)default(DateTime)
                    );
            }
            else
            {
                // Same-day events show the event's own stop time; a null stop time that lands here
                // prints 00:00:00.
                Name = string.Format("{0:HH:mm:ss} - {1:HH:mm:ss}", ev.StartTime, ev.StopTime == null ? default(DateTime) : ev.StopTime.Value);
            }


        }

        public override string NodeImageKey
        {
            get { return ArchiveSystemTimeModule.Icons.IconTime; }
        }

        public override string NodeCaption
        {
            get { return Name; }
        }

        public override string NodeHint
        {
            get { return null; }
        }

        public override bool EqualsTo(ItemData obj)
        {
            // The cast throws InvalidCastException unless obj is a TimeNodeData.
            var objD = (TimeNodeData)obj;

            // The caption is compared as well as Id and EventType, but the hash below uses only
            // Id, EventType and the type, so nodes that compare equal still share a hash.
            return Event.Id == objD.Event.Id && Name == objD.Name && Event.EventType == objD.Event.EventType;
        }

        public override int GetHashCodeDict()
        {
            return Event.EventType.GetHashCode() ^ Event.Id.GetHashCode() ^ GetType().GetHashCode();
        }

        #region INodeDataPlay Members

        public bool IsExplorer { get { return false; } }

        public string FileName
        {
            get
            {
                // Current devices are searched first, so a channel present in both collections
                // resolves to the current device.
                Entities.DeviceOriented.IChannel channel = GetChannel(IoCServiceHelper.SystemPerimeter.DeviceCollection);
                if (channel == null)
                    channel = GetChannel(IoCServiceHelper.SystemPerimeter.RemovedDeviceCollection);

                if (channel != null)
                {
                    // For example, device "Cam1" and channel "Ch2" give "Cam1:Ch2  " (two spaces)
                    // followed by the event's start date in short date form; an unresolved channel
                    // gives an empty string.
                    return string.Format("{0}:{1}  {2}", channel.CoupledDevice.Name, channel.Name, StartTime.ToShortDateString());
                }

                return string.Empty;
            }
        }

        private Entities.DeviceOriented.IChannel GetChannel(IEnumerable<Entities.DeviceOriented.IDevice> devices)
        {
            if (devices != null)
            {
                foreach (var device in devices)
                {
                    // The first device that owns a channel whose Id equals the event's ChannelId
                    // wins; a null collection yields null.
                    var channel = device.Channels.FirstOrDefault(c => c.Id == Event.ChannelId);

                    if (channel != null)
                        return channel;
                }
            }

            return null;
        }

        /// <summary>
        /// Cached result for Path; because the check is IsNullOrWhiteSpace, an empty result is
        /// worked out again on every read.
        /// </summary>
        string path = string.Empty;

        public string Path
        {
            get
            {
                // Uses the FilePath of the first record file in enumeration order, or empty when
                // there are no record files.
                if (string.IsNullOrWhiteSpace(path))
                    path = (Event.RecordFiles != null && Event.RecordFiles.Count() > 0 && Event.RecordFiles.Take(1) != null) ? Event.RecordFiles.Take(1).FirstOrDefault().FilePath : string.Empty;
                return path;
            }
        }
        public DateTime StartTime { get { return Event.StartTime; } }
        public DateTime? StopTime { get { return Event.StopTime; } }
        public string DeviceChannelName
        {
            // Gives "Device_Channel" from the constructor's channel, unlike FileName, which looks
            // the channel up again.
            get { return string.Format("{0}_{1}", _channel.CoupledDevice.Name, _channel.Name); }
        }

        #endregion

        #region INodeExportChannel Members

        Entities.DeviceOriented.IChannel INodeExportChannel.Channel { get { return _channel; } }

        #endregion
    }
}
