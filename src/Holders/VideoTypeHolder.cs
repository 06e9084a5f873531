/*
 * Singleton map from record event type to its display data. Its keys also set which event types
 * EventFileIntersection queries.
 */
using System.Collections.Generic;
using System.Windows.Media;
using API;
using GUI.Client;
using GARVOLIX_VSS.Utils.Generics;

namespace GUI.Holders
{
    public class VideoTypeHolder : GenericSimpleHolder<RecordEventType, VideoTypeData>
    {
        public static readonly VideoTypeHolder Instance = new VideoTypeHolder();

        private VideoTypeHolder() : base(true)
        {
        }

        public void SetData(RecordEventType type, VideoTypeData data)
        {
            SetValue(type, data);
        }

        public void Clear()
        {
            _collection.Clear();
        }

        public Dictionary<RecordEventType, VideoTypeData> VideoTypes
        {
            // Returns the live dictionary. EventFileIntersection runs one archive query per key.
            get { return _collection; }
        }

        public SolidColorBrush GetColor(RecordEventType type)
        {
            // Reads the stored brush for the type through GetValue.
            return GetValue(type).Color;
        }
    }
}
