/*
 * Tree node wrapping one DirectoryInfo. The caption is the folder name, and equality, the
 * dictionary hash and Path all use the full path. FileSystemModuleHelper lists its subfolders and
 * files when it expands.
 */
using System.IO;
using GUI.UiCore;

namespace GUI.Client.Modules.FileSystem.Data
{
   public class FolderNodeData : NodeDataBase, ISynchronizationFileSystem
    {
       public readonly DirectoryInfo DirectoryInfo;

       public FolderNodeData(DirectoryInfo directoryInfo)
        {
            DirectoryInfo = directoryInfo;
        }

       public override string NodeImageKey
       {
            get{return FileSystemModule.Icons.IconFolder;}
        }

       public override string NodeCaption
       {
            get{return DirectoryInfo.Name;}
        }
       public override bool EqualsTo(ItemData obj)
       {
           var objD = (FolderNodeData)obj;
           // The cast throws unless obj is a FolderNodeData; "C:\Data" and "c:\data" compare
           // unequal because == is case-sensitive.
           return DirectoryInfo.FullName == objD.DirectoryInfo.FullName;
       }

       public override int GetHashCodeDict()
       {
           return DirectoryInfo.FullName.GetHashCode() ^ GetType().GetHashCode();
       }

       #region ISynchronizationFileSystem Members

       public string Path { get { return DirectoryInfo.FullName; } }

       #endregion
   }
}
