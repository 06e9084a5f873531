/*
 * Tree node for the whole network, captioned from resources; BasicScenario lists workgroups
 * beneath it when it expands.
 */
using GUI.UiCore;

namespace GUI.Client.Modules.FileSystem.Data
{
    public class NetworkNodeData : NodeDataBase
    {
        public override string NodeImageKey
        {
            get { return FileSystemModule.Icons.IconNetwork; }
        }

        public override string NodeCaption
        {
            get { return FileSystemResource.Network; }
        }
    }
}
