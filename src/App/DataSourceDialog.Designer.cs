using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dortavik.Library.WinUI;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using DrasaVo.Support;

namespace App
{
    partial class DataSourceDialog
    {
        private DataSource _model;
        private Panel pnlContent;
        private ComboBox cmbSymbol;
        private ComboBox cmbFolder;
        private ComboBox cmbCurrency;
        private HintTextBox txtSpread;
        private HintTextBox txtPipCorrection;
        private HintTextBox txtComment;
        private GroupBox gbFileInformations;
        private DateTimePicker dtpStartTime;
        private CheckBox chkHasEnd;
        private DateTimePicker dtpEndTime;

        public DataSourceDialog(DataSource model)
        {
            this._model = model;
            this.InitializeComponent();
            this.CorrectTexts();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContent = new Panel();
            this.cmbSymbol = new ComboBox();
            this.cmbFolder = new ComboBox();
            this.cmbCurrency = new ComboBox();
            this.txtSpread = new HintTextBox();
            this.txtPipCorrection = new HintTextBox();
            this.txtComment = new HintTextBox();
            this.gbFileInformations = new GroupBox();
            this.dtpStartTime = new DateTimePicker();
            this.chkHasEnd = new CheckBox();
            this.dtpEndTime = new DateTimePicker();
            this.pnlContent.SuspendLayout();
            this.gbFileInformations.SuspendLayout();
            this.SuspendLayout();
            // 
            // the symbols and folders of the installed and imported price data, the account currencies
            // 
            var files = PriceDataStore.GetPrimaryFiles().Concat(PriceDataStore.GetSecondaryFiles());
            this.cmbSymbol.Items.AddRange(files.Select(f => f.Symbol).Distinct().ToArray());
            this.cmbFolder.Items.AddRange(files.Select(f => f.Folder).Distinct().ToArray());
            this.cmbCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCurrency.Items.AddRange(Array.ConvertAll((CurrencyEnums[])Enum.GetValues(typeof(CurrencyEnums)), c => (object)c.ToString()));
            this.cmbCurrency.Text = CurrencyEnums.USD.ToString();
            // 
            // one row each; CorrectTexts puts the captions at their left
            // 
            Control[] rows = { this.cmbSymbol, this.cmbFolder, this.cmbCurrency, this.txtSpread, this.txtPipCorrection };
            for (int i = 0; i < rows.Length; i++)
                rows[i].Bounds = new Rectangle(8, 8 + i * 28, 344, 21);
            // 
            // gbFileInformations: the start, and the end if there is one
            // 
            this.dtpStartTime.Format = DateTimePickerFormat.Short;
            this.dtpStartTime.Bounds = new Rectangle(10, 22, 150, 20);
            this.chkHasEnd.Bounds = new Rectangle(10, 52, 120, 20);
            this.chkHasEnd.CheckedChanged += new EventHandler(this.chkHasEnd_CheckedChanged);
            this.dtpEndTime.Format = DateTimePickerFormat.Short;
            this.dtpEndTime.Bounds = new Rectangle(134, 52, 150, 20);
            this.dtpEndTime.Enabled = false;
            this.gbFileInformations.Controls.AddRange(new Control[] { this.dtpStartTime, this.chkHasEnd, this.dtpEndTime });
            this.gbFileInformations.Bounds = new Rectangle(8, 148, 344, 84);
            this.txtComment.Bounds = new Rectangle(8, 240, 344, 21);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.AddRange(rows);
            this.pnlContent.Controls.AddRange(new Control[] { this.gbFileInformations, this.txtComment });
            this.pnlContent.Dock = DockStyle.Fill;
            // 
            // DataSourceDialog
            // 
            this.ClientSize = new Size(360, 352);
            this.Controls.Add(this.pnlContent);
            this.pnlContent.BringToFront();
            this.gbFileInformations.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
