/*
 * Base for tree node providers: GetNode reports not supported unless overridden, while subclasses
 * must supply GetNodes and ID.
 */
using System.Collections.ObjectModel;

namespace GUI.UiCore
{
    public abstract class NodeProviderBase : INodeProvider
    {
        public virtual GetNodeResult GetNode(GetNodeParams parameters)
        {
            return GetNodeResult.CreateNotSupported();
        }


        public abstract ObservableCollection<NodeViewData> GetNodes(NodeViewData nodeViewData);


        public abstract string ID { get; }
    }
}
