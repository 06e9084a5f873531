/*
 * Opens module trees the way the shell does, and builds the server data file that the archive
 * tests read. A test first calls WriteServer with device fragments made by Device and Channel. It
 * then builds a root for a module tab and calls Expand on nodes level by level, reading the
 * results with Captions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GUI.Client;
using GUI.Client.Modules.ArchiveSystem;
using GUI.UiCore;
using Xunit;

// The holders, the IoC container and the data files' variables are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Opens trees the way the client shell does, on data files that the tests write.
    /// </summary>
    static class Trees
    {
        /// <summary>
        /// Every call writes a new file and moves GUI_SERVER_FILE to it, so the latest call decides
        /// what modules read.
        /// </summary>
        public static string WriteServer(string devices)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(path, "<server>" + devices + "</server>");
            Environment.SetEnvironmentVariable("GUI_SERVER_FILE", path);
            return path;
        }

        public static NodeViewData Root(ModuleBase module, Guid tab, Dictionary<string, object> parameters)
        {
            var provider = module.GetNodeProvider(tab);
            // The root carries the provider and parameters that Expand later uses for every node
            // below it.
            return new NodeViewData(new RootNodeData(), new NodeProviderData(provider, new TreeCreateParameters(parameters)), NodeStatus.CollapsedWithFakeNode);
        }

        public static List<NodeViewData> Expand(NodeViewData node)
        {
            // Clearing first drops the placeholder, so expanding again replaces children instead
            // of adding to them.
            node.Nodes.Clear();
            node.Nodes.AddRange(node.ProviderData.Provider.GetNodes(node));
            return node.Nodes.ToList();
        }

        public static List<NodeViewData> Devices(ModuleBase module, DateTime date)
        {
            return Expand(Root(module, ModuleBase.Tabs.ArchiveSystem, new Dictionary<string, object> { { ArchiveSystemModule.ParameterKeys.Date, date } }));
        }

        public static string[] Captions(IEnumerable<NodeViewData> nodes)
        {
            return nodes.Select(n => n.Caption).ToArray();
        }

        /// <summary>
        /// Attributes are put into the tag as given, so callers pass text such as
        /// "status='Working'". The guid is built from the id, so the same id always yields the same
        /// guid.
        /// </summary>
        public static string Device(int id, string name, string attributes, string channels)
        {
            return string.Format("<device id='{0}' guid='{1}' name='{2}' {3}>{4}</device>", id, new Guid(id, 0, 0, new byte[8]), name, attributes, channels);
        }

        public static string Channel(int id, string name, string content)
        {
            // The second guid field is 1 here, so a channel's guid differs from that of a device
            // with the same id.
            return string.Format("<channel id='{0}' guid='{1}' name='{2}'>{3}</channel>", id, new Guid(id, 1, 0, new byte[8]), name, content);
        }
    }
}
