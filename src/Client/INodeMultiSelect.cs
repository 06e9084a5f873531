namespace GUI.Client
{
	/// <summary>
	/// Элемент дерева, который можно выбрать вместе с другими
	/// </summary>
	public interface INodeMultiSelect
	{
	}
}
