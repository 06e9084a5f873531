using Entities.DeviceOriented;

namespace GUI.Client
{
	/// <summary>
	/// Для выгрузки видео
	/// </summary>
	public interface INodeExportRecord
	{
		/// <summary>
		/// Запись
		/// </summary>
		PlayBackDeviceRecord Record { get; }
	}
}
