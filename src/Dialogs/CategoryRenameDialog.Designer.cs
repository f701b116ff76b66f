using System.Drawing;
using System.Windows.Forms;
using Dortavik.Library.WinUI;

namespace Dialogs
{
    partial class CategoryRenameDialog
    {
        private Panel pnlContent;
        private HintTextBox txtOldCategory;
        private HintTextBox txtNewCategory;

        public CategoryRenameDialog()
        {
            this.InitializeComponent();
            this.InitLang();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContent = new Panel();
            this.txtOldCategory = new HintTextBox();
            this.txtNewCategory = new HintTextBox();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtOldCategory shows the category passed in; txtNewCategory takes the new name
            // 
            this.txtOldCategory.Bounds = new Rectangle(8, 8, 284, 20);
            this.txtOldCategory.ReadOnly = true;
            this.txtNewCategory.Bounds = new Rectangle(8, 36, 284, 20);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.AddRange(new Control[] { this.txtOldCategory, this.txtNewCategory });
            this.pnlContent.Dock = DockStyle.Fill;
            // 
            // CategoryRenameDialog
            // 
            this.ClientSize = new Size(300, 148);
            this.Controls.Add(this.pnlContent);
            this.pnlContent.BringToFront();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
