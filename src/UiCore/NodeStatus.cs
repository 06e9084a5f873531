namespace GUI.UiCore
{
	/// <summary>
	/// Состояние узла
	/// </summary>
	public enum NodeStatus
	{
		/// <summary>
		/// Нет детей
		/// </summary>
		Empty = 0,

		/// <summary>
		/// Есть дети, дерево свернуто
		/// </summary>
		CollapsedWithChildren = 1,

		/// <summary>
		/// Есть дети, дерево развернуто
		/// </summary>
		ExpandedWithChildren = 2,

		/// <summary>
		/// Есть фиктивный дочерний узел (квадратик с плюсом)
		/// </summary>
		CollapsedWithFakeNode = 3
	}
}
