/*
 * Holds the display data for one record event type: a brush parsed from a colour string, and a
 * name.
 */
using System.Windows.Media;
using API;

namespace GUI.Client
{
    public class VideoTypeData
    {
        public readonly RecordEventType VideoType;
        public readonly SolidColorBrush Color;
        public readonly string Name;

        public VideoTypeData(RecordEventType videoType, string hexColor, string name)
        {
            VideoType = videoType;
            // The colour string must be in a form BrushConverter accepts, such as "#RRGGBB". The
            // result is cast to SolidColorBrush.
            Color = (SolidColorBrush) new BrushConverter().ConvertFrom(hexColor);
            Name = name;
        }
    }
}
