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
        private Dialogs.PriceDataFileListView lvUserFiles;
        private Dialogs.MonthGridListView gridInstalled;
        private System.ComponentModel.BackgroundWorker downloadProgress;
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
            this.lvUserFiles = new Dialogs.PriceDataFileListView();
            this.gridInstalled = new Dialogs.MonthGridListView();
            this.downloadProgress = new System.ComponentModel.BackgroundWorker();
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
            // grpInstalled: the user's files on the price data service, one a row and by month, and
            // the months installed on this machine
            // 
            this.lblConnectionInfo.Location = new Point(12, 22);
            this.lblConnectionInfo.Size = new Size(440, 18);
            this.cmbInstrument.Location = new Point(12, 44);
            this.cmbInstrument.ShowAllItem = true;
            this.cmbInstrument.Size = new Size(200, 21);
            this.cmbInstrument.TextChanged += new System.EventHandler(this.cmbInstrument_TextChanged);
            this.btnGoToStore.Location = new Point(596, 42);
            this.btnGoToStore.Size = new Size(140, 24);
            this.btnGoToStore.Click += new System.EventHandler(this.btnGoToStore_Click);
            this.rebuildBarsToolStripMenuItem.Size = new Size(180, 22);
            this.rebuildBarsToolStripMenuItem.Click += new System.EventHandler(this.rebuildBarsToolStripMenuItem_Click);
            this.downloadProgress.WorkerReportsProgress = true;
            this.downloadProgress.DoWork += new System.ComponentModel.DoWorkEventHandler(this.downloadProgress_DoWork);
            this.downloadProgress.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.downloadProgress_ProgressChanged);
            this.downloadProgress.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.downloadProgress_RunWorkerCompleted);
            this.cmsInstruments.Items.Add(this.rebuildBarsToolStripMenuItem);
            this.cmsInstruments.Opening += new System.ComponentModel.CancelEventHandler(this.cmsInstruments_Opening);
            this.dtaUserInstrumentList.ContextMenuStrip = this.cmsInstruments;
            this.dtaUserInstrumentList.Location = new Point(12, 72);
            this.dtaUserInstrumentList.Size = new Size(724, 110);
            this.lvUserFiles.Location = new Point(12, 188);
            this.lvUserFiles.Size = new Size(356, 110);
            this.gridInstalled.Location = new Point(380, 188);
            this.gridInstalled.Size = new Size(356, 110);
            this.lblDownloadState.Location = new Point(12, 302);
            this.lblDownloadState.Size = new Size(724, 18);
            this.grpInstalled.Controls.AddRange(new Control[] { this.lblConnectionInfo, this.cmbInstrument, this.btnGoToStore, this.dtaUserInstrumentList, this.lvUserFiles, this.gridInstalled, this.lblDownloadState });
            this.grpInstalled.Location = new Point(8, 4);
            this.grpInstalled.Size = new Size(748, 326);
            // 
            // grpImported: the files imported on this machine
            // 
            this.cmbImpFltrInstrument.Location = new Point(12, 22);
            this.cmbImpFltrInstrument.ShowAllItem = true;
            this.cmbImpFltrInstrument.Size = new Size(200, 21);
            this.cmbImpFltrInstrument.TextChanged += new System.EventHandler(this.cmbImpFltrFolder_TextChanged);
            this.cmbImpFltrFolder.Location = new Point(220, 22);
            this.cmbImpFltrFolder.Size = new Size(200, 21);
            this.cmbImpFltrFolder.TextChanged += new System.EventHandler(this.cmbImpFltrFolder_TextChanged);
            this.btnImportWizard.Location = new Point(596, 20);
            this.btnImportWizard.Size = new Size(140, 24);
            this.btnImportWizard.Click += new System.EventHandler(this.btnImportFromWizard_Click);
            this.dtaLocalImports.Location = new Point(12, 50);
            this.dtaLocalImports.Size = new Size(724, 110);
            this.deleteSelectedToolStripMenuItem.Size = new Size(180, 22);
            this.deleteSelectedToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedToolStripMenuItem_Click);
            this.cmsImported.Items.Add(this.deleteSelectedToolStripMenuItem);
            this.cmsImported.Opening += new System.ComponentModel.CancelEventHandler(this.cmsImported_Opening);
            this.gridDataImported.ContextMenuStrip = this.cmsImported;
            this.gridDataImported.MultiSelect = false;
            this.gridDataImported.Location = new Point(12, 166);
            this.gridDataImported.Size = new Size(724, 110);
            this.grpImported.Controls.AddRange(new Control[] { this.cmbImpFltrInstrument, this.cmbImpFltrFolder, this.btnImportWizard, this.dtaLocalImports, this.gridDataImported });
            this.grpImported.Location = new Point(8, 334);
            this.grpImported.Size = new Size(748, 286);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.AddRange(new Control[] { this.grpInstalled, this.grpImported });
            this.pnlContent.Dock = DockStyle.Fill;
            // 
            // DataCenterDialog
            // 
            this.ClientSize = new Size(764, 710);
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
