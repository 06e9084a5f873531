/*
 * Entry point of the device time module. It returns a new BasicScenario as the node provider, and
 * it holds the icon keys and tree-parameter keys that the provider and the starter share.
 */
using System;
using GUI.Client.Modules.DriversDeviceTime.Data;
using GUI.UiCore;

namespace GUI.Client.Modules.DriversDeviceTime
{
    public class DriversDeviceTimeModule : ModuleBase
    {
        /// <summary>
        /// A new provider is returned on every call; tabGuid is not used.
        /// </summary>
        public override INodeProvider GetNodeProvider(Guid tabGuid)
        {
            return new BasicScenario();
        }

        public override string ID
        {
            get { return "DriversDeviceTimeModule"; }
        }

        public static class Icons
        {
            /// <summary>
            /// This key uses the ArchiveSystemTimeModule prefix, and StarterHelper does not
            /// register it.
            /// </summary>
            public const string IconChannel = "ArchiveSystemTimeModule.IconChannel";
            public const string IconTime = "DriversDeviceTimeModule.IconTime";
            public const string IconRecordType = "DriversDeviceTimeModule.IconRecordType";
        }

        public static class ParameterKeys
        {
            public const string Date = "DriversDeviceTimeModule.Date";
            public const string TimeStart = "DriversDeviceTimeModule.TimeStart";
            public const string TimeEnd = "DriversDeviceTimeModule.TimeEnd";
            /// <summary>
            /// BasicScenario reads its channel and device list under this key.
            /// </summary>
            public const string ChannelNodes = "ArchiveSystemTimeModule.ChannelNodes";
        }
    }
}
