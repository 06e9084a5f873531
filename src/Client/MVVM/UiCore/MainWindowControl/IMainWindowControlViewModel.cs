using GARVOLIX_VSS.ViewModels.Controls.Utils;

namespace GUI.Client.MVVM.UiCore.MainWindowControl
{
	/// <summary>
	/// Вью модель основного окна
	/// </summary>
	public interface IMainWindowControlViewModel
	{
		/// <summary>
		/// Вью модель для индикатора занятости
		/// </summary>
		IBusyIndicatorViewModel BusyIndicatorViewModel { get; }
	}
}
