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
            return ChartResources.AddBitmap();
        }

        public static Bitmap EditImage()
        {
            return ChartResources.EditBitmap();
        }

        public static Bitmap DeleteImage()
        {
            return ChartResources.DeleteBitmap();
        }

        public static Bitmap TabHighlightImage()
        {
            return ChartResources.TabHighlightBitmap();
        }
    }
}
