/*
 * Registers this module's channel, time and record-type icons in the shared TreeImageHolder,
 * mapping each icon key to its resource image so nodes whose NodeImageKey returns one of these
 * keys can be drawn.
 */
using Entities.DeviceOriented;

namespace GUI.Client.Modules.ArchiveSystemTime
{
    public class StarterHelper: StarterHelperBase
    {
        protected override void FillTreeIconHolder()
        {
            GUI.Holders.TreeImageHolder.Instance.SetIcon(ArchiveSystemTimeModule.Icons.IconChannel, ArchiveSystemTimeResource.IconChannel);
            GUI.Holders.TreeImageHolder.Instance.SetIcon(ArchiveSystemTimeModule.Icons.IconTime, ArchiveSystemTimeResource.IconTime);

            GUI.Holders.TreeImageHolder.Instance.SetIcon(ArchiveSystemTimeModule.Icons.IconRecordType, ArchiveSystemTimeResource.IconRecordType);
        }
    }
}
