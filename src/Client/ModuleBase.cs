/*
 * Base for client modules, which are also tree node providers. Tabs holds fixed tab identifiers.
 * GetNodeProvider picks a provider for a tab and by default returns the module itself, and
 * GetNodes by default yields an empty collection. Subclasses override GetNodeProvider to hand out
 * a different provider per module or tab.
 */
using System;
using System.Collections.ObjectModel;
using GUI.UiCore;

namespace GUI.Client
{
    public abstract class ModuleBase : NodeProviderBase
    {
        public static class Tabs
        {
            public static readonly Guid FileSystem = new Guid("{D6C68BF1-E677-49CB-B4B9-8A066D872D82}");
            public static readonly Guid ArchiveSystem = new Guid("{F871CCDB-1B1D-4F33-B409-FF0599D59F04}");
            public static readonly Guid DrivesDevice = new Guid("{C5885480-00A4-40DA-AA3E-0D4A6454CEE5}");
        }


        /// <summary>
        ///     Получить поставщик дерева.
        /// </summary>        
        /// <param name="tabGuid">глобальный идентификатор вкладки (предопредело в <see cref="Tabs" />)</param>        
        /// <returns>Поставщик дерева.</returns>
        public virtual INodeProvider GetNodeProvider(Guid tabGuid)
        {
            return this;
        }


        public override ObservableCollection<NodeViewData> GetNodes(NodeViewData nodeViewData)
        {
            return new ObservableCollection<NodeViewData>();
        }
    }
}
