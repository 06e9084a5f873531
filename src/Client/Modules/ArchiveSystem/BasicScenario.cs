/*
 * Builds the archive tree in two levels. For the root node it reloads the system perimeter and
 * lists current devices with their addition dates, then appends removed devices with their removal
 * dates. For a device node it lists that device's channels. Every node is filtered through
 * AuthorizationChecker and shares the parent's provider data. Device nodes start collapsed with a
 * fake child so they can be expanded, while channel nodes are leaves. The two protected virtual
 * steps let subclasses skip the reload or the removed devices.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Entities.DeviceOriented;
using GUI.Client;
using GUI.Client.Authorization;
using GUI.Client.Helpers;
using GUI.Client.Modules.ArchiveSystem.Data;
using GUI.UiCore;

namespace GUI.Client.Modules.ArchiveSystem
{
  public class BasicScenario : NodeProviderBase
  {

    public override ObservableCollection<NodeViewData> GetNodes(NodeViewData nodeViewData)
    {
      var loadingResult = new List<NodeViewData>();
      var providerData = nodeViewData.ProviderData;

      DateTime currentDate = providerData.TreeCreateParameters.GetParameter<DateTime>(ArchiveSystemModule.ParameterKeys.Date);
      // An unset date, equal to the default value, falls back to today's midnight; this date is
      // then passed to every channel node built below.
      if (currentDate == default(DateTime))
        currentDate = DateTime.Today;


      if (nodeViewData.NodeData is RootNodeData)
      {

        ReloadSystemPerimeter();

        foreach (var device in IoCServiceHelper.SystemPerimeter.DeviceCollection)
        {
          // A device without an addition date gets an empty date text.
          var date = (device.AdditionDate.HasValue ? String.Format(ArchiveSystemResource.DatePerimetrAdd, device.AdditionDate) : "");

          var data = new DeviceNodeData(device.Name, date, device, false);

          if (!AuthorizationChecker.Check(data))
            continue;

          var node = new NodeViewData(data, providerData, NodeStatus.CollapsedWithFakeNode);

          loadingResult.Add(node);
        }

        // Removed devices are appended after the current ones, so they appear last under the root.
        LoadRemovedDevices(providerData, loadingResult);
      }
      else if (nodeViewData.NodeData is DeviceNodeData)
      {

        var data = (DeviceNodeData)nodeViewData.NodeData;

        foreach (var channel in data.Device.Channels)
        {
          var channelNode = new ChannelNodeData(channel.Name, channel, currentDate);

          if (!AuthorizationChecker.Check(channelNode))
            continue;

          var node = new NodeViewData(channelNode, providerData, NodeStatus.Empty);

          loadingResult.Add(node);
        }
      }

      // Any other node type, channels included, yields an empty collection.
      return loadingResult.ToObservableCollection();
    }

    protected virtual void ReloadSystemPerimeter()
    {
      IoCServiceHelper.SystemPerimeter.RestoreDeviceList();
    }

    protected virtual void LoadRemovedDevices(NodeProviderData providerData, List<NodeViewData> result)
    {

      foreach (var device in IoCServiceHelper.SystemPerimeter.RemovedDeviceCollection)
      {
        String date = (device.RemovalDate.HasValue ? String.Format(ArchiveSystemResource.DatePerimetrDelete, device.RemovalDate.Value) : "");

        var data = new DeviceNodeData(device.Name, date, device, true);

        if (!AuthorizationChecker.Check(data))
          continue;

        var node = new NodeViewData(data, providerData, NodeStatus.CollapsedWithFakeNode);

        result.Add(node);
      }
    }

    public override string ID
    {
      get { return "ArchiveSystemModule.BasicScenario"; }
    }
  }
}
