/*
 * Tree node for one computer in a workgroup. Path keeps the remote name as given, and Name strips
 * leading backslashes for the caption. GroupWorkName is kept for enumerating the group again when
 * listing this computer's shares.
 */
using System;
using GUI.UiCore;

namespace GUI.Client.Modules.FileSystem.Data
{
    public class NetworkComputerNodeData : NodeDataBase
    {
        public readonly string Name;
        public readonly string Path;
        public readonly string GroupWorkName;

        public NetworkComputerNodeData(string groupwork, string path)
        {
            Path = path;
            GroupWorkName = groupwork;
            // For example, "\\host" becomes "host"; every leading backslash is removed.
            Name = path.TrimStart('\\');
        }

        public override string NodeImageKey
        {
            get { return FileSystemModule.Icons.IconNetworkComputer; }
        }

        public override string NodeCaption
        {
            get { return Name; }
        }
    }
}
