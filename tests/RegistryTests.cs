/*
 * Checks the process-wide registries that the client fills at start-up. ModuleHolder pairs each
 * module with its starter helper. Starting the helpers puts the icons into TreeImageHolder, under
 * the keys that the node data types name. TreeNodeCommandHolder binds command and handler types to
 * a node data type and builds commands for a given node. The holders are singletons, so tests
 * clear them or depend on what earlier starts have already put in.
 */
using System;
using System.Drawing;
using GUI.Client;
using GUI.Client.Commands;
using GUI.Client.Modules.ArchiveSystem;
using GUI.Client.Modules.ArchiveSystem.Data;
using GUI.Client.Modules.ArchiveSystemTime;
using GUI.Client.Modules.DriversDeviceTime;
using GUI.Client.Modules.FileSystem;
using GUI.Client.Modules.FileSystem.Data;
using GUI.Holders;
using GUI.UiCore;
using Xunit;

namespace Tests
{
    public class RegistryTests
    {
        [Fact]
        public void ModuleHolderRegistersModulesWithTheirStarterHelpers()
        {
            var holder = ModuleHolder.Instance;
            // The holder is process-wide, so it is cleared first so that earlier registrations
            // cannot affect the lookups below.
            holder.Clear();

            // Given as types, the module and helper are created by the holder, so only their types
            // are checked.
            holder.RegisterModule(typeof(FileSystemModule), typeof(GUI.Client.Modules.FileSystem.StarterHelper));
            var archive = new ArchiveSystemWithoutRemovedDevicesModule();
            var helper = new StarterHelperBase();
            // Given as instances, they are stored as they are, so Same holds for both.
            holder.RegisterModule(archive, helper);

            Assert.IsType<FileSystemModule>(holder[typeof(FileSystemModule)].Module);
            Assert.IsType<GUI.Client.Modules.FileSystem.StarterHelper>(holder[typeof(FileSystemModule)].StarterHelper);
            Assert.Same(archive, holder[typeof(ArchiveSystemWithoutRemovedDevicesModule)].Module);
            Assert.Same(helper, holder[typeof(ArchiveSystemWithoutRemovedDevicesModule)].StarterHelper);
            // Lookup is by the exact registered type, and ArchiveSystemModule was never
            // registered.
            Assert.Null(holder[typeof(ArchiveSystemModule)]);

            // A type that is not a module, a helper type that is not a starter helper, and a null
            // module are all refused.
            Assert.Throws<InvalidOperationException>(() => holder.RegisterModule(typeof(RootNodeData), typeof(StarterHelperBase)));
            Assert.Throws<InvalidOperationException>(() => holder.RegisterModule(typeof(ArchiveSystemModule), typeof(ModuleData)));
            Assert.Throws<InvalidOperationException>(() => holder.RegisterModule(null, helper));
            // The holder replaces no module.
            Assert.Throws<InvalidOperationException>(() => holder.RegisterModule(typeof(FileSystemModule), typeof(StarterHelperBase)));

            holder.Clear();
            Assert.Empty(holder.Modules);
        }

