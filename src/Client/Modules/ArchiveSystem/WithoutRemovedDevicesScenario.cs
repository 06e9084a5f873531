/*
 * Variant of the archive scenario that neither reloads the device list nor adds removed devices at
 * the root.
 */
using System.Collections.Generic;
using GUI.UiCore;

namespace GUI.Client.Modules.ArchiveSystem
{
    public class WithoutRemovedDevicesScenario : BasicScenario
    {
        protected override void ReloadSystemPerimeter()
        {
        }


        protected override void LoadRemovedDevices(NodeProviderData providerData, List<NodeViewData> result)
        {
        }
    }
}
