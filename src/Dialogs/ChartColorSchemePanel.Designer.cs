namespace Dialogs
{
    partial class ChartColorSchemePanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (
                components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvColorSchemes = new BrightIdeasSoftware.ObjectListView();
            this.gbxColors = new Dortavik.Library.WinUI.SimpleGroupBox();
            this.lblLossOrder = new System.Windows.Forms.Label();
            this.lblProfitOrder = new System.Windows.Forms.Label();
            this.lblLineGraph = new System.Windows.Forms.Label();
            this.lblBearCandle = new System.Windows.Forms.Label();
            this.lblBullCandle = new System.Windows.Forms.Label();
            this.lblBarDown = new System.Windows.Forms.Label();
            this.lblBarUp = new System.Windows.Forms.Label();
            this.lblGrid = new System.Windows.Forms.Label();
            this.lblForeground = new System.Windows.Forms.Label();
            this.lblBackground = new System.Windows.Forms.Label();
            this.lblCanvas = new System.Windows.Forms.Label();
            this._colorPickerLossOrder = new Dortavik.Library.WinUI.AestheticColorDialogComboBox();
            this._colorPickerProfitOrder = new Dortavik.Library.WinUI.AestheticColorDialogComboBox();
            this._colorPickerLineGraph = new Dortavik.Library.WinUI.AestheticColorDialogComboBox();
            this._colorPickerBearCandle = new Dortavik.Library.WinUI.AestheticColorDialogComboBox();
            this._colorPickerBullCandle = new Dortavik.Library.WinUI.AestheticColorDialogComboBox();
            this._colorPickerBarDown = new Dortavik.Library.WinUI.AestheticColorDialogComboBox();
            this._colorPickerBarUp = new Dortavik.Library.WinUI.AestheticColorDialogComboBox();
            this._colorPickerGrid = new Dortavik.Library.WinUI.AestheticColorDialogComboBox();
            this._colorPickerForeground = new Dortavik.Library.WinUI.AestheticColorDialogComboBox();
            this._colorPickerBackground = new Dortavik.Library.WinUI.AestheticColorDialogComboBox();
            this._colorPickerCanvas = new Dortavik.Library.WinUI.AestheticColorDialogComboBox();
            this.colorSchemeColumn = new BrightIdeasSoftware.OLVColumn();
            this._hoverSelectRenderer = new Dortavik.Library.WinUI.HoverSelectRenderer();
            this._previewControl = new App.ColorSchemePreviewControl();
            ((System.ComponentModel.ISupportInitialize)(this.lvColorSchemes)).BeginInit();
            this.gbxColors.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvColorSchemes
            // 
            this.lvColorSchemes.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.lvColorSchemes.AllColumns.Add(this.colorSchemeColumn);
            this.lvColorSchemes.AlternateRowBackColor = System.Drawing.Color.Honeydew;
            this.lvColorSchemes.BackColor = System.Drawing.SystemColors.Window;
            this.lvColorSchemes.CellEditUseWholeCell = false;
            this.lvColorSchemes.CheckBoxes = false;
            this.lvColorSchemes.CheckedAspectName = "";
            this.lvColorSchemes.CheckStateGetter = null;
            this.lvColorSchemes.CheckStatePutter = null;
            this.lvColorSchemes.ColumnClickEventRaisesOrderChangedEvent = true;
            this.lvColorSchemes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colorSchemeColumn});
            this.lvColorSchemes.CopySelectionOnControlC = false;
            this.lvColorSchemes.Cursor = System.Windows.Forms.Cursors.Default;
            this.lvColorSchemes.Location = new System.Drawing.Point(4, 4);
            this.lvColorSchemes.Margin = new System.Windows.Forms.Padding(4);
            this.lvColorSchemes.MultiSelect = false;
            this.lvColorSchemes.Name = "lvColorSchemes";
            this.lvColorSchemes.OwnerDraw = true;
            this.lvColorSchemes.RowHeight = 60;
            this.lvColorSchemes.Scrollable = false;
            this.lvColorSchemes.ShowCommandMenuOnRightClick = true;
            this.lvColorSchemes.ShowGroups = false;
            this.lvColorSchemes.ShowImagesOnSubItems = true;
            this.lvColorSchemes.ShowItemCountOnGroups = true;
            this.lvColorSchemes.Size = new System.Drawing.Size(312, 230);
            this.lvColorSchemes.SweetSpotStacking = true;
            this.lvColorSchemes.TabIndex = 13;
            this.lvColorSchemes.TileSize = new System.Drawing.Size(300, 56);
            this.lvColorSchemes.UseAlternatingBackColors = true;
            this.lvColorSchemes.UseCompatibleStateImageBehavior = false;
            this.lvColorSchemes.UseTranslucentHotItem = true;
            this.lvColorSchemes.View = System.Windows.Forms.View.Tile;
            this.lvColorSchemes.SelectedIndexChanged += new System.EventHandler(this.LvColorSchemes_SelectedIndexChanged);
            // 
            // gbxColors
            // 
            this.gbxColors.Controls.Add(this.lblLossOrder);
            this.gbxColors.Controls.Add(this.lblProfitOrder);
            this.gbxColors.Controls.Add(this.lblLineGraph);
            this.gbxColors.Controls.Add(this.lblBearCandle);
            this.gbxColors.Controls.Add(this.lblBullCandle);
            this.gbxColors.Controls.Add(this.lblBarDown);
            this.gbxColors.Controls.Add(this.lblBarUp);
            this.gbxColors.Controls.Add(this.lblGrid);
            this.gbxColors.Controls.Add(this.lblForeground);
            this.gbxColors.Controls.Add(this.lblBackground);
            this.gbxColors.Controls.Add(this.lblCanvas);
            this.gbxColors.Controls.Add(this._colorPickerLossOrder);
            this.gbxColors.Controls.Add(this._colorPickerProfitOrder);
            this.gbxColors.Controls.Add(this._colorPickerLineGraph);
            this.gbxColors.Controls.Add(this._colorPickerBearCandle);
            this.gbxColors.Controls.Add(this._colorPickerBullCandle);
            this.gbxColors.Controls.Add(this._colorPickerBarDown);
            this.gbxColors.Controls.Add(this._colorPickerBarUp);
            this.gbxColors.Controls.Add(this._colorPickerGrid);
            this.gbxColors.Controls.Add(this._colorPickerForeground);
            this.gbxColors.Controls.Add(this._colorPickerBackground);
            this.gbxColors.Controls.Add(this._colorPickerCanvas);
            this.gbxColors.Location = new System.Drawing.Point(4, 238);
            this.gbxColors.Margin = new System.Windows.Forms.Padding(4);
            this.gbxColors.Name = "gbxColors";
            this.gbxColors.Padding = new System.Windows.Forms.Padding(4);
            this.gbxColors.Size = new System.Drawing.Size(312, 356);
            this.gbxColors.TabIndex = 14;
            this.gbxColors.TabStop = false;
            // 
            // lblLossOrder
            // 
            this.lblLossOrder.Location = new System.Drawing.Point(88, 322);
            this.lblLossOrder.Margin = new System.Windows.Forms.Padding(0);
            this.lblLossOrder.Name = "lblLossOrder";
            this.lblLossOrder.Size = new System.Drawing.Size(216, 25);
            this.lblLossOrder.TabIndex = 44;
            this.lblLossOrder.Text = "Loss order";
            this.lblLossOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProfitOrder
            // 
            this.lblProfitOrder.Location = new System.Drawing.Point(88, 296);
            this.lblProfitOrder.Margin = new System.Windows.Forms.Padding(0);
            this.lblProfitOrder.Name = "lblProfitOrder";
            this.lblProfitOrder.Size = new System.Drawing.Size(216, 25);
            this.lblProfitOrder.TabIndex = 42;
            this.lblProfitOrder.Text = "Profit order";
            this.lblProfitOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLineGraph
            // 
            this.lblLineGraph.Location = new System.Drawing.Point(88, 270);
            this.lblLineGraph.Margin = new System.Windows.Forms.Padding(0);
            this.lblLineGraph.Name = "lblLineGraph";
            this.lblLineGraph.Size = new System.Drawing.Size(216, 25);
            this.lblLineGraph.TabIndex = 40;
            this.lblLineGraph.Text = "Line graph";
            this.lblLineGraph.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBearCandle
            // 
            this.lblBearCandle.Location = new System.Drawing.Point(88, 244);
            this.lblBearCandle.Margin = new System.Windows.Forms.Padding(0);
            this.lblBearCandle.Name = "lblBearCandle";
            this.lblBearCandle.Size = new System.Drawing.Size(216, 25);
            this.lblBearCandle.TabIndex = 38;
            this.lblBearCandle.Text = "Bearish candle";
            this.lblBearCandle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBullCandle
            // 
            this.lblBullCandle.Location = new System.Drawing.Point(88, 218);
            this.lblBullCandle.Margin = new System.Windows.Forms.Padding(0);
            this.lblBullCandle.Name = "lblBullCandle";
            this.lblBullCandle.Size = new System.Drawing.Size(216, 25);
            this.lblBullCandle.TabIndex = 36;
            this.lblBullCandle.Text = "Bullish candle";
            this.lblBullCandle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBarDown
            // 
            this.lblBarDown.Location = new System.Drawing.Point(88, 192);
            this.lblBarDown.Margin = new System.Windows.Forms.Padding(0);
            this.lblBarDown.Name = "lblBarDown";
            this.lblBarDown.Size = new System.Drawing.Size(216, 25);
            this.lblBarDown.TabIndex = 34;
            this.lblBarDown.Text = "Bar down";
            this.lblBarDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBarUp
            // 
            this.lblBarUp.Location = new System.Drawing.Point(88, 166);
            this.lblBarUp.Margin = new System.Windows.Forms.Padding(0);
            this.lblBarUp.Name = "lblBarUp";
            this.lblBarUp.Size = new System.Drawing.Size(216, 25);
            this.lblBarUp.TabIndex = 32;
            this.lblBarUp.Text = "Bar up";
            this.lblBarUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGrid
            // 
            this.lblGrid.Location = new System.Drawing.Point(88, 140);
            this.lblGrid.Margin = new System.Windows.Forms.Padding(0);
            this.lblGrid.Name = "lblGrid";
            this.lblGrid.Size = new System.Drawing.Size(216, 25);
            this.lblGrid.TabIndex = 30;
            this.lblGrid.Text = "Grid";
            this.lblGrid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblForeground
            // 
            this.lblForeground.Location = new System.Drawing.Point(88, 114);
            this.lblForeground.Margin = new System.Windows.Forms.Padding(0);
            this.lblForeground.Name = "lblForeground";
            this.lblForeground.Size = new System.Drawing.Size(216, 25);
            this.lblForeground.TabIndex = 28;
            this.lblForeground.Text = "Foreground";
            this.lblForeground.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackground
            // 
            this.lblBackground.Location = new System.Drawing.Point(88, 88);
            this.lblBackground.Margin = new System.Windows.Forms.Padding(0);
            this.lblBackground.Name = "lblBackground";
            this.lblBackground.Size = new System.Drawing.Size(216, 25);
            this.lblBackground.TabIndex = 26;
            this.lblBackground.Text = "Background";
            this.lblBackground.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCanvas
            // 
            this.lblCanvas.Location = new System.Drawing.Point(88, 62);
            this.lblCanvas.Margin = new System.Windows.Forms.Padding(0);
            this.lblCanvas.Name = "lblCanvas";
            this.lblCanvas.Size = new System.Drawing.Size(216, 25);
            this.lblCanvas.TabIndex = 6;
            this.lblCanvas.Text = "Canvas";
            this.lblCanvas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _colorPickerLossOrder
            // 
            this._colorPickerLossOrder.Location = new System.Drawing.Point(4, 322);
            this._colorPickerLossOrder.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerLossOrder.Name = "_colorPickerLossOrder";
            this._colorPickerLossOrder.Size = new System.Drawing.Size(80, 23);
            this._colorPickerLossOrder.SplitterWidth = 22;
            this._colorPickerLossOrder.TabIndex = 45;
            this._colorPickerLossOrder.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._colorPickerLossOrder.ColorChanged += new System.EventHandler(this.PickerColorChanged);
            // 
            // _colorPickerProfitOrder
            // 
            this._colorPickerProfitOrder.Location = new System.Drawing.Point(4, 296);
            this._colorPickerProfitOrder.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerProfitOrder.Name = "_colorPickerProfitOrder";
            this._colorPickerProfitOrder.Size = new System.Drawing.Size(80, 23);
            this._colorPickerProfitOrder.SplitterWidth = 22;
            this._colorPickerProfitOrder.TabIndex = 43;
            this._colorPickerProfitOrder.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._colorPickerProfitOrder.ColorChanged += new System.EventHandler(this.PickerColorChanged);
            // 
            // _colorPickerLineGraph
            // 
            this._colorPickerLineGraph.Location = new System.Drawing.Point(4, 270);
            this._colorPickerLineGraph.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerLineGraph.Name = "_colorPickerLineGraph";
            this._colorPickerLineGraph.Size = new System.Drawing.Size(80, 23);
            this._colorPickerLineGraph.SplitterWidth = 22;
            this._colorPickerLineGraph.TabIndex = 41;
            this._colorPickerLineGraph.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._colorPickerLineGraph.ColorChanged += new System.EventHandler(this.PickerColorChanged);
            // 
            // _colorPickerBearCandle
            // 
            this._colorPickerBearCandle.Location = new System.Drawing.Point(4, 244);
            this._colorPickerBearCandle.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerBearCandle.Name = "_colorPickerBearCandle";
            this._colorPickerBearCandle.Size = new System.Drawing.Size(80, 23);
            this._colorPickerBearCandle.SplitterWidth = 22;
            this._colorPickerBearCandle.TabIndex = 39;
            this._colorPickerBearCandle.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._colorPickerBearCandle.ColorChanged += new System.EventHandler(this.PickerColorChanged);
            // 
            // _colorPickerBullCandle
            // 
            this._colorPickerBullCandle.Location = new System.Drawing.Point(4, 218);
            this._colorPickerBullCandle.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerBullCandle.Name = "_colorPickerBullCandle";
            this._colorPickerBullCandle.Size = new System.Drawing.Size(80, 23);
            this._colorPickerBullCandle.SplitterWidth = 22;
            this._colorPickerBullCandle.TabIndex = 37;
            this._colorPickerBullCandle.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._colorPickerBullCandle.ColorChanged += new System.EventHandler(this.PickerColorChanged);
            // 
            // _colorPickerBarDown
            // 
            this._colorPickerBarDown.Location = new System.Drawing.Point(4, 192);
            this._colorPickerBarDown.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerBarDown.Name = "_colorPickerBarDown";
            this._colorPickerBarDown.Size = new System.Drawing.Size(80, 23);
            this._colorPickerBarDown.SplitterWidth = 22;
            this._colorPickerBarDown.TabIndex = 35;
            this._colorPickerBarDown.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._colorPickerBarDown.ColorChanged += new System.EventHandler(this.PickerColorChanged);
            // 
            // _colorPickerBarUp
            // 
            this._colorPickerBarUp.Location = new System.Drawing.Point(4, 166);
            this._colorPickerBarUp.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerBarUp.Name = "_colorPickerBarUp";
            this._colorPickerBarUp.Size = new System.Drawing.Size(80, 23);
            this._colorPickerBarUp.SplitterWidth = 22;
            this._colorPickerBarUp.TabIndex = 33;
            this._colorPickerBarUp.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._colorPickerBarUp.ColorChanged += new System.EventHandler(this.PickerColorChanged);
            // 
            // _colorPickerGrid
            // 
            this._colorPickerGrid.Location = new System.Drawing.Point(4, 140);
            this._colorPickerGrid.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerGrid.Name = "_colorPickerGrid";
            this._colorPickerGrid.Size = new System.Drawing.Size(80, 23);
            this._colorPickerGrid.SplitterWidth = 22;
            this._colorPickerGrid.TabIndex = 31;
            this._colorPickerGrid.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._colorPickerGrid.ColorChanged += new System.EventHandler(this.PickerColorChanged);
            // 
            // _colorPickerForeground
            // 
            this._colorPickerForeground.Location = new System.Drawing.Point(4, 114);
            this._colorPickerForeground.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerForeground.Name = "_colorPickerForeground";
            this._colorPickerForeground.Size = new System.Drawing.Size(80, 23);
            this._colorPickerForeground.SplitterWidth = 22;
            this._colorPickerForeground.TabIndex = 29;
            this._colorPickerForeground.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._colorPickerForeground.ColorChanged += new System.EventHandler(this.PickerColorChanged);
            // 
            // _colorPickerBackground
            // 
            this._colorPickerBackground.Location = new System.Drawing.Point(4, 88);
            this._colorPickerBackground.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerBackground.Name = "_colorPickerBackground";
            this._colorPickerBackground.Size = new System.Drawing.Size(80, 23);
            this._colorPickerBackground.SplitterWidth = 22;
            this._colorPickerBackground.TabIndex = 27;
            this._colorPickerBackground.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._colorPickerBackground.ColorChanged += new System.EventHandler(this.PickerColorChanged);
            // 
            // _colorPickerCanvas
            // 
            this._colorPickerCanvas.Location = new System.Drawing.Point(4, 62);
            this._colorPickerCanvas.Margin = new System.Windows.Forms.Padding(0);
            this._colorPickerCanvas.Name = "_colorPickerCanvas";
            this._colorPickerCanvas.OnDemandDropDown = true;
            this._colorPickerCanvas.Size = new System.Drawing.Size(80, 23);
            this._colorPickerCanvas.SplitterWidth = 22;
            this._colorPickerCanvas.TabIndex = 0;
            this._colorPickerCanvas.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._colorPickerCanvas.ColorChanged += new System.EventHandler(this.PickerColorChanged);
            // 
            // colorSchemeColumn
            // 
            this.colorSchemeColumn.AspectName = "Name";
            this.colorSchemeColumn.CellVerticalAlignment = System.Drawing.StringAlignment.Center;
            this.colorSchemeColumn.IsEditable = false;
            this.colorSchemeColumn.MinimumWidth = 150;
            this.colorSchemeColumn.Renderer = this._hoverSelectRenderer;
            this.colorSchemeColumn.Searchable = false;
            this.colorSchemeColumn.Text = "Broker";
            this.colorSchemeColumn.Width = 150;
            // 
            // _hoverSelectRenderer
            // 
            this._hoverSelectRenderer.FillBrush = null;
            this._hoverSelectRenderer.HotFillBrush = null;
            this._hoverSelectRenderer.HotTextBrush = null;
            this._hoverSelectRenderer.SelectedFillBrush = null;
            this._hoverSelectRenderer.SelectedTextBrush = null;
            this._hoverSelectRenderer.Spacing = 2;
            this._hoverSelectRenderer.TextBrush = null;
            // 
            // _previewControl
            // 
            this._previewControl.BarCollection = null;
            this._previewControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._previewControl.Location = new System.Drawing.Point(320, 4);
            this._previewControl.Margin = new System.Windows.Forms.Padding(0);
            this._previewControl.Name = "_previewControl";
            this._previewControl.Orders = null;
            this._previewControl.Size = new System.Drawing.Size(490, 590);
            this._previewControl.TabIndex = 16;
            // 
            // ChartColorSchemePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._previewControl);
            this.Controls.Add(this.gbxColors);
            this.Controls.Add(this.lvColorSchemes);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ChartColorSchemeControl";
            this.Size = new System.Drawing.Size(815, 598);
            ((System.ComponentModel.ISupportInitialize)(this.lvColorSchemes)).EndInit();
            this.gbxColors.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private BrightIdeasSoftware.ObjectListView lvColorSchemes;
        private Dortavik.Library.WinUI.SimpleGroupBox gbxColors;
        private Dortavik.Library.WinUI.AestheticColorDialogComboBox _colorPickerCanvas;
        private System.Windows.Forms.Label lblCanvas;
        private System.Windows.Forms.Label lblLossOrder;
        private System.Windows.Forms.Label lblProfitOrder;
        private System.Windows.Forms.Label lblLineGraph;
        private System.Windows.Forms.Label lblBearCandle;
        private System.Windows.Forms.Label lblBullCandle;
        private System.Windows.Forms.Label lblBarDown;
        private System.Windows.Forms.Label lblBarUp;
        private System.Windows.Forms.Label lblGrid;
        private System.Windows.Forms.Label lblForeground;
        private System.Windows.Forms.Label lblBackground;
        private Dortavik.Library.WinUI.AestheticColorDialogComboBox _colorPickerLossOrder;
        private Dortavik.Library.WinUI.AestheticColorDialogComboBox _colorPickerProfitOrder;
        private Dortavik.Library.WinUI.AestheticColorDialogComboBox _colorPickerLineGraph;
        private Dortavik.Library.WinUI.AestheticColorDialogComboBox _colorPickerBearCandle;
        private Dortavik.Library.WinUI.AestheticColorDialogComboBox _colorPickerBullCandle;
        private Dortavik.Library.WinUI.AestheticColorDialogComboBox _colorPickerBarDown;
        private Dortavik.Library.WinUI.AestheticColorDialogComboBox _colorPickerBarUp;
        private Dortavik.Library.WinUI.AestheticColorDialogComboBox _colorPickerGrid;
        private Dortavik.Library.WinUI.AestheticColorDialogComboBox _colorPickerForeground;
        private Dortavik.Library.WinUI.AestheticColorDialogComboBox _colorPickerBackground;
        private BrightIdeasSoftware.OLVColumn colorSchemeColumn;
        private Dortavik.Library.WinUI.HoverSelectRenderer _hoverSelectRenderer;
        private App.ColorSchemePreviewControl _previewControl;
    }
}
