/*
 * Supplies the children of each node in the file system tree. It checks the runtime type of the
 * expanded node's data and calls the matching FileSystemModuleHelper method. The root yields the
 * desktop node, followed by the documents, computer and network nodes. The computer node yields
 * drives, and the network node leads to workgroups, then computers, then shares. Desktop,
 * documents, drive, folder and share nodes yield folders and files. Each child receives the
 * parent's ProviderData, and the list is turned into an ObservableCollection for the view.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GUI.UiCore;
using GUI.Client.Modules.FileSystem.Data;

namespace GUI.Client.Modules.FileSystem
{
    public class BasicScenario : NodeProviderBase
    {

        #region INodeProvider Members

        public override ObservableCollection<NodeViewData> GetNodes(NodeViewData nodeViewData)
        {
            var nodes = new List<NodeViewData>();
            

            // The first matching type wins; any other node type, such as FileNodeData, falls
            // through and gets an empty collection.
            if (nodeViewData.NodeData is RootNodeData)
            {

                // The desktop node is added before the other three top-level nodes, which fixes
                // its place at the top of the root.
                nodes.AddRange(FileSystemModuleHelper.GetDekstopRoot(nodeViewData.ProviderData));
                nodes.AddRange(FileSystemModuleHelper.Get2Level(nodeViewData.ProviderData));

            }

            else if (nodeViewData.NodeData is DekstopNodeData)
            {
                nodes.AddRange(FileSystemModuleHelper.GetFilesAndDir(nodeViewData.NodeData as DekstopNodeData, nodeViewData.ProviderData));
            }
            else if (nodeViewData.NodeData is DocumentNodeData)
            {
                nodes.AddRange(FileSystemModuleHelper.GetFilesAndDir(nodeViewData.NodeData as DocumentNodeData, nodeViewData.ProviderData));
            }

            else if (nodeViewData.NodeData is ComputerNodeData)
            {
                nodes.AddRange(FileSystemModuleHelper.GetDrives(nodeViewData.ProviderData));
            }
            else if (nodeViewData.NodeData is NetworkNodeData)
            {
                nodes.AddRange(FileSystemModuleHelper.GetNetworkGroup(nodeViewData.ProviderData));
            }
            else if (nodeViewData.NodeData is NetworkGroupNodeData)
            {
                nodes.AddRange(FileSystemModuleHelper.GetNetworkComputers(nodeViewData.NodeData as NetworkGroupNodeData, nodeViewData.ProviderData));
            }
            else if (nodeViewData.NodeData is NetworkComputerNodeData)
            {
                nodes.AddRange(FileSystemModuleHelper.GetNetworkComputerShares(nodeViewData.NodeData as NetworkComputerNodeData, nodeViewData.ProviderData));
            }
            else if (nodeViewData.NodeData is NetworkComputerShareNodeData)
            {
                nodes.AddRange(FileSystemModuleHelper.GetFilesAndDir(nodeViewData.NodeData as NetworkComputerShareNodeData, nodeViewData.ProviderData));
            }
            else if (nodeViewData.NodeData is DriveNodeData)
            {
                nodes.AddRange(FileSystemModuleHelper.GetFilesAndDir(nodeViewData.NodeData as DriveNodeData, nodeViewData.ProviderData));
            }
            else if (nodeViewData.NodeData is FolderNodeData)
            {
                nodes.AddRange(FileSystemModuleHelper.GetFilesAndDir(nodeViewData.NodeData as FolderNodeData, nodeViewData.ProviderData));
            }

            return nodes.ToObservableCollection();
        }

        public override string ID
        {
            get
            {
                // A constant identifier for this provider, returned on every read.
                return "FileSystemModule.BasicScenario";
            }
        }

        #endregion
    }
}
