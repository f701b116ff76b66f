using System.Drawing;
using System.Windows.Forms;
using Charting;
using DrasaVo.Core.Windows;

namespace App
{
    partial class DataCenterDialog
    {
        private Panel pnlContent;
        private GroupBox grpInstalled;
        private Label lblConnectionInfo;
        private Label lblDownloadState;
        private InstrumentFilterBox cmbInstrument;
        private Button btnGoToStore;
        private PriceDataViewGrid dtaUserInstrumentList;
        private ContextMenuStrip cmsInstruments;
        private ToolStripMenuItem rebuildBarsToolStripMenuItem;
        private GroupBox grpImported;
        private InstrumentFilterBox cmbImpFltrInstrument;
        private ComboBox cmbImpFltrFolder;
        private Button btnImportWizard;
        private PriceDataViewGrid dtaLocalImports;
        private PriceDataFileListView gridDataImported;
        private ContextMenuStrip cmsImported;
        private ToolStripMenuItem deleteSelectedToolStripMenuItem;

        public DataCenterDialog()
        {
            this.InitializeComponent();
            this.CorrectTexts();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContent = new Panel();
            this.grpInstalled = new GroupBox();
            this.lblConnectionInfo = new Label();
            this.lblDownloadState = new Label();
            this.cmbInstrument = new InstrumentFilterBox();
            this.btnGoToStore = new Button();
            this.dtaUserInstrumentList = new PriceDataViewGrid();
            this.cmsInstruments = new ContextMenuStrip(this.components);
            this.rebuildBarsToolStripMenuItem = new ToolStripMenuItem();
            this.grpImported = new GroupBox();
            this.cmbImpFltrInstrument = new InstrumentFilterBox();
            this.cmbImpFltrFolder = new ComboBox();
            this.btnImportWizard = new Button();
            this.dtaLocalImports = new PriceDataViewGrid();
            this.gridDataImported = new PriceDataFileListView();
            this.cmsImported = new ContextMenuStrip(this.components);
            this.deleteSelectedToolStripMenuItem = new ToolStripMenuItem();
            this.pnlContent.SuspendLayout();
            this.grpInstalled.SuspendLayout();
            this.grpImported.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInstalled: the user's files on the price data service
            // 
            this.lblConnectionInfo.Location = new Point(12, 22);
            this.lblConnectionInfo.Size = new Size(440, 18);
            this.cmbInstrument.Location = new Point(12, 44);
            this.cmbInstrument.ShowAllItem = true;
            this.cmbInstrument.Size = new Size(200, 21);
            this.cmbInstrument.TextChanged += new System.EventHandler(this.cmbInstrument_TextChanged);
            this.btnGoToStore.Location = new Point(596, 42);
            this.btnGoToStore.Size = new Size(140, 24);
            this.rebuildBarsToolStripMenuItem.Size = new Size(180, 22);
            this.cmsInstruments.Items.Add(this.rebuildBarsToolStripMenuItem);
            this.cmsInstruments.Opening += new System.ComponentModel.CancelEventHandler(this.cmsInstruments_Opening);
            this.dtaUserInstrumentList.ContextMenuStrip = this.cmsInstruments;
            this.dtaUserInstrumentList.Location = new Point(12, 72);
            this.dtaUserInstrumentList.Size = new Size(724, 150);
            this.lblDownloadState.Location = new Point(12, 226);
            this.lblDownloadState.Size = new Size(724, 18);
            this.grpInstalled.Controls.AddRange(new Control[] { this.lblConnectionInfo, this.cmbInstrument, this.btnGoToStore, this.dtaUserInstrumentList, this.lblDownloadState });
            this.grpInstalled.Location = new Point(8, 4);
            this.grpInstalled.Size = new Size(748, 250);
            // 
            // grpImported: the files imported on this machine
            // 
            this.cmbImpFltrInstrument.Location = new Point(12, 22);
            this.cmbImpFltrInstrument.ShowAllItem = true;
            this.cmbImpFltrInstrument.Size = new Size(200, 21);
            this.cmbImpFltrFolder.Location = new Point(220, 22);
            this.cmbImpFltrFolder.Size = new Size(200, 21);
            this.cmbImpFltrFolder.TextChanged += new System.EventHandler(this.cmbImpFltrFolder_TextChanged);
            this.btnImportWizard.Location = new Point(596, 20);
            this.btnImportWizard.Size = new Size(140, 24);
            this.btnImportWizard.Click += new System.EventHandler(this.btnImportFromWizard_Click);
            this.dtaLocalImports.Location = new Point(12, 50);
            this.dtaLocalImports.Size = new Size(724, 110);
            this.deleteSelectedToolStripMenuItem.Size = new Size(180, 22);
            this.cmsImported.Items.Add(this.deleteSelectedToolStripMenuItem);
            this.cmsImported.Opening += new System.ComponentModel.CancelEventHandler(this.cmsImported_Opening);
            this.gridDataImported.ContextMenuStrip = this.cmsImported;
            this.gridDataImported.Location = new Point(12, 166);
            this.gridDataImported.Size = new Size(724, 110);
            this.grpImported.Controls.AddRange(new Control[] { this.cmbImpFltrInstrument, this.cmbImpFltrFolder, this.btnImportWizard, this.dtaLocalImports, this.gridDataImported });
            this.grpImported.Location = new Point(8, 258);
            this.grpImported.Size = new Size(748, 286);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.AddRange(new Control[] { this.grpInstalled, this.grpImported });
            this.pnlContent.Dock = DockStyle.Fill;
            // 
            // DataCenterDialog
            // 
            this.ClientSize = new Size(764, 630);
            this.Controls.Add(this.pnlContent);
            this.pnlContent.BringToFront();
            this.SetOkButtonHidden(true);
            this.grpInstalled.ResumeLayout(false);
            this.grpImported.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
