/*
 * Tree node for the user's desktop. Path reads the desktop directory from the environment on each
 * access, and FileSystemModuleHelper lists that directory's folders and files when the node
 * expands.
 */
using System;
using GUI.UiCore;

namespace GUI.Client.Modules.FileSystem.Data
{
  public class DekstopNodeData : NodeDataBase, ISynchronizationFileSystem
    {
        
        public override string NodeImageKey
        {
            get { return FileSystemModule.Icons.IconDekstop; }
        }

        public override string NodeCaption
        {
            get { return FileSystemResource.Dekstop; }
        }
        public string Path
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory); }
        }
    }
}
