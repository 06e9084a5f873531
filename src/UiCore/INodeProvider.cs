using System.Collections.ObjectModel;

namespace GUI.UiCore
{
	/// <summary>
	/// Провайдер дерева
	/// </summary>
	public interface INodeProvider
	{
		/// <summary>
		/// получить узлы
		/// </summary>
		ObservableCollection<NodeViewData> GetNodes(NodeViewData parentNodeViewData);

		/// <summary>
		/// Id провайдра
		/// </summary>
		string ID { get;}

        /// <summary>
        /// получить\обновить узел
        /// </summary>
        GetNodeResult GetNode(GetNodeParams parameters);
	}
}
