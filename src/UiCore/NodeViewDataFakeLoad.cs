using GUI.Client;

namespace GUI.UiCore
{
    /// <summary>
    /// Фиктивный узел, отображаемый во время загрузки
    /// </summary>
    public class NodeViewDataFakeLoad : NodeViewData
    {
        /// <summary>
        /// Placeholder child shown while a node's real children load; it carries no provider or
        /// node data, so handlers must not dereference them.
        /// </summary>
        public NodeViewDataFakeLoad()
            : base(name: "Загрузка...", hint: "Загрузка...", nodeImageKey: "", providerData: null, status: NodeStatus.Empty, nodeData: null) { }
    }
}
