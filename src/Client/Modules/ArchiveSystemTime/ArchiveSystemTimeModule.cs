/*
 * Plugs the archive-by-time view into the UI: every GetNodeProvider call returns a fresh
 * BasicScenario, whatever the tab Guid. ParameterKeys name the tree-creation parameters that
 * BasicScenario reads (date, start and end time, and the selected nodes), and Icons name image
 * keys for its nodes.
 */
using System;

using GUI.UiCore;

namespace GUI.Client.Modules.ArchiveSystemTime
{
    public class ArchiveSystemTimeModule : ModuleBase
    {
        public override INodeProvider GetNodeProvider(Guid tabGuid)
        {
            return new BasicScenario();                                                        
        }

        public override string ID
        {
            get { return "ArchiveSystemTimeModule"; }
        }
        
        public static class ParameterKeys
        {
            public const string Date = "ArchiveSystemTimeModule.Date";
            public const string TimeStart = "ArchiveSystemTimeModule.TimeStart";
            public const string TimeEnd = "ArchiveSystemTimeModule.TimeEnd";
            public const string ChannelNodes = "ArchiveSystemTimeModule.ChannelNodes";
        }        

        public static class Icons
        {
            public const string IconChannel = "ArchiveSystemTimeModule.IconChannel";
            public const string IconTime = "ArchiveSystemTimeModule.IconTime";
            public const string IconRecordType = "";
        }
    }
}
