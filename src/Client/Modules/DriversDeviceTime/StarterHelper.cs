/*
 * When Start runs, registers this module's time and record-type icons in TreeImageHolder under the
 * keys from DriversDeviceTimeModule. It adds no command metadata.
 */
namespace GUI.Client.Modules.DriversDeviceTime
{
    using GUI.Holders;

    public class StarterHelper : StarterHelperBase 
    {
        protected override void FillTreeIconHolder()
        {
            TreeImageHolder.Instance.SetIcon(DriversDeviceTimeModule.Icons.IconTime, DriversDeviceTimeResource.IconTime);
            TreeImageHolder.Instance.SetIcon(DriversDeviceTimeModule.Icons.IconRecordType, DriversDeviceTimeResource.IconRecordType);
        }
    }
}
