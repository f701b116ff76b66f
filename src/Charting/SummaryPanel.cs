/*
 * Displays a date and the open, high, low and close prices of one bar in a fixed-size panel of
 * captions and value labels laid out by InitializeComponent. UpdateValues writes the short date
 * and the four prices, each formatted with the currency symbol format.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DrasaVo.Core;
using DrasaVo.Core.Languages;

namespace Charting
{
	/// <summary>
	/// Panel that shows the date and the prices of a bar.
	/// </summary>
	public class SummaryPanel : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelDateTime;
		private Label labelOpen;
		private Label labelOpenValue;
		private Label labelHigh;
		/// <summary>
		/// Despite its name, this label shows the low caption, and labelBid shows the close
		/// caption.
		/// </summary>
		private Label labelClose;
		private System.Windows.Forms.Label labelBid;
		private Label labelHighValue;
		private Label labelLowValue;
		private System.Windows.Forms.Label labelBidValue;

		#region Constructor
		public SummaryPanel()
		{		
			this.InitializeComponent();
		}
		#endregion


		#region Methods
		/// <summary>
		/// The close price is written to labelBidValue, which sits beside the close caption.
		/// </summary>
		public void UpdateValues(DateTime dt, double open, double high, double low, double close)
		{
			this.labelDateTime.Text = dt.ToString(LangHelper.DateTimeFormatShort);
			this.labelOpenValue.Text = open.ToString(CurrencyUtils.Formats[CurrencyFormatType.Symbol]);
			this.labelHighValue.Text = high.ToString(CurrencyUtils.Formats[CurrencyFormatType.Symbol]);
			this.labelLowValue.Text = low.ToString(CurrencyUtils.Formats[CurrencyFormatType.Symbol]);
			this.labelBidValue.Text = close.ToString(CurrencyUtils.Formats[CurrencyFormatType.Symbol]);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is disposed only on an explicit dispose, not from the
			// finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelDateTime = new System.Windows.Forms.Label();
			this.labelOpen = new System.Windows.Forms.Label();
			this.labelOpenValue = new System.Windows.Forms.Label();
			this.labelHigh = new System.Windows.Forms.Label();
			this.labelHighValue = new System.Windows.Forms.Label();
			this.labelLowValue = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.labelBid = new System.Windows.Forms.Label();
			this.labelBidValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelDateTime
			// 
			this.labelDateTime.Location = new System.Drawing.Point(5, 5);
			this.labelDateTime.Name = "labelDateTime";
			this.labelDateTime.Size = new System.Drawing.Size(121, 13);
			this.labelDateTime.TabIndex = 0;
			this.labelDateTime.Text = DrasaVo.Core.Languages.LangManager.Current.MarketLabel_DateOf + " " + DrasaVo.Core.PriceValues.Date;
			this.labelDateTime.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelOpen
			// 
			this.labelOpen.AutoSize = true;
			this.labelOpen.Location = new System.Drawing.Point(5, 26);
			this.labelOpen.Name = "labelOpen";
			this.labelOpen.Size = new System.Drawing.Size(33, 13);
			this.labelOpen.TabIndex = 1;
			this.labelOpen.Text = DrasaVo.Core.Languages.LangManager.Current.MarketLabel_Open;
			// 
			// labelOpenValue
			// 
			this.labelOpenValue.Location = new System.Drawing.Point(44, 26);
			this.labelOpenValue.Name = "labelOpenValue";
			this.labelOpenValue.Size = new System.Drawing.Size(82, 13);
			this.labelOpenValue.TabIndex = 2;
			this.labelOpenValue.Text = DrasaVo.Core.PriceValues.Price;
			this.labelOpenValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelHigh
			// 
			this.labelHigh.AutoSize = true;
			this.labelHigh.Location = new System.Drawing.Point(5, 39);
			this.labelHigh.Name = "labelHigh";
			this.labelHigh.Size = new System.Drawing.Size(29, 13);
			this.labelHigh.TabIndex = 3;
			this.labelHigh.Text = DrasaVo.Core.Languages.LangManager.Current.MarketLabel_High;
			// 
			// labelClose
			// 
			this.labelClose.AutoSize = true;
			this.labelClose.Location = new System.Drawing.Point(5, 52);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(27, 13);
			this.labelClose.TabIndex = 5;
			this.labelClose.Text = DrasaVo.Core.Languages.LangManager.Current.MarketLabel_Low;
			// 
			// labelBid
			// 
			this.labelBid.AutoSize = true;
			this.labelBid.Location = new System.Drawing.Point(5, 65);
			this.labelBid.Name = "labelBid";
			this.labelBid.Size = new System.Drawing.Size(33, 13);
			this.labelBid.TabIndex = 7;
			this.labelBid.Text = DrasaVo.Core.Languages.LangManager.Current.MarketLabel_Close;
			// 
			// labelHighValue
			// 
			this.labelHighValue.Location = new System.Drawing.Point(44, 39);
			this.labelHighValue.Name = "labelHighValue";
			this.labelHighValue.Size = new System.Drawing.Size(82, 13);
			this.labelHighValue.TabIndex = 8;
			this.labelHighValue.Text = DrasaVo.Core.PriceValues.Price;
			this.labelHighValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelLowValue
			// 
			this.labelLowValue.Location = new System.Drawing.Point(44, 52);
			this.labelLowValue.Name = "labelLowValue";
			this.labelLowValue.Size = new System.Drawing.Size(82, 13);
			this.labelLowValue.TabIndex = 9;
			this.labelLowValue.Text = DrasaVo.Core.PriceValues.Price;
			this.labelLowValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelCloseValue
			// 
			this.labelBidValue.Location = new System.Drawing.Point(44, 65);
			this.labelBidValue.Name = "labelCloseValue";
			this.labelBidValue.Size = new System.Drawing.Size(82, 13);
			this.labelBidValue.TabIndex = 10;
			this.labelBidValue.Text = DrasaVo.Core.PriceValues.Price;
			this.labelBidValue.TextAlign = System.Drawing.ContentAlignment.TopRight;

			// 
			// TickPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.labelBidValue);
			this.Controls.Add(this.labelLowValue);
			this.Controls.Add(this.labelHighValue);
			this.Controls.Add(this.labelBid);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.labelHigh);
			this.Controls.Add(this.labelOpenValue);
			this.Controls.Add(this.labelOpen);
			this.Controls.Add(this.labelDateTime);
			this.MaximumSize = new System.Drawing.Size(132, 85);
			this.MinimumSize = new System.Drawing.Size(132, 85);
			this.Name = "TickPanel";
			this.Size = new System.Drawing.Size(130, 83);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
