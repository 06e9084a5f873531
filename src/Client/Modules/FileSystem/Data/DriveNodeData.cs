/*
 * Tree node wrapping one DriveInfo. The caption is the drive name and the icon depends on the
 * drive type. Equality, the dictionary hash and Path all use the root directory's full name, so
 * two DriveInfo objects for the same root are treated as one node.
 */
using System.IO;
using GUI.UiCore;
using GARVOLIX_VSS.BusinessLogic.Archive.Interfaces;

namespace GUI.Client.Modules.FileSystem.Data
{
    public class DriveNodeData : NodeDataBase, ISynchronizationFileSystem
    {
       public readonly DriveInfo DriveInfo;

       public DriveNodeData(DriveInfo info)
        {
            DriveInfo = info;
        }

        public override string NodeImageKey
        {
            get {
                // Removable drives get the no-access icon; NoRootDirectory, Unknown and any other
                // type fall back to the folder icon.
                switch (DriveInfo.DriveType)
                {
                    case DriveType.CDRom:
                        return FileSystemModule.Icons.IconDriveCDROM;
                    case DriveType.Fixed:
                        return FileSystemModule.Icons.IconDriveFixed;
                    case DriveType.Removable:
                        return FileSystemModule.Icons.IconDriveNoAccess;
                    case DriveType.NoRootDirectory:
                        return FileSystemModule.Icons.IconFolder;
                    case DriveType.Network:
                        return FileSystemModule.Icons.IconDriveNetwork;
                    case DriveType.Unknown:
                        return FileSystemModule.Icons.IconFolder;
                    default:
                        return FileSystemModule.Icons.IconFolder;
                }
            }
        }

       public override string NodeCaption
       {
            get{return DriveInfo.Name;}
        }

       public override bool EqualsTo(ItemData obj)
       {
           // The cast throws InvalidCastException unless obj is a DriveNodeData.
           var objD = (DriveNodeData)obj;
             // The comparison is ordinal and case-sensitive on the root path, for example "C:\"
             // against "C:\".
             return DriveInfo.RootDirectory.FullName == objD.DriveInfo.RootDirectory.FullName;
       }

       public override int GetHashCodeDict()
       {
           // Mixing in the type hash usually keeps this node apart from a folder node with the
           // same path in the dictionary.
           return DriveInfo.RootDirectory.FullName.GetHashCode() ^ GetType().GetHashCode();
       }

       #region ISynchronizationFileSystem Members

       public string Path { get { return DriveInfo.RootDirectory.FullName; } }

       #endregion
   }
}
