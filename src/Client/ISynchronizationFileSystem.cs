namespace GUI.Client
{
	/// <summary>
	/// Загрузки данных в файловой системе
	/// </summary>
	public interface ISynchronizationFileSystem
	{
		/// <summary>
		/// Имя пути
		/// </summary>
		string Path { get; }
	}
}
