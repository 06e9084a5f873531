/*
 * Singleton store of tree images keyed by string. Icons are converted to bitmaps on the way in, so
 * icons and images come back the same way.
 */
using System.Drawing;
using GARVOLIX_VSS.Utils.Generics;

namespace GUI.Holders
{
    public class TreeImageHolder : GenericSimpleHolder<string, Image>
    {
        public static readonly TreeImageHolder Instance = new TreeImageHolder();

        private TreeImageHolder() : base(false)
        {
        }

        public void SetIcon(string key, Icon icon)
        {
            // ToBitmap turns the icon into a Bitmap, so the store holds only Image values.
            SetValue(key, icon.ToBitmap());
        }

        public void SetImage(string key, Image image)
        {
            SetValue(key, image);
        }

        public Image GetIcon(string key)
        {
            // Returns whatever is stored under the key, whether it was set by SetIcon or by
            // SetImage.
            return GetValue(key);
        }
    }
}
