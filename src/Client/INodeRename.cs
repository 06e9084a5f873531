namespace GUI.Client
{
	/// <summary>
	/// Может ли элемент дерева быть переименован
	/// </summary>
	public interface INodeRename
	{
		/// <summary>
		/// Установить новое имя узла
		/// </summary>
		void SetName(string name);

		/// <summary>
		/// Сохранить изменения
		/// </summary>
		void Save(string name);

		/// <summary>
		/// Выполняет валидацию имени.
		/// </summary>
		/// <param name="name">Имя узла</param>
		/// <returns></returns>
		string Validate(string name);
	}
}
