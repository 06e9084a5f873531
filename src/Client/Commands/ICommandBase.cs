using System;

namespace GUI.Client.Commands
{
	/// <summary>
	/// описание комманды
	/// </summary>
	public interface ICommandBase : System.Windows.Input.ICommand
	{
		/// <summary>
		/// Id команды
		/// </summary>
		Guid Id { get; }

		/// <summary>
		/// текст команды
		/// </summary>
		string Text { get; }

		/// <summary>
		/// обработка команды
		/// </summary>
		ICommandHandler CommandHandler { get; }

		/// <summary>
		/// Данные комманды
		/// </summary>
		ItemData Data { get; }

		/// <summary>
		/// Установить данные
		/// </summary>
		/// <param name="icon">индентификатор иконки команды</param>
		/// <param name="text">текст</param>
		/// <param name="handler">обработчити</param>
		/// <param name="data">данные комманды</param>
		void SetData(string icon, string text, ICommandHandler handler, ItemData data);
	}
}
