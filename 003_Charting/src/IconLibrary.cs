using System.Drawing;
using App;

namespace Charting
{
    /// <summary>
    /// The images of the indicator panels' menus and of the Avast tab renderer, from the
    /// program's image resources. The art is missing from the tree, so each is null for now.
    /// </summary>
    internal static class IconLibrary
    {
        /// <summary>The add-indicator image, the same one as AddImage.</summary>
        public static Image addIndicator
        {
            get { return AddImage(); }
        }

        public static Bitmap AddImage()
        {
            return ChartResources.ResourceBitmap01();
        }

        public static Bitmap EditImage()
        {
            return ChartResources.ResourceBitmap02();
        }

        public static Bitmap DeleteImage()
        {
            return ChartResources.ResourceBitmap03();
        }

        public static Bitmap TabHighlightImage()
        {
            return ChartResources.ResourceBitmap04();
        }
    }
}
