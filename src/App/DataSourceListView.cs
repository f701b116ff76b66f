/*
 * Lists DataSource rows in a single-select ObjectListView with symbol, date and comment columns.
 * It gives callers the current selection, a way to select rows by DataSourceID, and an enable
 * switch that also recolours the selection. The constructor adds every column to AllColumns before
 * RebuildColumns, and all the selection members read the list's SelectedObjects.
 */
namespace App
{
    using App.StringTables;
    using DrasaVo.Core.Languages;
    using DrasaVo.Core.Models;

    using BrightIdeasSoftware;

    using Dortavik.Library.Extensions;

    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class DataSourceListView : ObjectListViewBase
    {
        #region سازنده

        public DataSourceListView()
        {
            this.MultiSelect = false;
            this.FullRowSelect = true;
            this.UseAlternatingBackColors = true;
            this.UseImages = false;
            this.SortGroupItemsByPrimaryColumn = false;
            this.EmptyListMsg = LangManager.Current.OlvDataSources_msgEmptyList;
            this.UseHighlightRenderer = true;

            this.RowHeight = 21;
            this.UseHotItem = true;
            this.UseTranslucentHotItem = true;
            this.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.UseTranslucentSelection = false;
            this.UseCustomSelectionColors = true;
            // Focused and unfocused highlight colours start out equal, so a selected row looks the
            // same after the list loses focus. SetEnabledWithHighlight later changes only the
            // unfocused foreground.
            this.HighlightForegroundColor = HighlightPalette.HighLightFore;
            this.HighlightBackgroundColor = HighlightPalette.HighLightBack;
            this.UnfocusedHighlightForegroundColor = HighlightPalette.HighLightFore;
            this.UnfocusedHighlightBackgroundColor = HighlightPalette.HighLightBack;

            OLVColumn colSymbol = new OLVColumn(LangManager.Current.ListView_Symbol, "Symbol") { Width = 54, };
            this.AllColumns.Add(colSymbol);

            OLVColumn colDataStartDate = new OLVColumn(LangManager.Current.OlvDataSources_StartDate, "DataStartDate")
            {
                AspectToStringFormat = "{0:d}",
                TextAlign = HorizontalAlignment.Center,
                Width = 66,
            };
            this.AllColumns.Add(colDataStartDate);

            // This AspectGetter replaces the lookup by the DataEndDate aspect name and already
            // returns text, so the cell shows the string it builds from DataEndDate.
            OLVColumn colDataEndDate = new OLVColumn(LangManager.Current.OlvDataSources_EndDate, "DataEndDate")
            {
                AspectGetter = delegate(object rowObject)
                {
                    DataSource source = rowObject as DataSource;
                    return source.DataEndDate.ToShortDateString(StringTable.GetString150());
                },
                AspectToStringFormat = "{0:d}",
                TextAlign = HorizontalAlignment.Center,
                Width = 66,

            };
            this.AllColumns.Add(colDataEndDate);

            OLVColumn colComment = new OLVColumn(LangManager.Current.ListView_Comment, "Comment")
            {
                AspectGetter = delegate(object rowObject)
                {
                    DataSource source = rowObject as DataSource;
                    // Joins folder and comment with a bar: folder "A" and comment "B" give "A |
                    // B". The column takes whatever width is left, starting from 100.
                    return string.Format("{0} | {1}", source.Folder, source.Comment);
                },
                Width= 100,
                FillsFreeSpace = true,
            };
            this.AllColumns.Add(colComment);

            OLVColumn colCreatedDate = new OLVColumn(LangManager.Current.ListView_CreatedDate, "CreatedDate")
            {
                AspectToStringFormat = "{0:d}",
                TextAlign = HorizontalAlignment.Center,
                Width = 66,
            };
            this.AllColumns.Add(colCreatedDate);
            // It is hidden before RebuildColumns, so the created-date column stays in AllColumns
            // but is not among the shown columns.
            colCreatedDate.IsVisible = false;
            this.RebuildColumns();
        }

        #endregion

        #region ویژگی‌ها

        public bool GetEnabled()
        {
            return this.Enabled;
        }

        public void SetEnabledWithHighlight(bool enabled)
        {
            // Only a change from enabled to disabled sets the disabled colour, and a
            // disabled-to-disabled call leaves the colour as it was. Any call that ends enabled
            // restores the normal colour.
            if (this.Enabled && !enabled)
            {
                this.UnfocusedHighlightForegroundColor = HighlightPalette.DisabledFore;
            }
            this.Enabled = enabled;
            if (this.Enabled)
            {
                this.UnfocusedHighlightForegroundColor = HighlightPalette.HighLightFore;
            }
        }

        public DataSource GetSelectedDataSource()
        {
            // Returns null when nothing is selected. Otherwise it returns the first selected
            // object, or null if that object is not a DataSource.
            if (this.SelectedObjects.Count == 0)
            {
                return null;
            }
            return this.SelectedObjects[0] as DataSource;
        }

        public void SelectDataSource(DataSource dataSource)
        {
            // Matches by DataSourceID, not by reference, and keeps scanning after a hit, so every
            // row with that ID is marked. If no row matches, the selection is left untouched.
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (((this.Items[i] as OLVListItem).RowObject as DataSource).DataSourceID == dataSource.DataSourceID)
                {
                    this.Items[i].Selected = true;
                }
            }
        }

        /// <summary>
        /// Runs lazily: the selection is read when enumeration starts, not when this method is
        /// called, and each selected object is cast to DataSource.
        /// </summary>
        public IEnumerable<DataSource> EnumerateDataSources()
        {
            if (this.SelectedRows.Count > 0)
            {
                foreach (DataSource dataSource in this.SelectedRows)
                {
                    yield return dataSource;
                }
            }
        }

        private IList SelectedRows
        {
            get
            {
                return this.SelectedObjects;
            }
            set
            {
                this.SelectedObjects = value;
            }
        }

        #endregion
    }
}
