/*
 * A single-selection object list view with alternating row colours, full-row selection, grid lines
 * and translucent hot-item and selection highlighting. It shows two columns bound by aspect name:
 * ShortName, which takes up free width, and UsePeriod, formatted as a percentage with "{0:P}".
 */
using System.Windows.Forms;
using BrightIdeasSoftware;
using DrasaVo.Core.Languages;
using App;

namespace Dialogs
{
    public class OlvColumnListView : ObjectListViewBase
    {
        public OlvColumnListView()
        {
            MultiSelect = false;
            EnableAlternateRowColors(true);
            EnableFullRowSelect(true);
            EnableGroups(false);
            EnableSubItemCheckBoxes(false);
            EnableGridLines(true);

            UseHotItem = true;
            UseTranslucentHotItem = true;
            UseTranslucentSelection = true;

            var shortName = new OLVColumn("ShortName", "ShortName");
            shortName.Width = 100;
            shortName.FillsFreeSpace = true;
            AllColumns.Add(shortName);

            var barPeriods = new OLVColumn(LangManager.Current.ListView_UsePeriod, "UsePeriod");
            barPeriods.AspectToStringFormat = "{0:P}";
            barPeriods.TextAlign = HorizontalAlignment.Center;
            barPeriods.Width = 66;
            AllColumns.Add(barPeriods);
            // Columns added to AllColumns show only after this rebuild, so it comes after both are
            // added.
            RebuildColumns();
        }
    }
}
