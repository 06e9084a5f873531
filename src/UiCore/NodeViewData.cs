/*
 * Builds one display node of a tree from item data, provider data and a load status. The
 * data-based constructor first runs the explicit one with null labels, which stores the data,
 * creates an empty child collection and adds a placeholder child for CollapsedWithFakeNode. Only
 * then does it read caption, hint and image key from the data, if it implements
 * INodePresentationProvider.
 */
using System.Collections.ObjectModel;
using GUI.Client;

namespace GUI.UiCore
{
    /// <summary>
    /// Узел дерева: подпись, подсказка и картинка, данные узла и провайдера, дочерние узлы
    /// </summary>
    public class NodeViewData
    {
        /// <summary>
        /// Подпись, подсказка и картинка берутся из данных узла, если они INodePresentationProvider
        /// </summary>
        public NodeViewData(ItemData nodeData, NodeProviderData providerData, NodeStatus status)
            : this(null, null, null, providerData, status, nodeData)
        {
            // A null nodeData, or one without this interface, leaves caption, hint and image key
            // null.
            var presentation = nodeData as INodePresentationProvider;
            if (presentation != null)
            {
                Caption = presentation.NodeCaption;
                Hint = presentation.NodeHint;
                NodeImageKey = presentation.NodeImageKey;
                // The subscription keeps NodeImageKey matching later changes the provider reports.
                presentation.OnNodeImageKeyChanged += (sender, e) => NodeImageKey = e.Icon;
            }
        }

        public NodeViewData(string name, string hint, string nodeImageKey, NodeProviderData providerData, NodeStatus status, ItemData nodeData)
        {
            Caption = name;
            Hint = hint;
            NodeImageKey = nodeImageKey;
            ProviderData = providerData;
            NodeData = nodeData;
            Nodes = new ObservableCollection<NodeViewData>();

            // Фиктивный дочерний узел, пока дети не загружены
            if (status == NodeStatus.CollapsedWithFakeNode)
                Nodes.Add(new NodeViewDataFakeLoad());
        }

        public string Caption { get; set; }

        public string Hint { get; private set; }

        public string NodeImageKey { get; private set; }

        public ItemData NodeData { get; private set; }

        public NodeProviderData ProviderData { get; private set; }

        /// <summary>
        /// Child nodes, observable so additions and removals raise collection-change notifications.
        /// </summary>
        public ObservableCollection<NodeViewData> Nodes { get; private set; }
    }
}
