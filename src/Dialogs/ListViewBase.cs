namespace Dialogs
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the program's plain list views: Details view with
    /// full-row selection, columns from the hook a subclass overrides, and cell helpers.
    /// </summary>
    public abstract class ListViewBase : ListView
    {
        private Font _boldFont;

        protected ListViewBase()
        {
            this.View = View.Details;
            this.FullRowSelect = true;
            this.SetColumes();
            this.BuildColumns();
            this.AddColumns();
        }

        // The column hook; the subclasses override it under these three names.
        protected virtual void SetColumes()
        {
        }

        protected virtual void BuildColumns()
        {
        }

        protected virtual void AddColumns()
        {
        }

        public ColumnHeaderCollection ColumnHeaders
        {
            get { return this.Columns; }
        }

        /// <summary>
        /// Removes the columns after the first count.
        /// </summary>
        public void SetColumnCount(int count)
        {
            while (this.Columns.Count > count)
            {
                this.Columns.RemoveAt(this.Columns.Count - 1);
            }
        }

        public void SetSubItemText(int row, int column, string text, bool bold)
        {
            ListViewItem.ListViewSubItem cell = this.GetCell(row, column);
            cell.Text = text;
            if (bold && _boldFont == null) _boldFont = new Font(this.Font, FontStyle.Bold);
            cell.Font = bold ? _boldFont : this.Font;
        }

        public void SetSubItemBackColor(int row, int column, Color color)
        {
            this.GetCell(row, column).BackColor = color;
        }

        public bool AnySelected()
        {
            return this.SelectedItems.Count > 0;
        }

        public bool HasCheckedRows()
        {
            return this.CheckedItems.Count > 0;
        }

        /// <summary>
        /// The cell, with the row's missing cells added empty; the row takes per-cell styles.
        /// </summary>
        private ListViewItem.ListViewSubItem GetCell(int row, int column)
        {
            ListViewItem item = this.Items[row];
            item.UseItemStyleForSubItems = false;
            while (item.SubItems.Count <= column)
            {
                item.SubItems.Add(string.Empty);
            }
            return item.SubItems[column];
        }
    }
}
