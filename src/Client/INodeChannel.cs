using System;
using Entities.DeviceOriented;

namespace GUI.Client
{
	/// <summary>
	/// Канал для выгрузки
	/// </summary>
	public interface INodeChannel
	{
		/// <summary>
		/// Название канала
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Канал
		/// </summary>
		IChannel Channel { get; }

		/// <summary>
		/// Дата
		/// </summary>
		DateTime Date { get; }

		/// <summary>
		/// Подпись
		/// </summary>
		string Caption { get; }
	}
}
