/*
 * Holds one archive interval of a given record type; the end is passed through
 * DateTimeHelper.CheckDayEndDate together with the start rather than stored as given.
 */
using System;

using GARVOLIX_VSS.BusinessLogic.Archive.Interfaces;
using API;
namespace GUI.Client
{
    public class VideoTime
    {
        public RecordEventType Type { get; private set; }

        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }

        public bool IsExplorer { get; private set; }

        public VideoTime(RecordEventType type, DateTime start, DateTime end, bool isExplorer = false)
        {
            Type = type;
            Start = start;
            // Start must be assigned first, because it is read here.
            End = DateTimeHelper.CheckDayEndDate(end, Start);
            IsExplorer = isExplorer;
        }
    }
}
