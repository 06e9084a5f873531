/*
 * Registers the archive module's device, deleted-device and channel icons in the shared tree image
 * holder, under the keys the node classes return from NodeImageKey.
 */
using GUI.Holders;

namespace GUI.Client.Modules.ArchiveSystem
{
    public class StarterHelper : StarterHelperBase
    {
        protected override void FillTreeIconHolder()
        {
            TreeImageHolder.Instance.SetIcon(ArchiveSystemModule.Icons.IconDevice, ArchiveSystemResource.IconDevice);
            TreeImageHolder.Instance.SetIcon(ArchiveSystemModule.Icons.IconDeleteDevice, ArchiveSystemResource.IconDeleteDevice);
            TreeImageHolder.Instance.SetIcon(ArchiveSystemModule.Icons.IconChannel, ArchiveSystemResource.IconChannel);
        }
    }
}
