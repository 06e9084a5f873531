/*
 * Tree node for one network share. Path is the full remote name, opened as a directory on expand,
 * and Name is the part after the computer path, shown as the caption.
 */
using GUI.UiCore;

namespace GUI.Client.Modules.FileSystem.Data
{
    public class NetworkComputerShareNodeData : NodeDataBase
    {
        public readonly string Name;
        public readonly string Path;
        
        public NetworkComputerShareNodeData(string path, string name)
        {
            Path = path;
            Name = name;
        }

        public override string NodeImageKey
        {
            get { return FileSystemModule.Icons.IconNetworkComputerShare; }
        }

        public override string NodeCaption
        {
            get { return Name; }
        }
    }
}
