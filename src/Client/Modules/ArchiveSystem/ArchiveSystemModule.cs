/*
 * Archive-system modules that hand tree building to scenario providers. Both ignore the tab id and
 * return a new provider on each call: BasicScenario for the base module and
 * WithoutRemovedDevicesScenario for the subclass. ParameterKeys.Date names the tree-creation
 * parameter that BasicScenario reads, and Icons holds resource keys.
 */
using System;
using System.Collections.ObjectModel;
using GUI.UiCore;

namespace GUI.Client.Modules.ArchiveSystem
{
    public class ArchiveSystemModule : ModuleBase
    {
        public static class ParameterKeys
        {
            public const string Date = "ArchiveSystemModule.Date";
        }


        public static class Icons
        {
            public const string IconChannel = "ArchiveSystemModule.IconChannel";
            public const string IconDevice = "ArchiveSystemModule.IconDevice";
            public const string IconDeleteDevice = "ArchiveSystemModule.IconDeleteDevice";
        }

        #region NodeProviderBase

        public override INodeProvider GetNodeProvider(Guid tabGuid)
        {
            return new BasicScenario();
        }


        public override string ID
        {
            get { return "ArchiveSystemModule"; }
        }


        public override ObservableCollection<NodeViewData> GetNodes(NodeViewData nodeViewData)
        {
            // The module does not build nodes itself; nodes come from the provider returned by
            // GetNodeProvider, since this method throws.
            throw new NotImplementedException();
        }

        #endregion
    }


    public class ArchiveSystemWithoutRemovedDevicesModule : ArchiveSystemModule
    {
        #region ModuleBase

        public override INodeProvider GetNodeProvider(Guid tabGuid)
        {
            return new WithoutRemovedDevicesScenario();
        }

        #endregion
    }
}
