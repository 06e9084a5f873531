/*
 * Tree node for the local computer, shown with the network computer icon and a caption from
 * resources; BasicScenario lists the drives under it.
 */
using GUI.UiCore;

namespace GUI.Client.Modules.FileSystem.Data
{
    public class ComputerNodeData : NodeDataBase
    {
        public override string NodeImageKey
        {
            get { return FileSystemModule.Icons.IconNetworkComputer; }
        }

        public override string NodeCaption
        {
            get { return FileSystemResource.Computer; }
        }
    }
}
