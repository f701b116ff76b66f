namespace App
{
    using BrightIdeasSoftware;

    /// <summary>
    /// Base of the program's object list views: switches for their common looks.
    /// </summary>
    public class ObjectListViewBase : ObjectListView
    {
        protected void EnableAlternateRowColors(bool enable)
        {
            this.UseAlternatingBackColors = enable;
        }

        protected void EnableFullRowSelect(bool enable)
        {
            this.FullRowSelect = enable;
        }

        protected void EnableGroups(bool enable)
        {
            this.ShowGroups = enable;
        }

        /// <summary>
        /// Check boxes in sub-items are drawn as sub-item images.
        /// </summary>
        protected void EnableSubItemCheckBoxes(bool enable)
        {
            this.ShowImagesOnSubItems = enable;
        }

        protected void EnableGridLines(bool enable)
        {
            this.GridLines = enable;
        }
    }
}
