namespace GUI.UiCore
{
	/// <summary>
	/// Класс данных для фиктивного узла
	/// </summary>
	public class FakeNodeData : GUI.Client.ItemData
	{
	}
}
