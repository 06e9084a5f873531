using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace GUI.UiCore
{
  /// <summary>
  ///     Коллекция с изменениями в другом потоке
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public class DispatcherCollection<T> : ObservableCollection<T> where T : NodeViewData
  {
    public Dispatcher Dispatcher { get; private set; }
    public DispatcherPriority DispatcherPriority { get; set; }


    public static ManualResetEvent Create(ref DispatcherCollection<T> collection)
    {
      return Create(ref collection, null);
    }


    static ManualResetEvent Create(ref DispatcherCollection<T> collection, ManualResetEvent resetEvent)
    {
      DispatcherCollection<T> result = null;

      // This event is shared with the nested call made on the UI thread. That call builds result
      // there and may signal the event first.
      ManualResetEvent returnEvent = resetEvent ?? new ManualResetEvent(false);

      // Without an Application, as in tests, Dispatcher stays null and changes are raised on the
      // calling thread.
      var dispatcher = Application.Current != null ? Application.Current.Dispatcher : null;

      // Если диспетчер не задан (в тестах) 
      // или в текущем потоке все как надо.
      if (dispatcher == null || dispatcher.CheckAccess())
        result = new DispatcherCollection<T>
        {
          Dispatcher = dispatcher,
          DispatcherPriority = DispatcherPriority.Normal
        };
      else
        dispatcher.Invoke(new Action(() => Create(ref result, returnEvent)));

      // потокобезопасно меняем значение.
      lock (typeof (DispatcherCollection<T>))
      {
        // Only a call that finds the target still null stores its instance and sets the event;
        // otherwise its new instance is discarded.
        if (collection == null)
        {
          collection = result;
          returnEvent.Set();
        }
      }

      return returnEvent;
    }


    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
      // Off the owner thread, the caller blocks until handlers have run on the UI thread at
      // Background priority. Exceptions from those handlers reach the caller.
      if (Dispatcher != null && !Dispatcher.CheckAccess())
      {
        Dispatcher.Invoke(new Action(() =>
        {
          DispatcherCollection_OnCollectionChanged(e);
        }), DispatcherPriority.Background);
        return;
      }

      base.OnCollectionChanged(e);
    }


    void DispatcherCollection_OnCollectionChanged(NotifyCollectionChangedEventArgs c)
    {
      base.OnCollectionChanged(c);
    }
  }
}
