using Entities.DeviceOriented;

namespace GUI.Client
{
	/// <summary>
	/// для выгрузки видео
	/// </summary>
	public interface INodeExportChannel
	{
		/// <summary>
		/// Канал
		/// </summary>
		IChannel Channel { get; }
	}
}
