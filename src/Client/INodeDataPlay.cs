using System;
using GARVOLIX_VSS.BusinessLogic.Archive.Interfaces;
using Entities.DeviceOriented;

namespace GUI.Client
{
	/// <summary>
	/// Данные о хранилище файлов
	/// </summary>
	public interface INodeDataPlay
	{
		/// <summary>
		/// Указывает, является ли файл файлом проводника
		/// </summary>
		bool IsExplorer { get; }

		/// <summary>
		/// Имя файла
		/// </summary>
		string FileName { get; }

		/// <summary>
		/// Путь к файлу
		/// </summary>
		string Path { get; }

		/// <summary>
		/// Начало записи
		/// </summary>
		DateTime StartTime { get; }

		/// <summary>
		/// Окончание записи
		/// </summary>
		DateTime? StopTime { get; }

		/// <summary>
		/// Событие тревоги
		/// </summary>
		IArchiveEvent Event { get; }

		/// <summary>
		/// Имя канала
		/// </summary>
		string DeviceChannelName { get; }
	}
}
