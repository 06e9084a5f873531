/*
 * Tree node for one network workgroup; Name is both the caption and the container passed to
 * ServerEnum when listing its computers.
 */
using GUI.UiCore;

namespace GUI.Client.Modules.FileSystem.Data
{
    public class NetworkGroupNodeData : NodeDataBase
    {
        public readonly string Name;

        public NetworkGroupNodeData(string name)
        {
            Name = name;
        }

        public override string NodeImageKey
        {
            get { return FileSystemModule.Icons.IconNetworkGroup; }
        }

        public override string NodeCaption
        {
            get { return Name; }
        }
    }
}
