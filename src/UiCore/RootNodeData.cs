namespace GUI.UiCore
{
	/// <summary>
	/// Данные для корневого элемента
	/// </summary>
	public class RootNodeData : GUI.Client.ItemData
	{
	}
}
