/*
 * Edits a category name. The caller passes the current name with SetCategory before showing the
 * dialog. OnLoad puts that name in the read-only-purpose old box and moves focus to the new box.
 * On confirm, once the new box passes ValidateHint, its text replaces the stored value, which the
 * caller reads back with GetCategory.
 */
using System.Windows.Forms;

using Dortavik.Library.WinUI;
using DrasaVo.BLL;
using DrasaVo.Core.Languages;
using App;

namespace Dialogs
{
    public partial class CategoryRenameDialog : DialogBase
    {
        /// <summary>
        /// Holds the old name until a successful confirm, then the new one; it stays unchanged if
        /// the dialog is cancelled.
        /// </summary>
        private string _newCategory;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitLang()
        {
            this.Text = LangManager.Current.FormScriptCatRename_frmText;
            this.SetOkButtonText(LangManager.Current.FormDialogBase_btnOK);
            this.SetCancelButtonText(LangManager.Current.FormDialogBase_btnCancel);
            
            this.txtOldCategory.SetHint(LangManager.Current.FormScriptCatRename_txtOldCategory);
            this.txtNewCategory.SetHint(LangManager.Current.FormScriptCatRename_txtNewCategory);
        }

        public string GetCategory()
        {
            return _newCategory;
        }

        public void SetCategory(string category)
        {
            _newCategory = category;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad so the stored name reaches the box once the form is loaded.
            this.txtOldCategory.Text = _newCategory;
            this.txtNewCategory.Focus();
        }

        protected override void OnConfirm()
        {
            if (this.txtNewCategory.ValidateHint()) return;

            this.SetCategory(this.txtNewCategory.Text);
            base.OnConfirm();
        }
    }
}
