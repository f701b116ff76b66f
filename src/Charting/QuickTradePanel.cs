/*
 * Draws a small clickable tile for one indicator in an IndicatorListPanel: three labels plus a
 * context menu with add, edit, delete, copy and cut. The tile and its labels share the
 * double-click and hover handlers, so each gesture works the same anywhere on the tile. Actions
 * report back through TheParent, which adds, removes or is told of a change. The background color
 * follows the enabled state and the indicator's signal type.
 */
#pragma warning disable 1591
using Localization;

namespace Charting
{
	[System.Diagnostics.DebuggerStepThrough()]
	public partial class QuickTradePanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label TextBoxTimeFrame;

		private System.Windows.Forms.Label TextBoxSymbol;

		private System.Windows.Forms.Label TextBoxSide;

		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

		private System.Windows.Forms.ToolStripMenuItem ctrlAlt_FToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem ctrlAlt_EToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem ctrlAlt_DToolStripMenuItem;

		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;

		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;

		private System.Windows.Forms.ToolStripMenuItem ctrlAlt_CToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem ctrlAlt_XToolStripMenuItem;

		/// <summary>
		/// List panel that every add, delete and edit on this tile is reported to.
		/// </summary>
		private IndicatorListPanel TheParent;
		//UserControl reemplaza a Dispose para limpiar la lista de componentes.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		//NOTA: el Diseñador de Windows Forms necesita el siguiente procedimiento.
		//Puede modificarse utilizando el Diseñador de Windows Forms. 
		//No lo modifique con el editor de código.
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			TextBoxTimeFrame = new System.Windows.Forms.Label();
			TextBoxSymbol = new System.Windows.Forms.Label();
			TextBoxSide = new System.Windows.Forms.Label();
			contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
			ctrlAlt_FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			ctrlAlt_EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			ctrlAlt_DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			ctrlAlt_CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			ctrlAlt_XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			//TextBoxTimeFrame
			//
			TextBoxTimeFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			TextBoxTimeFrame.Font = new System.Drawing.Font(StringTable.StringAt32(), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			TextBoxTimeFrame.Location = new System.Drawing.Point(0, 6);
			TextBoxTimeFrame.Name = StringTable.StringAt107();
			TextBoxTimeFrame.Size = new System.Drawing.Size(85, 13);
			TextBoxTimeFrame.TabIndex = 0;
			TextBoxTimeFrame.Text = StringTable.StringAt19();
			TextBoxTimeFrame.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			TextBoxTimeFrame.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SelectedItem_DoubleClick);
			TextBoxTimeFrame.MouseEnter += new System.EventHandler(this.OrderGraphicComponent_MouseEnter);
			TextBoxTimeFrame.MouseLeave += new System.EventHandler(this.OrderGraphicComponent_MouseLeave);
			//
			//TextBoxSymbol
			//
			TextBoxSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			TextBoxSymbol.Location = new System.Drawing.Point(0, 19);
			TextBoxSymbol.Name = StringTable.StringAt108();
			TextBoxSymbol.Size = new System.Drawing.Size(85, 13);
			TextBoxSymbol.TabIndex = 1;
			TextBoxSymbol.Text = StringTable.StringAt19();
			TextBoxSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			TextBoxSymbol.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SelectedItem_DoubleClick);
			TextBoxSymbol.MouseEnter += new System.EventHandler(this.OrderGraphicComponent_MouseEnter);
			TextBoxSymbol.MouseLeave += new System.EventHandler(this.OrderGraphicComponent_MouseLeave);
			//
			//TextBoxSide
			//
			TextBoxSide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			TextBoxSide.Location = new System.Drawing.Point(0, 32);
			TextBoxSide.Name = StringTable.StringAt109();
			TextBoxSide.Size = new System.Drawing.Size(85, 13);
			TextBoxSide.TabIndex = 2;
			TextBoxSide.Text = StringTable.StringAt19();
			TextBoxSide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			TextBoxSide.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SelectedItem_DoubleClick);
			TextBoxSide.MouseEnter += new System.EventHandler(this.OrderGraphicComponent_MouseEnter);
			TextBoxSide.MouseLeave += new System.EventHandler(this.OrderGraphicComponent_MouseLeave);
			//
			//contextMenuStrip1
			//
			contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				ctrlAlt_FToolStripMenuItem,
				ToolStripSeparator1,
				ctrlAlt_EToolStripMenuItem,
				ctrlAlt_DToolStripMenuItem,
				ToolStripSeparator2,
				ctrlAlt_CToolStripMenuItem,
				ctrlAlt_XToolStripMenuItem
			});
			contextMenuStrip1.Name = StringTable.StringAt59();
			contextMenuStrip1.Size = new System.Drawing.Size(153, 148);
			//
			//ctrlAlt_FToolStripMenuItem
			//
			ctrlAlt_FToolStripMenuItem.Image = IconLibrary.AddImage();
			ctrlAlt_FToolStripMenuItem.Name = StringTable.StringAt61();
			ctrlAlt_FToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			ctrlAlt_FToolStripMenuItem.Text = StringTable.StringAt62();
			ctrlAlt_FToolStripMenuItem.Click += new System.EventHandler(this.SelectedItem_DoubleClick);
			//
			//ToolStripSeparator1
			//
			ToolStripSeparator1.Name = StringTable.StringAt63();
			ToolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			//
			//ctrlAlt_EToolStripMenuItem
			//
			ctrlAlt_EToolStripMenuItem.Font = new System.Drawing.Font(StringTable.StringAt60(), 9f, System.Drawing.FontStyle.Bold);
			ctrlAlt_EToolStripMenuItem.Image = IconLibrary.EditImage();
			ctrlAlt_EToolStripMenuItem.Name = StringTable.StringAt110();
			ctrlAlt_EToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			ctrlAlt_EToolStripMenuItem.Text = StringTable.StringAt111();
			ctrlAlt_EToolStripMenuItem.Click += new System.EventHandler(this.EditItemToolStripMenuItem_Click);
			//
			//ctrlAlt_DToolStripMenuItem
			//
			ctrlAlt_DToolStripMenuItem.Image = IconLibrary.DeleteImage();
			ctrlAlt_DToolStripMenuItem.Name = StringTable.StringAt112();
			ctrlAlt_DToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			ctrlAlt_DToolStripMenuItem.Text = StringTable.StringAt113();
			ctrlAlt_DToolStripMenuItem.Click += new System.EventHandler(this.DeleteItemToolStripMenuItem_Click);
			//
			//ToolStripSeparator2
			//
			ToolStripSeparator2.Name = StringTable.StringAt114();
			ToolStripSeparator2.Size = new System.Drawing.Size(149, 6);
			//
			//ctrlAlt_CToolStripMenuItem
			//
			ctrlAlt_CToolStripMenuItem.Name = StringTable.StringAt115();
			ctrlAlt_CToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			ctrlAlt_CToolStripMenuItem.Text = StringTable.StringAt116();
			ctrlAlt_CToolStripMenuItem.Click += new System.EventHandler(this.ctrlAlt_CToolStripMenuItem_Click);
			//
			//ctrlAlt_XToolStripMenuItem
			//
			ctrlAlt_XToolStripMenuItem.Name = StringTable.StringAt117();
			ctrlAlt_XToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			ctrlAlt_XToolStripMenuItem.Text = StringTable.StringAt118();
			ctrlAlt_XToolStripMenuItem.Click += new System.EventHandler(this.ctrlAlt_XToolStripMenuItem_Click);
			//
			//OrderGraphicComponent
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = contextMenuStrip1;
			this.Controls.Add(TextBoxSide);
			this.Controls.Add(TextBoxSymbol);
			this.Controls.Add(TextBoxTimeFrame);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = StringTable.StringAt119();
			this.Size = new System.Drawing.Size(85, 50);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SelectedItem_DoubleClick);
			this.MouseEnter += new System.EventHandler(this.OrderGraphicComponent_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.OrderGraphicComponent_MouseLeave);
			contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		private void SetContextMenuLanguage()
		{
			// In the designer, the menu keeps its string-table texts instead of reading the
			// language manager.
			if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
				return;
			ctrlAlt_FToolStripMenuItem.Text = DrasaVo.Core.Languages.LangManager.Current.General_Add;
			ctrlAlt_EToolStripMenuItem.Text = DrasaVo.Core.Languages.LangManager.Current.General_Edit;
			ctrlAlt_DToolStripMenuItem.Text = DrasaVo.Core.Languages.LangManager.Current.General_Delete;
			ctrlAlt_CToolStripMenuItem.Text = DrasaVo.Core.Languages.LangManager.Current.General_Copy;
			ctrlAlt_XToolStripMenuItem.Text = DrasaVo.Core.Languages.LangManager.Current.General_Cut;
		}

		protected override void OnEnabledChanged(System.EventArgs e)
		{
			// Enabled tiles are colored by order type first, then by buy or sell signal; disabled
			// tiles turn dark gray.
			if (this.Enabled) {
				if (this.TheShownIndicator.IsOrderTypeIsSafeOrEmpty)
					base.BackColor = TheIsSafeColor;
				else if (this.TheShownIndicator.SignalType == DrasaVo.BLL.IndicatorBase.IndicatorSignalTypes.Buy)
					base.BackColor = TheBuyColor;
				else
					base.BackColor = TheSellColor;
			}
			else {
				base.BackColor = System.Drawing.Color.DarkGray;
			}

			base.OnEnabledChanged(e);
		}

		/// <summary>
		/// This overload matches EventHandler, so the Add menu item lands here and adds a history
		/// indicator; mouse double-clicks use the MouseEventArgs overload below.
		/// </summary>
		private void SelectedItem_DoubleClick(object sender, System.EventArgs e)
		{
			this.TheParent.AddHistoryIndicator();
		}

		private void EditItemToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The indicator is passed by ref, and the tile and parent update only when the edit
			// reports success.
			if (FormUtils.TryEditItem(ref this.TheShownIndicator)) {
				this.SetIndicator(this.TheShownIndicator);
				this.TheParent.NotifyChanged();
			}
		}

		private void DeleteItemToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.TheParent.RemoveIndicator(this);
		}

		private void ctrlAlt_XToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The order matters: the copy click runs first, then the delete click, which removes
			// this tile from the parent.
			this.ctrlAlt_CToolStripMenuItem.PerformClick();
			this.ctrlAlt_DToolStripMenuItem.PerformClick();
		}

		private void OrderGraphicComponent_MouseEnter(object sender, System.EventArgs e)
		{
			// The labels set no ForeColor of their own, so they take the tile's and the whole tile
			// turns red on hover.
			this.ForeColor = ForeColorOnMouseEvent;
		}

		private void OrderGraphicComponent_MouseLeave(object sender, System.EventArgs e)
		{
			this.ForeColor = TheDefaultForeColor;
		}

		/// <summary>
		/// Bound to every MouseDoubleClick, so double-clicking opens the edit path, not the add
		/// path.
		/// </summary>
		private void SelectedItem_DoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (FormUtils.TryEditItem(ref this.TheShownIndicator)) {
				this.SetIndicator(this.TheShownIndicator);
				this.TheParent.NotifyChanged();
			}
		}

		private static readonly System.Drawing.Color TheDefaultForeColor = System.Drawing.SystemColors.ControlText;

		private static readonly System.Drawing.Color ForeColorOnMouseEvent = System.Drawing.Color.Red;

		/// <summary>
		/// Buy, sell and safe backgrounds used by OnEnabledChanged.
		/// </summary>
		private static readonly System.Drawing.Color TheBuyColor = System.Drawing.Color.Yellow;

		private static readonly System.Drawing.Color TheSellColor = System.Drawing.Color.FromArgb(255, 223, 0);

		private static readonly System.Drawing.Color TheIsSafeColor = System.Drawing.Color.FromArgb(255, 200, 0);
	}
#pragma warning restore 1591
}
