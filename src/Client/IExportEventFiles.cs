using Entities.DeviceOriented;

namespace GUI.Client
{
	/// <summary>
	/// Для выгрузки файлов событий
	/// </summary>
	public interface IExportEventFiles
	{
		/// <summary>
		/// Канал
		/// </summary>
		IChannel Channel { get; }
	}
}
