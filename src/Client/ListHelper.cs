/*
 * Extension helpers that copy NodeViewData items from a plain list into an ObservableCollection,
 * either new or existing, in list order. The list passed in must not be null.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using GUI.UiCore;

namespace GUI.Client
{
    public static class ListHelper
    {
        /// <summary>
        /// To observable collection.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        public static ObservableCollection<NodeViewData> ToObservableCollection(this IList<NodeViewData> list)
        {
            // A new collection is filled item by item, so it holds the list's items in the same
            // order.
            ObservableCollection<NodeViewData> collection = new ObservableCollection<NodeViewData>();
            foreach (NodeViewData data in list)
            {
                collection.Add(data);
            }

            return collection;
        }

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        public static ObservableCollection<NodeViewData> AddRange(
            this ObservableCollection<NodeViewData> collection,
            IList<NodeViewData> list)
        {
            // Items are added one at a time, so an existing collection raises a change
            // notification for each one. The same collection is returned so calls can be chained.
            foreach (NodeViewData data in list)
            {
                collection.Add(data);
            }

            return collection;
        }
    }


}
