// Stand-in for the product's API library: only the types and members that src/ uses.
using System;

namespace API
{
    public enum RecordEventType
    {
        Schedule,
        Alarm,
        Motion,
        Handle,
        Manual
    }
}

namespace API.Records
{
    /// <summary>
    /// What a device tells of one recording kept on it.
    /// </summary>
    public class NetRecordFileInfo
    {
        public RecordEventType RecordEventType { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
