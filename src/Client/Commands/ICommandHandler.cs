namespace GUI.Client.Commands
{
	/// <summary>
	/// Обработчик комманды
	/// </summary>
	public interface ICommandHandler
	{
		/// <summary>
		/// возможность выполнения комманды
		/// </summary>
		bool CanExecute(ItemData data);

		/// <summary>
		/// выполнить
		/// </summary>
		void Execute(ItemData data);
	}
}
