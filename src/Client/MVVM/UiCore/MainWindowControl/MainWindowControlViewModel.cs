/*
 * View model for the main window control; it only exposes the busy indicator view model passed to
 * its constructor.
 */
using GARVOLIX_VSS.ViewModels.Controls.Utils;

namespace GUI.Client.MVVM.UiCore.MainWindowControl
{
  public class MainWindowControlViewModel : IMainWindowControlViewModel
  {    
    public MainWindowControlViewModel(IBusyIndicatorViewModel busyIndicator)
    {
      BusyIndicatorViewModel = busyIndicator;
    }

    #region IMainWindowControlViewModel

    public IBusyIndicatorViewModel BusyIndicatorViewModel { get; private set; }

    #endregion
  }
}
