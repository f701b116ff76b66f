/*
 * Lets the user pick a chart color scheme from a list or edit its eleven colors one at a time, and
 * shows the result on a sample chart. Choosing a list entry copies that scheme's colors into the
 * pickers and recolors the preview. Changing any picker rebuilds a scheme from all the pickers and
 * recolors the preview again. The pickers are the only store of the current colors: the
 * ColorScheme property reads them into a new scheme and writes a given scheme into them. The
 * constructor gives the preview fixed sample bars and orders before the list of schemes is loaded.
 */
namespace Dialogs
{
    using App;
    using Charting;
    using DrasaVo.Core;
    using DrasaVo.Core.Enums;
    using DrasaVo.Core.Languages;
    using DrasaVo.Core.Models;
    using DrasaVo.UI.Graph;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Represents control which enables user modifying chart color scheme from UI.
    /// </summary>
    public partial class ChartColorSchemePanel : UserControl
    {
        /// <summary>
        /// Sample bars shown by the preview; assigned only in the constructor.
        /// </summary>
        private BarCollection _barCollection;
        /// <summary>
        /// Sample orders drawn over the sample bars; assigned only in the constructor.
        /// </summary>
        private List<SPOrder> _orders;

        /// <summary>
        /// Initializes a new instance of ChartColorSchemePanel class.
        /// </summary>
        public ChartColorSchemePanel()
        {
            // The controls must exist before InitControlText can set their localized texts.
            InitializeComponent();
            InitControlText();

            // In the designer the constructor stops here, so no sample data is built and no
            // schemes are loaded. The preview then keeps the null BarCollection and Orders set
            // during InitializeComponent.
            if( LicenseManager.UsageMode == LicenseUsageMode.Designtime )
            {
                return;
            }

            // Twenty-two hourly sample bars, Bar0 to Bar21, with times taken from the
            // PreviewBarTimes constants. In every row the second price is the highest of the four
            // and the third is the lowest.
            _barCollection = new BarCollection( TimeFrames.H1 );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar0 ), 1.3352, 1.3359, 1.3330, 1.3346, 411 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar1 ), 1.3345, 1.3350, 1.3331, 1.3333, 292 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar2 ), 1.3332, 1.3338, 1.3323, 1.3329, 332 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar3 ), 1.3330, 1.3342, 1.3330, 1.3338, 195 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar4 ), 1.3339, 1.3348, 1.3329, 1.3348, 257 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar5 ), 1.3349, 1.3353, 1.3334, 1.3344, 418 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar6 ), 1.3343, 1.3366, 1.3331, 1.3361, 409 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar7 ), 1.3360, 1.3403, 1.3360, 1.3395, 937 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar8 ), 1.3396, 1.3458, 1.3391, 1.3415, 1259 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar9 ), 1.3414, 1.3417, 1.3354, 1.3369, 1047 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar10 ), 1.3370, 1.3383, 1.3348, 1.3377, 914 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar11 ), 1.3376, 1.3381, 1.3361, 1.3361, 611 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar12 ), 1.3362, 1.3362, 1.3321, 1.3346, 923 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar13 ), 1.3348, 1.3385, 1.3340, 1.3363, 1110 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar14 ), 1.3364, 1.3375, 1.3343, 1.3374, 1171 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar15 ), 1.3375, 1.3404, 1.3354, 1.3363, 1184 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar16 ), 1.3362, 1.3372, 1.3315, 1.3328, 1110 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar17 ), 1.3327, 1.3360, 1.3324, 1.3349, 723 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar18 ), 1.3347, 1.3357, 1.3339, 1.3349, 374 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar19 ), 1.3348, 1.3375, 1.3348, 1.3359, 334 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar20 ), 1.3360, 1.3380, 1.3355, 1.3375, 322 ) );
            _barCollection.Add( new PriceBar( DateTime.Parse( PreviewBarTimes.Bar21 ), 1.3374, 1.3390, 1.3374, 1.3389, 265 ) );
            
            // Two closed buy orders placed on the sample bars. The first opens at Bar8's high of
            // 1.3458 and closes at Bar20's last price of 1.3375 with ProfitAmount -1.0. The second
            // opens at Bar16's low of 1.3315 and closes at the same point with ProfitAmount 1.0,
            // so the preview holds one order of each sign.
            _orders = new List<SPOrder>();
            _orders.Add( new SPOrder() { OrderType = OrderType.Buy, OpenedDatetime = DateTime.Parse( PreviewBarTimes.Bar8 ), OpenedPrice = 1.3458, IsClosed = true, ClosedDatetime = DateTime.Parse( PreviewBarTimes.Bar20 ), ClosedPrice = 1.3375, ProfitAmount = -1.0 } );
            _orders.Add( new SPOrder() { OrderType = OrderType.Buy, OpenedDatetime = DateTime.Parse( PreviewBarTimes.Bar16 ), OpenedPrice = 1.3315, IsClosed = true, ClosedDatetime = DateTime.Parse( PreviewBarTimes.Bar20 ), ClosedPrice = 1.3375, ProfitAmount = 1.0 } );
            
            // Hands the sample data to the preview before the list is loaded, so any scheme chosen
            // later has something to recolor.
            _previewControl.BarCollection = _barCollection;
            _previewControl.Orders = _orders;

            // Loads the stored schemes into the list, whose single column shows each scheme's
            // Name. Nothing is selected yet, so the pickers keep whatever colors they start with
            // until the user or the ColorScheme setter changes them.
            lvColorSchemes.SetObjects( ColorSchemeSettings.GetAllSchemes() );
        }

        /// <summary>
        /// Replaces the built-in English label texts and the group title with the current
        /// language's strings. It runs before the design-time check, so the designer also shows
        /// these texts.
        /// </summary>
        private void InitControlText()
        {
            gbxColors.SetTitleWithoutShortCut( LangManager.Current.ChartColorSchemeControl_lblColorScheme );
            lblCanvas.Text = LangManager.Current.ChartColorSchemeControl_lblCanvas;
            lblBackground.Text = LangManager.Current.ChartColorSchemeControl_lblBackground;
            lblForeground.Text = LangManager.Current.ChartColorSchemeControl_lblForeground;
            lblGrid.Text = LangManager.Current.ChartColorSchemeControl_lblGrid;
            lblBarUp.Text = LangManager.Current.ChartColorSchemeControl_lblBarUp;
            lblBarDown.Text = LangManager.Current.ChartColorSchemeControl_lblBarDown;
            lblBullCandle.Text = LangManager.Current.ChartColorSchemeControl_lblBullCandle;
            lblBearCandle.Text = LangManager.Current.ChartColorSchemeControl_lblBearCandle;
            lblLineGraph.Text = LangManager.Current.ChartColorSchemeControl_lblLineGraph;
            lblProfitOrder.Text = LangManager.Current.ChartColorSchemeControl_lblProfitOrder;
            lblLossOrder.Text = LangManager.Current.ChartColorSchemeControl_lblLossOrder;
        }

        /// <summary>
        /// Gets or sets the ChartColorScheme.
        /// </summary>
        [
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        ]
        public ChartColorScheme ColorScheme
        {
            // Each read builds a new scheme from the pickers, so changing the returned object does
            // not change the panel.
            get
            {
                return GetChartColorScheme();
            }
            // Writing copies the scheme's colors into the pickers; the panel does not keep the
            // scheme object itself.
            set
            {
                SetChartColorScheme( value );
            }
        }

        /// <summary>
        /// The scheme must not be null, because every field is read from it. This method updates
        /// only the pickers and does not touch the preview directly.
        /// </summary>
        private void SetChartColorScheme( ChartColorScheme scheme )
        {
            this._colorPickerCanvas.Color = scheme.Canvas;
            this._colorPickerBackground.Color = scheme.Background;
            this._colorPickerForeground.Color = scheme.Foreground;
            this._colorPickerGrid.Color = scheme.Grid;
            this._colorPickerBarUp.Color = scheme.BarUp;
            this._colorPickerBarDown.Color = scheme.BarDown;
            this._colorPickerBullCandle.Color = scheme.BullCandle;
            this._colorPickerBearCandle.Color = scheme.BearCandle;
            this._colorPickerLineGraph.Color = scheme.LineGraph;
            this._colorPickerProfitOrder.Color = scheme.ProfitOrder;
            this._colorPickerLossOrder.Color = scheme.LossOrder;
        }

        /// <summary>
        /// Creates a fresh scheme and fills all eleven colors from the pickers. Any other members
        /// of ChartColorScheme keep whatever the constructor gives them, so the name of a scheme
        /// chosen in the list is not carried over.
        /// </summary>
        private ChartColorScheme GetChartColorScheme()
        {
            ChartColorScheme scheme = new ChartColorScheme();
            scheme.Canvas = this._colorPickerCanvas.Color;
            scheme.Background = this._colorPickerBackground.Color;
            scheme.Foreground = this._colorPickerForeground.Color;
            scheme.Grid = this._colorPickerGrid.Color;
            scheme.BarUp = this._colorPickerBarUp.Color;
            scheme.BarDown = this._colorPickerBarDown.Color;
            scheme.BullCandle = this._colorPickerBullCandle.Color;
            scheme.BearCandle = this._colorPickerBearCandle.Color;
            scheme.LineGraph = this._colorPickerLineGraph.Color;
            scheme.ProfitOrder = this._colorPickerProfitOrder.Color;
            scheme.LossOrder = this._colorPickerLossOrder.Color;
            return scheme;
        }

        private void LvColorSchemes_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Returns early while no scheme is selected, before any scheme is read.
            if( lvColorSchemes.SelectedObject == null )
            {
                return;
            }

            ChartColorScheme scheme = lvColorSchemes.SelectedObject as ChartColorScheme;
            // The pickers are updated first so they show the chosen scheme. The preview is then
            // recolored from the list object itself.
            this.SetChartColorScheme( scheme );
            _previewControl.ChangeColor( scheme );
            _previewControl.Refresh();
        }

        /// <summary>
        /// Shared by all eleven pickers. Any single change rebuilds the whole scheme from every
        /// picker, so the preview reflects the full set of colors currently in the pickers.
        /// </summary>
        private void PickerColorChanged( object sender, EventArgs e )
        {
            ChartColorScheme scheme = this.GetChartColorScheme();
            _previewControl.ChangeColor( scheme );
            // Refresh repaints at once instead of waiting for a later paint message.
            _previewControl.Refresh();
        }
    }
}
