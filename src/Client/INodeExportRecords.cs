using System.Collections.Generic;
using Entities.DeviceOriented;

namespace GUI.Client
{
	/// <summary>
	/// Для выгрузки видео
	/// </summary>
	public interface INodeExportRecords
	{
		/// <summary>
		/// Список записей
		/// </summary>
		List<PlayBackDeviceRecord> Records { get; }
	}
}
