/*
 * Shows instruments as list rows, one column per trading setting, and lets callers read back the
 * instrument behind the selected row. LoadInstruments replaces all the rows and stores each
 * instrument in its row's Tag, which SelectedInstrument returns. Instruments flagged as edited get
 * a tinted background.
 */
namespace Dialogs
{
    using DrasaVo.Core;
    using DrasaVo.Core.Languages;
    using DrasaVo.Core.Models;
    using Dortavik.Library.Extensions;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class InstrumentListView : ListViewBase
    {
        /// <summary>
        /// Shared by every instance; used as the background of rows whose instrument IsEdited.
        /// </summary>
        private static Color modifiedColor = Color.Honeydew;

        /// <summary>
        /// Adds eleven headers. Their order must match the order in which LoadInstruments adds
        /// sub-items, or values appear under the wrong header.
        /// </summary>
        protected override void AddColumns()
        {
            base.ColumnHeaders.Add( LangManager.Current.LvInstruments_Instrument, 70 );
            base.ColumnHeaders.Add( LangManager.Current.LvInstruments_LotSize, 55, HorizontalAlignment.Right );
            base.ColumnHeaders.Add( LangManager.Current.LvInstruments_LotMin, 55, HorizontalAlignment.Right );
            base.ColumnHeaders.Add( LangManager.Current.LvInstruments_LotStep, 55, HorizontalAlignment.Right );
            base.ColumnHeaders.Add( LangManager.Current.LvInstruments_LotMax, 55, HorizontalAlignment.Right );
            base.ColumnHeaders.Add( LangManager.Current.LvInstruments_Spread, 55, HorizontalAlignment.Right );
            base.ColumnHeaders.Add( LangManager.Current.LvInstruments_Digits, 55, HorizontalAlignment.Right );
            base.ColumnHeaders.Add( LangManager.Current.LvInstruments_StopLevel, 55, HorizontalAlignment.Right );
            base.ColumnHeaders.Add( LangManager.Current.LvInstruments_SwapLong, 70, HorizontalAlignment.Right );
            base.ColumnHeaders.Add( LangManager.Current.LvInstruments_SwapShort, 70, HorizontalAlignment.Right );
            base.ColumnHeaders.Add( LangManager.Current.ListView_CreatedDate, 85, HorizontalAlignment.Right );
        }

        /// <summary>
        /// Returns the first selected row's instrument, or null when nothing is selected or the
        /// row's Tag is not an Instrument.
        /// </summary>
        public Instrument SelectedInstrument
        {
            get
            {
                if( base.SelectedItems.Count > 0 )
                {
                    return base.SelectedItems[0].Tag as Instrument;
                }
                return null;
            }
        }

        /// <summary>
        /// BeginUpdate and EndUpdate keep the list from repainting for each added row. Each call
        /// discards the earlier rows, and an empty list leaves the view empty.
        /// </summary>
        public void LoadInstruments( List<Instrument> instruments )
        {
            base.BeginUpdate();
            base.Items.Clear();
            foreach( Instrument instrument in instruments )
            {
                ListViewItem item = new ListViewItem( instrument.Symbol );
                // Only the lot size uses the shared number format; the other numbers use their
                // default ToString, which follows the current culture.
                item.SubItems.Add( instrument.LotSize.ToString( ListFormats.Number0Format ) );
                item.SubItems.Add( instrument.LotMin.ToString() );
                item.SubItems.Add( instrument.LotStep.ToString() );
                item.SubItems.Add( instrument.LotMax.ToString() );
                item.SubItems.Add( instrument.Spread.ToString() );
                item.SubItems.Add( instrument.Digits.ToString() );
                item.SubItems.Add( instrument.StopLevel.ToString() );
                item.SubItems.Add( instrument.SwapLong.ToString() );
                item.SubItems.Add( instrument.SwapShort.ToString() );
                item.SubItems.Add( instrument.CreatedDate.ToShortDateString() );

                if( instrument.IsEdited )
                {
                    item.BackColor = modifiedColor;
                }

                // The Tag holds the instrument itself so SelectedInstrument can return it.
                item.Tag = instrument;
                base.Items.Add( item );
            }
            base.EndUpdate();
        }
    }
}
