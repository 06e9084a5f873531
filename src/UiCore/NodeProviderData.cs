namespace GUI.UiCore
{
	/// <summary>
	/// Параметры провайдера
	/// </summary>
	public class NodeProviderData
	{
		/// <summary>
		/// Параметры провайдера
		/// </summary>
		public INodeProvider Provider;

		/// <summary>
		/// Параметры провайдера
		/// </summary>
		public TreeCreateParameters TreeCreateParameters;

		/// <summary>
		/// Параметры провайдера
		/// </summary>
		/// <param name="provider">провайдер</param>
		/// <param name="treeCreateParameters">параметры для создания дерева</param>
		public NodeProviderData(INodeProvider provider, TreeCreateParameters treeCreateParameters)
		{
			// Both references are stored as given. Holders of the same TreeCreateParameters see
			// each other's edits unless one is passed a Clone().
			Provider = provider;
			TreeCreateParameters = treeCreateParameters;
		}
	}
}
