using System;

namespace GUI.UiCore
{
	/// <summary>
	/// Интерфейс, помогающий определиться с отрисовкой элемента дерева
	/// </summary>
	public interface INodePresentationProvider
	{
		/// <summary>
		///картинка для свернутого элемента
		/// </summary>
		string NodeImageKey { get; }
		/// <summary>
		/// картинка для развернутого элемента
		/// </summary>
		string ExpandNodeImageKey { get; }
		/// <summary>
		/// заголовок для элемента
		/// </summary>
		string NodeCaption { get; }
		/// <summary>
		/// всплывающая подсказка для зтого элемента
		/// </summary>
		string NodeHint { get; }
		/// <summary>
		/// событие смены картинки
		/// </summary>
		event EventHandler<Client.NodeImageKeyEventArgs> OnNodeImageKeyChanged;
	}
}
