/*
 * Tree node for the user's documents; it carries no path, so FileSystemModuleHelper reads the
 * Personal special folder itself when the node expands.
 */
using GUI.UiCore;

namespace GUI.Client.Modules.FileSystem.Data
{
    public class DocumentNodeData : NodeDataBase
    {
        public override string NodeImageKey
        {
            get { return FileSystemModule.Icons.IconFolder; }
        }

        public override string NodeCaption
        {
            get { return FileSystemResource.Document; }
        }
    }
}
