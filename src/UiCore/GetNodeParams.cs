using System;

namespace GUI.UiCore
{
    /// <summary>
    /// параметры создания\обновления узла
    /// </summary>
	public class GetNodeParams
	{
        /// <summary>
        /// Действие
        /// </summary>
        public enum Action
        {
            /// <summary>
            /// Refresh is the default taken by the two-argument constructor; only the
            /// three-argument one can ask for Create.
            /// </summary>
            Refresh,
            Create
        }

        /// <summary>
        /// Действие
        /// </summary>
        public readonly Action Type;

		/// <summary>
		/// Родительский элемент дерева
		/// </summary>
		public NodeViewData ParentNode;

		/// <summary>
		/// Данные узла
		/// </summary>
		public GUI.Client.ItemData NodeData;

		/// <summary>
		/// параметры создания\обновления узла
		/// </summary>
		/// <param name="parentNode">родительский узел</param>
		/// <param name="nodeData">данные узла</param>
		public GetNodeParams(NodeViewData parentNode, GUI.Client.ItemData nodeData)
            : this(parentNode, nodeData, Action.Refresh) { }

        /// <summary>
        /// параметры создания\обновления узла
        /// </summary>
        /// <param name="parentNode">родительский узел</param>
        /// <param name="nodeData">данные узла</param>
        /// <param name="type">действие</param>
        public GetNodeParams(NodeViewData parentNode, GUI.Client.ItemData nodeData, Action type)
        {
            // Neither argument is checked for null, and ParentNode and NodeData stay public
            // writable fields after construction; only Type is readonly.
            ParentNode = parentNode;
            NodeData = nodeData;
            Type = type;
        }
	}
}
