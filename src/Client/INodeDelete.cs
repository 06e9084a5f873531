namespace GUI.Client
{
	/// <summary>
	/// Может ли элемент дерева быть удален
	/// </summary>
	public interface INodeDelete
	{
		/// <summary>
		/// Может ли элемент дерева быть удален
		/// </summary>
		bool IsDelete { get; }
	}
}
