/*
 * Builds the child nodes of the file system tree as NodeViewData lists, one method per kind of
 * parent. The fixed top-level nodes come first. Drives come from DriveInfo.GetDrives. Directory
 * contents are filtered to non-hidden folders and to non-hidden files with a listed extension.
 * Workgroups, computers and shares come from ServerEnum strings that are split on '|', with the
 * last field compared to a display type name. Folder-like nodes are created collapsed with a fake
 * child so they can expand, while files get Empty status. Any error other than access denial is
 * rethrown as a BusinessLogicException that keeps only the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using GUI.UiCore;
using GUI.CustomException;
using GUI.Client.Modules.FileSystem.Data;

namespace GUI.Client.Modules.FileSystem
{
    public class FileSystemModuleHelper
    {

        /// <summary>
        /// Matched against FileInfo.Extension, which includes the dot, and compared
        /// case-insensitively; for example "clip.AVI" has ".AVI", which matches ".avi". The fourth
        /// entry comes from application settings.
        /// </summary>
        public static readonly string[] patternFiles = new string[] { ".rva", ".avi", ".mkv" ,GARVOLIX_VSS.BusinessLogic.ApplicationSettings.ExportFileMask};


        #region 2 Уровень

        /// <summary>
        /// Returns a one-element list holding the desktop node; any failure while building it is
        /// rewrapped.
        /// </summary>
        public static List<NodeViewData> GetDekstopRoot(NodeProviderData providerData)
        {
            var nodes = new List<NodeViewData>();

           

            try
            {

                var DekstopNode = new DekstopNodeData();
                var DekstopNodeViewData = new NodeViewData(DekstopNode, providerData, NodeStatus.CollapsedWithFakeNode);

                nodes.Add(DekstopNodeViewData);
            }
            catch (Exception e)
            {
                throw new BusinessLogicException(e.Message);
            }

            return nodes;
        }


        /// <summary>
        /// Returns the documents, computer and network nodes in that order, which is their order
        /// under the root after the desktop.
        /// </summary>
        public static List<NodeViewData> Get2Level(NodeProviderData providerData)
        {

            var nodes = new List<NodeViewData>();

            try
            {

                var DocumentNode = new DocumentNodeData();
                var DocumentNodeViewData = new NodeViewData(DocumentNode, providerData, NodeStatus.CollapsedWithFakeNode);

                nodes.Add(DocumentNodeViewData);

                var Computer = new ComputerNodeData();
                var ComputerNodeViewData = new NodeViewData(Computer, providerData, NodeStatus.CollapsedWithFakeNode);

                nodes.Add(ComputerNodeViewData);

                var Network = new NetworkNodeData();
                var NetworkNodeViewData = new NodeViewData(Network, providerData, NodeStatus.CollapsedWithFakeNode);

                nodes.Add(NetworkNodeViewData);

            }
            catch (Exception e)
            {
                throw new BusinessLogicException(e.Message);
            }

            return nodes;


        }

        #endregion

        #region DriveInfo

        public static List<NodeViewData> GetDrives(NodeProviderData providerData)
        {
            var nodes = new List<NodeViewData>();

            try
            {

                // Every drive is wrapped with no readiness check. An UnauthorizedAccessException
                // returns the nodes added so far instead of throwing.
                var drives = DriveInfo.GetDrives();

                foreach (DriveInfo driveInf in drives)
                {
                    DriveNodeData nod = new DriveNodeData(driveInf);
                    NodeViewData viewData = new NodeViewData(nod, providerData, NodeStatus.CollapsedWithFakeNode);
                    nodes.Add(viewData);
                }
            }
            catch (UnauthorizedAccessException)
            {
                
            }

            catch (Exception e)
            {
                throw new BusinessLogicException(e.Message);
            }
            return nodes;
        }

        #endregion

        public static List<NodeViewData> GetFilesAndDir(NetworkComputerShareNodeData nodeData, NodeProviderData providerData)
        {
            // The share's remote name is opened as a directory path and listed like any local
            // folder.
            DirectoryInfo dir = new DirectoryInfo(nodeData.Path);
            return GetFilesAndDir(dir, providerData);
        }

        public static List<NodeViewData> GetFilesAndDir(DocumentNodeData nodeData, NodeProviderData providerData)
        {
            // Documents are read from the Personal special folder at expand time.
            var ps = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var d = new DirectoryInfo(ps);
            return GetFilesAndDir(d, providerData);
        }

        public static List<NodeViewData> GetFilesAndDir(DriveNodeData nodeData, NodeProviderData providerData)
        {
            // A drive is listed from its root directory.
            return GetFilesAndDir (nodeData.DriveInfo.RootDirectory, providerData);
        }

        public static List<NodeViewData> GetFilesAndDir(FolderNodeData nodeData, NodeProviderData providerData)
        {
            return GetFilesAndDir(nodeData.DirectoryInfo, providerData);
        }

         public static List<NodeViewData> GetFilesAndDir(DekstopNodeData nodeData, NodeProviderData providerData)
         {
             return GetFilesAndDir(new DirectoryInfo(nodeData.Path), providerData);
         }

        /// <summary>
        /// Folders are added before files. On UnauthorizedAccessException the partial list is
        /// returned: empty if GetDirectories fails, or folders only if GetFiles fails.
        /// </summary>
        private static List<NodeViewData> GetFilesAndDir(DirectoryInfo dir , NodeProviderData providerData)
        {
            var nodes = new List<NodeViewData>();

            try
            {

                foreach (DirectoryInfo d in dir.GetDirectories())
                {
                    // Tests the Hidden bit, so hidden folders are never shown.
                    if ((d.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    {
                        FolderNodeData nod = new FolderNodeData(d);
                        NodeViewData viewData = new NodeViewData(nod, providerData, NodeStatus.CollapsedWithFakeNode);
                        nodes.Add(viewData);
                    }
                }

                // Only files with an extension in patternFiles are kept; the hidden check follows.
                foreach (FileInfo file in dir.GetFiles().Where(inS => patternFiles.Contains(inS.Extension, StringComparer.OrdinalIgnoreCase)))
                {
                    if ((file.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    {
                        FileNodeData nod = new FileNodeData(file);
                        // Files are leaves, so they get Empty rather than a fake child node.
                        NodeViewData viewData = new NodeViewData(nod, providerData, NodeStatus.Empty);
                        nodes.Add(viewData);
                    }

                }
            }
            catch (UnauthorizedAccessException)
            {

            }
            catch (Exception e)
            {
                throw new BusinessLogicException(e.Message);
            }
            return nodes;
        }

        public static List<NodeViewData> GetNetworkGroup(NodeProviderData providerData)
        {
            var nodes = new List<NodeViewData>();

            try
            {
                // An empty container with the network display type enumerates the top of the
                // network.
                ServerEnum groupWorks = new ServerEnum(ServerEnum.ResourceScope.RESOURCE_GLOBALNET, ServerEnum.ResourceType.RESOURCETYPE_DISK, ServerEnum.ResourceUsage.RESOURCEUSAGE_ALL, ServerEnum.ResourceDisplayType.RESOURCEDISPLAYTYPE_NETWORK, "");
                foreach (string groupWorkName in groupWorks)
                {
                    string[] elem = groupWorkName.Split("|".ToCharArray());

                    // An entry is kept only when its last '|' field equals the enum name
                    // "RESOURCEDISPLAYTYPE_DOMAIN". For example,
                    // "WORKGROUP|RESOURCEDISPLAYTYPE_DOMAIN" is kept.
                    if (elem.Length > 0 && elem[elem.Length - 1] != ServerEnum.ResourceDisplayType.RESOURCEDISPLAYTYPE_DOMAIN.ToString()) continue;
                        

                    // The group name is the text before the first '|' found at index 1 or later,
                    // for example "WORKGROUP".
                    var groupN = new NetworkGroupNodeData(groupWorkName.Substring(0, groupWorkName.IndexOf("|", 1)));
                    var groupVD = new NodeViewData(groupN, providerData, NodeStatus.CollapsedWithFakeNode);

                    nodes.Add(groupVD);
                }
            }
            catch (Exception e)
            {
                throw new BusinessLogicException(e.Message);
            }

            return nodes;
        }

        //компы в раб группе
        public static List<NodeViewData> GetNetworkComputers(NetworkGroupNodeData groupNodeData, NodeProviderData providerData)
        {
            var nodes = new List<NodeViewData>();

            
            try
            {
                // Enumerates entries inside the group named by the node, asking for the server
                // display type.
                ServerEnum comps = new ServerEnum(ServerEnum.ResourceScope.RESOURCE_GLOBALNET, ServerEnum.ResourceType.RESOURCETYPE_DISK, ServerEnum.ResourceUsage.RESOURCEUSAGE_ALL, ServerEnum.ResourceDisplayType.RESOURCEDISPLAYTYPE_SERVER, groupNodeData.Name);
                foreach (string networkCompName in comps)
                {
                    string[] elem = networkCompName.Split("|".ToCharArray());
                    // Every entry that is not a share counts as a computer, and the remote name
                    // before '|' is passed as its path.
                    if (elem.Length <= 0 || elem[elem.Length - 1] != ServerEnum.ResourceDisplayType.RESOURCEDISPLAYTYPE_SHARE.ToString())
                    {
                        // For example, "\\host|RESOURCEDISPLAYTYPE_SERVER" gives the path
                        // "\\host", and the group name is copied along.
                        var compN = new NetworkComputerNodeData(groupNodeData.Name, networkCompName.Substring(0, networkCompName.IndexOf("|", 1)));
                        var compVD = new NodeViewData(compN, providerData, NodeStatus.CollapsedWithFakeNode);

                        nodes.Add(compVD);
                    }
                }
            }
            catch (Exception e)
            {
                throw new BusinessLogicException(e.Message);
            }

            return nodes;
        }

        public static List<NodeViewData> GetNetworkComputerShares(NetworkComputerNodeData compNodeData, NodeProviderData providerData)
        {
            var nodes = new List<NodeViewData>();
            try
            {
                // Enumerates the whole workgroup again by GroupWorkName and then filters the
                // entries down to this computer's shares.
                ServerEnum comps = new ServerEnum(ServerEnum.ResourceScope.RESOURCE_GLOBALNET, ServerEnum.ResourceType.RESOURCETYPE_DISK, ServerEnum.ResourceUsage.RESOURCEUSAGE_ALL, ServerEnum.ResourceDisplayType.RESOURCEDISPLAYTYPE_SERVER, compNodeData.GroupWorkName);
                foreach (string networkCompShare in comps)
                {
                    string[] elem = networkCompShare.Split("|".ToCharArray());

                    if (elem.Length <= 0 || elem[elem.Length - 1] != ServerEnum.ResourceDisplayType.RESOURCEDISPLAYTYPE_SHARE.ToString())
                        continue;
                    // The share's path must start with this computer's path and a backslash, so
                    // \\srv does not take the shares of \\srv2.
                    if (networkCompShare.StartsWith(compNodeData.Path + "\\"))
                    {
                        // For example, "\\host\video|RESOURCEDISPLAYTYPE_SHARE" with Path "\\host"
                        // gives r = "\\host\video".
                        var r = networkCompShare.Substring(0, networkCompShare.IndexOf("|", 1));
                        // Removing the "\\host\" prefix leaves the caption "video".
                        string name = r.Replace(compNodeData.Path + "\\", string.Empty);
                        var compN = new NetworkComputerShareNodeData(r, name);
                        var compVD = new NodeViewData(compN, providerData, NodeStatus.CollapsedWithFakeNode);

                        nodes.Add(compVD);
                    }
                }
            }
            catch (Exception e)
            {
                throw new BusinessLogicException(e.Message);
            }

            return nodes;
        }

    }


   



}
