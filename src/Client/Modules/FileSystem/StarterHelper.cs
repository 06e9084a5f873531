/*
 * Fills the shared TreeImageHolder singleton with the file-system module's tree icons by
 * overriding FillTreeIconHolder from StarterHelperBase. Each of the thirteen
 * FileSystemModule.Icons keys is paired with the FileSystemResource image of the same name, so
 * tree nodes can refer to an image by its string key.
 */
using GUI.Client.Modules.FileSystem;
using GUI.Holders;
namespace GUI.Client.Modules.FileSystem
{
    public class StarterHelper : StarterHelperBase
    {
        /// <summary>
        /// Constant names and resource names match one to one; adding an icon means a key in
        /// FileSystemModule.Icons, an image in FileSystemResource and a SetIcon line here.
        /// </summary>
        protected override void FillTreeIconHolder()
        {
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconFolder, FileSystemResource.IconFolder);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconDrive3_5, FileSystemResource.IconDrive3_5);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconDriveCDROM, FileSystemResource.IconDriveCDROM);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconDriveFixed, FileSystemResource.IconDriveFixed);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconDriveNetwork, FileSystemResource.IconDriveNetwork);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconDriveNoAccess, FileSystemResource.IconDriveNoAccess);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconFile, FileSystemResource.IconFile);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconDekstop, FileSystemResource.IconDekstop);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconNetworkComputer, FileSystemResource.IconNetworkComputer);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconNetworkComputerShare, FileSystemResource.IconNetworkComputerShare);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconComputer, FileSystemResource.IconComputer);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconNetwork, FileSystemResource.IconNetwork);
			TreeImageHolder.Instance.SetIcon(FileSystemModule.Icons.IconNetworkGroup, FileSystemResource.IconNetworkGroup);
        }
    }
}
