/*
 * Browses the file system tree through FileSystemModule's provider, using folders and a network
 * listing that the tests create on disk. Each test builds a root or a stand-alone node that
 * carries the provider data, then expands it step by step with the shared Expand helper. The
 * network test points GUI_NETWORK_FILE at a written listing, and that listing leads down to a real
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using GUI.Client;
using GUI.Client.Modules.FileSystem;
using GUI.Client.Modules.FileSystem.Data;
using GUI.UiCore;
using Xunit;
using static Tests.Trees;

namespace Tests
{
    public class FileSystemTests
    {
        /// <summary>
        /// Wraps node data in a view node that carries the file system tree's provider data, so
        /// Expand can ask that provider for its children without walking down from the root.
        /// </summary>
        static NodeViewData Node(NodeDataBase data)
        {
            var root = Root(new FileSystemModule(), ModuleBase.Tabs.FileSystem, new System.Collections.Generic.Dictionary<string, object>());
            return new NodeViewData(data, root.ProviderData, NodeStatus.CollapsedWithFakeNode);
        }

        /// <summary>
        /// An entry ending in "/" becomes a subfolder and any other entry becomes an empty file.
        /// </summary>
        static DirectoryInfo Folder(string path, params string[] entries)
        {
            var dir = Directory.CreateDirectory(path);
            foreach (var entry in entries)
            {
                if (entry.EndsWith("/"))
                    Directory.CreateDirectory(Path.Combine(path, entry));
                else
                    File.WriteAllText(Path.Combine(path, entry), "");
            }
            return dir;
        }

        [Fact]
        public void FileBrowserListsRootsDrivesAndAFoldersVisibleFoldersThenVideoFiles()
        {
            var root = Root(new FileSystemModule(), ModuleBase.Tabs.FileSystem, new System.Collections.Generic.Dictionary<string, object>());
            var top = Expand(root);
            // The top level always has these four entries in this order, and the third one holds
            // the drives.
            Assert.Equal(new[] { "Рабочий стол", "Документ", "Компьютер", "Сетевое окружение" }, Captions(top));
            Assert.NotEmpty(Expand(top[2]));
            Assert.All(top[2].Nodes, drive => Assert.IsType<DriveNodeData>(drive.NodeData));

            var dir = Folder(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()),
                "b/", "a/", ".hidden/", "x.avi", "Y.RVA", "z.mkv", "e.exp", "n.txt", ".h.avi");
            var nodes = Expand(Node(new FolderNodeData(dir)));

            // Folders come before files. ".hidden" is left out, and the two folders are sorted
            // here because their order is not asserted.
            Assert.Equal(new[] { "a", "b" }, Captions(nodes.Take(2)).OrderBy(c => c));
            Assert.All(nodes.Take(2), folder => Assert.IsType<FolderNodeData>(folder.NodeData));
            // "n.txt" and the hidden ".h.avi" are left out. "Y.RVA" is kept, so the extension
            // check ignores case.
            Assert.Equal(new[] { "e.exp", "x.avi", "Y.RVA", "z.mkv" }, Captions(nodes.Skip(2)).OrderBy(c => c, StringComparer.OrdinalIgnoreCase));

            var play = (INodeDataPlay)nodes.Single(n => n.Caption == "x.avi").NodeData;
            Assert.True(play.IsExplorer);
            Assert.Equal(Path.Combine(dir.FullName, "x.avi"), play.Path);
            Assert.Null(play.Event);
            // A file opened from the explorer has no event, and its start time is today.
            Assert.Equal(DateTime.Today, play.StartTime);
        }

        [Fact]
        public void NetworkIsBrowsedDownToTheFilesOfAShare()
        {
            var share = Guid.NewGuid().ToString();
            Folder(Path.Combine("/tmp", share), "day/", "cam.avi");
            var network = Path.GetTempFileName();
            // Each line holds a type, a name and the name of its parent, split by "|".
            File.WriteAllLines(network, new[]
            {
                "NETWORK|Microsoft Windows Network|",
                "DOMAIN|WORKGROUP|Microsoft Windows Network",
                "DOMAIN|OFFICE|Microsoft Windows Network",
                "SERVER|\\\\tmp|WORKGROUP",
                "SERVER|\\\\tmp2|WORKGROUP",
                "SHARE|\\\\tmp\\" + share + "|\\\\tmp",
                "SHARE|\\\\tmp2\\video|\\\\tmp2"
            });
            Environment.SetEnvironmentVariable("GUI_NETWORK_FILE", network);

            var groups = Expand(Node(new NetworkNodeData()));
            // Only DOMAIN lines become groups under the network node, in the order of the file.
            Assert.Equal(new[] { "WORKGROUP", "OFFICE" }, Captions(groups));

            var computers = Expand(groups[0]);
            // Only servers whose parent is WORKGROUP appear, with the leading backslashes dropped
            // from the caption.
            Assert.Equal(new[] { "tmp", "tmp2" }, Captions(computers));

            var shares = Expand(computers[0]);
            Assert.Equal(new[] { share }, Captions(shares));

            // The share's contents were written under /tmp, so expanding the share lists its
            // folder first and its file second.
            Assert.Equal(new[] { "day", "cam.avi" }, Captions(Expand(shares[0])));
        }
    }
}