        [Fact]
        public void StartingTheModulesPutsTheIconsThatTheirNodesName()
        {
            // Each helper's Start puts its module's icons into the shared image holder, and the
            // keys below must all be present afterwards.
            new GUI.Client.Modules.FileSystem.StarterHelper().Start();
            new GUI.Client.Modules.ArchiveSystem.StarterHelper().Start();
            new GUI.Client.Modules.ArchiveSystemTime.StarterHelper().Start();
            new GUI.Client.Modules.DriversDeviceTime.StarterHelper().Start();

            // The keys come from the node data themselves and from the modules' icon constants.
            // DeviceNodeData is taken both with and without its extra flag, and every key must
            // resolve to a 16×16 icon.
            var keys = new[]
            {
                new ComputerNodeData().NodeImageKey, new DekstopNodeData().NodeImageKey, new NetworkNodeData().NodeImageKey,
                new NetworkGroupNodeData("g").NodeImageKey, new NetworkComputerNodeData("g", "\\\\c").NodeImageKey,
                new NetworkComputerShareNodeData("\\\\c\\s", "s").NodeImageKey, new FolderNodeData(new System.IO.DirectoryInfo("/")).NodeImageKey,
                new DeviceNodeData("d", "", null).NodeImageKey, new DeviceNodeData("d", "", null, true).NodeImageKey,
                new GUI.Client.Modules.ArchiveSystem.Data.ChannelNodeData("c", null, DateTime.Today).NodeImageKey,
                new GUI.Client.Modules.ArchiveSystemTime.Data.ChannelNodeData("c", null, DateTime.Today).NodeImageKey,
                new GUI.Client.Modules.ArchiveSystemTime.Data.RecordTypeNodeData(null, "r", API.RecordEventType.Alarm).NodeImageKey,
                new GUI.Client.Modules.DriversDeviceTime.Data.RecordTypeNodeData(null, "r", API.RecordEventType.Alarm, null).NodeImageKey,
                ArchiveSystemTimeModule.Icons.IconTime, DriversDeviceTimeModule.Icons.IconTime
            };
            foreach (var key in keys)
                Assert.Equal(new Size(16, 16), TreeImageHolder.Instance.GetIcon(key).Size);

            // An icon already held is not replaced.
            Assert.Throws<InvalidOperationException>(() => new GUI.Client.Modules.ArchiveSystem.StarterHelper().Start());
        }

        /// <summary>
        /// Test node whose Enabled field the handler reads, so the test can switch whether its
        /// command can run.
        /// </summary>
        public class OpenNode : NodeDataBase
        {
            public bool Enabled;
            public override string NodeImageKey { get { return ""; } }
            public override string NodeCaption { get { return "node"; } }
        }

        public class OpenCommand : Command
        {
        }

        public class OpenHandler : ICommandHandler
        {
            /// <summary>
            /// Static, so the test can see which data the handler received through a command it
            /// never holds directly.
            /// </summary>
            public static ItemData Executed;

            public bool CanExecute(ItemData data)
            {
                // The cast means this handler is only bound to OpenNode.
                return ((OpenNode)data).Enabled;
            }

            public void Execute(ItemData data)
            {
                Executed = data;
            }
        }

        [Fact]
        public void TreeCommandsAreBoundToTheNodeAndRunItsHandler()
        {
            var holder = TreeNodeCommandHolder.Instance;
            // Four registrations are rejected with ArgumentException: a RootNodeData node type,
            // the handler type given as the command, the command type given as the handler, and a
            // null command type.
            Assert.Throws<ArgumentException>(() => holder.RegisterCommand("Open", typeof(RootNodeData), typeof(OpenCommand), typeof(OpenHandler)));
            Assert.Throws<ArgumentException>(() => holder.RegisterCommand("Open", typeof(OpenNode), typeof(OpenHandler), typeof(OpenHandler)));
            Assert.Throws<ArgumentException>(() => holder.RegisterCommand("Open", typeof(OpenNode), typeof(OpenCommand), typeof(OpenCommand)));
            Assert.Throws<ArgumentException>(() => holder.RegisterCommand("Open", typeof(OpenNode), null, typeof(OpenHandler)));

            holder.RegisterCommand("Open", typeof(OpenNode), typeof(OpenCommand), typeof(OpenHandler));
            var node = new OpenNode();
            // One registration for this node type yields one command for the node.
            var command = Assert.Single(holder.GetCommands(node));

            Assert.IsType<OpenCommand>(command);
            // The registered name becomes the command text, and the node becomes its data.
            Assert.Equal("Open", command.Text);
            Assert.Same(node, command.Data);
            // The argument is ignored, and the handler sees the node bound to the command.
            Assert.False(command.CanExecute(null));
            node.Enabled = true;
            Assert.True(command.CanExecute(null));
            command.Execute(null);
            Assert.Same(node, OpenHandler.Executed);

            // Other node types and null get no commands.
            Assert.Empty(holder.GetCommands(new ComputerNodeData()));
            Assert.Empty(holder.GetCommands(null));

            // Clear drops all bindings, and the same binding can then be registered again.
            holder.Clear();
            Assert.Empty(holder.GetCommands(node));
            holder.RegisterCommand("Open", typeof(OpenNode), typeof(OpenCommand), typeof(OpenHandler));
            Assert.Single(holder.GetCommands(node));
        }
    }
}
