using System;
using System.Drawing;
using System.Windows.Forms;
using Dortavik.Library.WinUI;
using DrasaVo.Core.Enums;

namespace Dialogs
{
    partial class InstrumentsDialog
    {
        private Panel pnlContent;
        private InstrumentListView fDxDataGridView;
        private ContextMenuStrip cmsGrid;
        private ToolStripMenuItem smiDelete;
        private GroupBox gpbProperties;
        private ComboBox cmbSymbolBase;
        private ComboBox cmbSymbolCounter;
        private HintTextBox txtDigits;
        private HintTextBox txtLotSize;
        private HintTextBox txtLotMin;
        private HintTextBox txtLotStep;
        private HintTextBox txtLotMax;
        private HintTextBox txtStopLevel;
        private HintTextBox txtSpread;
        private HintTextBox txtSwapLong;
        private HintTextBox txtSwapShort;
        private Button btnSave;
        private Button btnReloadFromServer;

        public InstrumentsDialog()
        {
            this.InitializeComponent();
            this.InitLang();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContent = new Panel();
            this.fDxDataGridView = new InstrumentListView();
            this.cmsGrid = new ContextMenuStrip(this.components);
            this.smiDelete = new ToolStripMenuItem();
            this.gpbProperties = new GroupBox();
            this.cmbSymbolBase = new ComboBox();
            this.cmbSymbolCounter = new ComboBox();
            this.txtDigits = new HintTextBox();
            this.txtLotSize = new HintTextBox();
            this.txtLotMin = new HintTextBox();
            this.txtLotStep = new HintTextBox();
            this.txtLotMax = new HintTextBox();
            this.txtStopLevel = new HintTextBox();
            this.txtSpread = new HintTextBox();
            this.txtSwapLong = new HintTextBox();
            this.txtSwapShort = new HintTextBox();
            this.btnSave = new Button();
            this.btnReloadFromServer = new Button();
            this.pnlContent.SuspendLayout();
            this.gpbProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // fDxDataGridView, with cmsGrid
            // 
            this.smiDelete.Click += new EventHandler(this.smiDelete_Click);
            this.cmsGrid.Items.Add(this.smiDelete);
            this.cmsGrid.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGrid_Opening);
            this.fDxDataGridView.CheckBoxes = true;
            this.fDxDataGridView.ContextMenuStrip = this.cmsGrid;
            this.fDxDataGridView.Location = new Point(8, 8);
            this.fDxDataGridView.Size = new Size(560, 330);
            this.fDxDataGridView.SelectedIndexChanged += new EventHandler(this.fDxDataGridView_SelectionChanged);
            // 
            // gpbProperties: the currencies, then the values in two columns
            // 
            foreach (ComboBox combo in new[] { this.cmbSymbolBase, this.cmbSymbolCounter })
            {
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.Items.AddRange(Array.ConvertAll((CurrencyEnums[])Enum.GetValues(typeof(CurrencyEnums)), c => (object)c.ToString()));
                combo.Size = new Size(90, 21);
            }
            this.cmbSymbolBase.Location = new Point(12, 22);
            this.cmbSymbolCounter.Location = new Point(110, 22);
            HintTextBox[] values = { this.txtDigits, this.txtLotSize, this.txtLotMin, this.txtLotStep, this.txtLotMax, this.txtStopLevel, this.txtSpread, this.txtSwapLong, this.txtSwapShort };
            for (int i = 0; i < values.Length; i++)
            {
                values[i].Location = new Point(12 + (i % 2) * 98, 52 + (i / 2) * 28);
                values[i].Size = new Size(90, 20);
            }
            this.btnSave.Location = new Point(12, 200);
            this.btnSave.Size = new Size(188, 24);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.gpbProperties.Controls.AddRange(new Control[] { this.cmbSymbolBase, this.cmbSymbolCounter, this.btnSave });
            this.gpbProperties.Controls.AddRange(values);
            this.gpbProperties.Location = new Point(576, 8);
            this.gpbProperties.Size = new Size(212, 236);
            this.btnReloadFromServer.Location = new Point(576, 252);
            this.btnReloadFromServer.Size = new Size(212, 24);
            this.btnReloadFromServer.Click += new EventHandler(this.btnReloadFromServer_Click);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.AddRange(new Control[] { this.fDxDataGridView, this.gpbProperties, this.btnReloadFromServer });
            this.pnlContent.Dock = DockStyle.Fill;
            // 
            // InstrumentsDialog
            // 
            this.ClientSize = new Size(796, 428);
            this.Controls.Add(this.pnlContent);
            this.pnlContent.BringToFront();
            this.SetOkButtonHidden(true);
            this.gpbProperties.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
