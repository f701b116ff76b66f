// Stand-in: a small working replacement for the ObjectListView library (namespace BrightIdeasSoftware),
// which NuGet does not serve. Written for DrasaVo from its callers in Charting, App and Dialogs, with only
// the members they use: a Windows Forms ListView that shows model objects, one row per object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A ListView over model objects. Columns come from AllColumns (those with IsVisible, once
    /// RebuildColumns runs); each cell shows its column's value read from the row's model. The list
    /// is owner-drawn: cells through the column's Renderer, or DefaultRenderer, or plain text; other
    /// views than Details through ItemRenderer.
    /// </summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        private static readonly AbstractRenderer PlainRenderer = new BaseRenderer();
        private readonly List<object> objects = new List<object>();
        private readonly Label emptyLabel = new Label { ForeColor = SystemColors.GrayText, TextAlign = ContentAlignment.MiddleCenter };
        private IModelFilter additionalFilter;
        private bool useFiltering;
        private int rowHeight = -1;
        internal ListViewItem HotItem;

        public ObjectListView()
        {
            OwnerDraw = true;
            View = View.Details;
            Controls.Add(emptyLabel);
        }

        public static SmoothingMode SmoothingMode { get; set; } = SmoothingMode.HighQuality;
        public static TextRenderingHint TextRenderingHint { get; set; } = TextRenderingHint.AntiAliasGridFit;

        /// <summary>Every column, shown or not; RebuildColumns shows those with IsVisible.</summary>
        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

        public AbstractRenderer ItemRenderer { get; set; }
        public AbstractRenderer DefaultRenderer { get; set; }

        public IModelFilter AdditionalFilter
        {
            get { return additionalFilter; }
            set { additionalFilter = value; BuildList(); }
        }

        public bool UseFiltering
        {
            get { return useFiltering; }
            set { useFiltering = value; BuildList(); }
        }

        public string EmptyListMsg
        {
            get { return emptyLabel.Text; }
            set { emptyLabel.Text = value; ShowEmptyMessage(); }
        }

        /// <summary>Row height in Details view, through a small image list of that height.</summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set
            {
                rowHeight = value;
                SmallImageList = value > 0 ? new ImageList { ImageSize = new Size(1, Math.Min(value, 256)) } : null;
            }
        }

        public bool UseCellFormatEvents { get; set; }
        public bool UseAlternatingBackColors { get; set; }
        /// <summary>Back colour of every second row; empty means a light grey.</summary>
        public Color AlternateRowBackColor { get; set; }
        public bool UseHotItem { get; set; }
        public bool UseCustomSelectionColors { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color UnfocusedHighlightForegroundColor { get; set; }
        public Color UnfocusedHighlightBackgroundColor { get; set; }
        /// <summary>With CheckBoxes: the boolean aspect, or the getter, that gives a row's check state.</summary>
        public string CheckedAspectName { get; set; }
        public Func<object, CheckState> CheckStateGetter { get; set; }
        /// <summary>Called when the user checks a row; returns the state to keep.</summary>
        public Func<object, CheckState, CheckState> CheckStatePutter { get; set; }

        // Settings the callers make that change nothing in this replacement: it has no images,
        // groups, sorting, cell editing, menus or header theming.
        public bool UseImages { get; set; }
        public bool UseHighlightRenderer { get; set; }
        public bool UseTranslucentHotItem { get; set; }
        public bool UseTranslucentSelection { get; set; }
        public bool SortGroupItemsByPrimaryColumn { get; set; }
        public bool ShowItemCountOnGroups { get; set; }
        public bool HeaderUsesThemes { get; set; }
        public bool HeaderWordWrap { get; set; }
        public int HeaderMaximumHeight { get; set; }
        public bool ShowFilterMenuOnRightClick { get; set; }
        public bool ShowCommandMenuOnRightClick { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool CellEditUseWholeCell { get; set; }
        public bool ColumnClickEventRaisesOrderChangedEvent { get; set; }
        public bool CopySelectionOnControlC { get; set; }
        public bool SweetSpotStacking { get; set; }

        /// <summary>The models of the selected rows.</summary>
        public IList SelectedObjects
        {
            get { return Items.Cast<OLVListItem>().Where(item => item.Selected).Select(item => item.RowObject).ToList(); }
            set
            {
                foreach (OLVListItem item in Items)
                    item.Selected = value != null && value.Contains(item.RowObject);
            }
        }

        public object SelectedObject
        {
            get { return SelectedObjects.Cast<object>().FirstOrDefault(); }
        }

        public void SetObjects(IEnumerable models)
        {
            objects.Clear();
            if (models != null)
                objects.AddRange(models.Cast<object>());
            BuildList();
        }

        public void AddObject(object model)
        {
            objects.Add(model);
            BuildList();
        }

        public void InsertObjects(int index, ICollection models)
        {
            objects.InsertRange(Math.Min(index, objects.Count), models.Cast<object>());
            BuildList();
        }

        public void RemoveObject(object model)
        {
            objects.Remove(model);
            BuildList();
        }

        public int GetItemCount()
        {
            return Items.Count;
        }

        public void EnsureModelVisible(object model)
        {
            foreach (OLVListItem item in Items)
                if (Equals(item.RowObject, model))
                    EnsureVisible(item.Index);
        }

        /// <summary>Reads the row's cells again from its model.</summary>
        public void RefreshItem(OLVListItem item)
        {
            FillItem(item, item.Index);
            Invalidate();
        }

        /// <summary>Shows the columns of AllColumns whose IsVisible is set, in that order.</summary>
        public void RebuildColumns()
        {
            BeginUpdate();
            Columns.Clear();
            Columns.AddRange(AllColumns.Where(column => column.IsVisible).ToArray());
            FitColumns();
            BuildList();
            EndUpdate();
        }

        /// <summary>Called for each cell while UseCellFormatEvents is set, to change its colours or font.</summary>
        protected virtual void OnFormatCell(FormatCellEventArgs e)
        {
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        internal void ReplaceModel(object oldModel, object newModel)
        {
            int index = objects.IndexOf(oldModel);
            if (index >= 0)
                objects[index] = newModel;
        }

        private void BuildList()
        {
            IList selected = SelectedObjects;
            var items = new List<ListViewItem>();
            foreach (object model in objects)
            {
                if (useFiltering && additionalFilter != null && !additionalFilter.Filter(model))
                    continue;
                var item = new OLVListItem(model);
                FillItem(item, items.Count);
                items.Add(item);
            }
            BeginUpdate();
            Items.Clear();
            Items.AddRange(items.ToArray());
            foreach (OLVListItem item in Items)
                item.Selected = selected.Contains(item.RowObject);
            EndUpdate();
            ShowEmptyMessage();
        }

        private void FillItem(OLVListItem item, int row)
        {
            item.UseItemStyleForSubItems = false;
            Color back = BackColor;
            if (UseAlternatingBackColors && row % 2 == 1)
                back = AlternateRowBackColor.IsEmpty ? Color.FromArgb(240, 240, 240) : AlternateRowBackColor;
            while (item.SubItems.Count < Math.Max(1, Columns.Count))
                item.SubItems.Add("");
            for (int i = 0; i < Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem cell = item.SubItems[i];
                var column = (OLVColumn)Columns[i];
                cell.Text = column.GetStringValue(item.RowObject);
                cell.BackColor = back;
                cell.ForeColor = ForeColor;
                cell.Font = Font;
                if (UseCellFormatEvents)
                    OnFormatCell(new FormatCellEventArgs(item.RowObject, column, cell));
            }
            if (CheckBoxes && CheckStateGetter != null)
                item.Checked = CheckStateGetter(item.RowObject) == CheckState.Checked;
            else if (CheckBoxes && !string.IsNullOrEmpty(CheckedAspectName))
                item.Checked = true.Equals(OLVColumn.GetAspect(item.RowObject, CheckedAspectName));
        }

        private void ShowEmptyMessage()
        {
            int top = View == View.Details ? Font.Height + 8 : 0;
            bool show = Items.Count == 0 && !string.IsNullOrEmpty(emptyLabel.Text);
            // Sized to nothing rather than hidden: Mono puts a child that is shown again below the rows.
            emptyLabel.Bounds = show ? new Rectangle(0, top, ClientSize.Width, Math.Max(0, ClientSize.Height - top)) : Rectangle.Empty;
            emptyLabel.BackColor = BackColor;
        }

        /// <summary>Columns with FillsFreeSpace share the width the others leave, down to MinimumWidth.</summary>
        private void FitColumns()
        {
            List<OLVColumn> fill = Columns.OfType<OLVColumn>().Where(column => column.FillsFreeSpace).ToList();
            if (View != View.Details || fill.Count == 0)
                return;
            int free = ClientSize.Width - Columns.OfType<OLVColumn>().Where(column => !column.FillsFreeSpace).Sum(column => column.Width);
            foreach (OLVColumn column in fill)
                column.Width = Math.Max(column.MinimumWidth, Math.Max(free / fill.Count, 10));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            FitColumns();
            ShowEmptyMessage();
        }

        protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
        {
            var column = Columns[e.ColumnIndex] as OLVColumn;
            // The column keeps its width rather than go below its minimum.
            if (column != null && e.NewWidth < column.MinimumWidth)
                e.Cancel = true;
            base.OnColumnWidthChanging(e);
        }

        protected override void OnItemCheck(ItemCheckEventArgs e)
        {
            if (CheckStatePutter != null)
                e.NewValue = CheckStatePutter(((OLVListItem)Items[e.Index]).RowObject, e.NewValue);
            base.OnItemCheck(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ListViewItem hot = HitTest(e.Location).Item;
            if (hot != HotItem)
            {
                HotItem = hot;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HotItem = null;
            Invalidate();
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            base.OnDrawItem(e);
            var item = e.Item as OLVListItem;
            if (View == View.Details || item == null)
                return;
            AbstractRenderer renderer = ItemRenderer ?? (Columns.Count > 0 ? ((OLVColumn)Columns[0]).Renderer : null) ?? PlainRenderer;
            Rectangle bounds = View == View.Tile ? new Rectangle(e.Bounds.Location, TileSize) : e.Bounds;
            e.DrawDefault = !renderer.RenderItem(e, e.Graphics, bounds, item.RowObject);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);
            var item = e.Item as OLVListItem;
            var column = Columns[e.ColumnIndex] as OLVColumn;
            if (item == null || column == null)
            {
                e.DrawDefault = true;
                return;
            }
            AbstractRenderer renderer = column.Renderer ?? DefaultRenderer ?? PlainRenderer;
            e.DrawDefault = !renderer.RenderSubItem(e, e.Graphics, e.Bounds, item.RowObject);
        }
    }

    /// <summary>
    /// The same list; callers use it for long lists.
    /// </summary>
    public class FastObjectListView : ObjectListView
    {
    }

    /// <summary>
    /// A row: the model object it shows.
    /// </summary>
    public class OLVListItem : ListViewItem
    {
        private object rowObject;

        internal OLVListItem(object rowObject)
        {
            this.rowObject = rowObject;
        }

        /// <summary>Setting it also replaces the model in the list's objects; RefreshItem redraws the row.</summary>
        public object RowObject
        {
            get { return rowObject; }
            set
            {
                (ListView as ObjectListView)?.ReplaceModel(rowObject, value);
                rowObject = value;
            }
        }
    }

    public class FormatCellEventArgs : EventArgs
    {
        internal FormatCellEventArgs(object model, OLVColumn column, ListViewItem.ListViewSubItem subItem)
        {
            Model = model;
            Column = column;
            SubItem = subItem;
        }

        public object Model { get; private set; }
        public OLVColumn Column { get; private set; }
        public ListViewItem.ListViewSubItem SubItem { get; private set; }
    }
}
