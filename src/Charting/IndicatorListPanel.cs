/*
 * User control that lists indicators as QuickTradePanel children of a flow panel and shows a
 * placeholder label while the list is empty. Double-clicking the panel or the label, or choosing
 * the Add menu item, calls AddHistoryIndicator. The context menu also offers bulk copy, cut,
 * delete and clipboard paste. Each change to the list ends in OnListChanged, which raises the
 * handlers registered through AddListChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Core.Languages;

namespace Charting
{
    [DebuggerStepThrough]
    [DefaultEvent("ListChanged")]
    public partial class IndicatorListPanel : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.FlowLayoutPanel pnlTab;
        private System.Windows.Forms.Label lblStartTip;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuAdd;
        private System.Windows.Forms.ToolStripMenuItem menuCopy;
        private System.Windows.Forms.ToolStripMenuItem menuPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuCut;
        private System.Windows.Forms.ToolStripMenuItem menuDelete;
        /// <summary>
        /// Multicast handler list; null until the first AddListChanged call.
        /// </summary>
        private EventHandler ListChangedEvent;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTab = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.lblStartTip = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTab
            // 
            this.pnlTab.AutoScroll = true;
            this.pnlTab.ContextMenuStrip = this.contextMenuStrip1;
            this.pnlTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTab.Location = new System.Drawing.Point(0, 0);
            this.pnlTab.Name = "pnlTab";
            this.pnlTab.Size = new System.Drawing.Size(425, 56);
            this.pnlTab.TabIndex = 0;
            this.pnlTab.DoubleClick += new System.EventHandler(this.DoubleClickHandle);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAdd,
            this.toolStripMenuItem1,
            this.menuCopy,
            this.menuCut,
            this.menuDelete,
            this.menuPaste});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 120);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // menuAdd
            // 
            this.menuAdd.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.menuAdd.Image = IconLibrary.addIndicator;
            this.menuAdd.Name = "menuAdd";
            this.menuAdd.Size = new System.Drawing.Size(124, 22);
            this.menuAdd.Text = "添加";
            this.menuAdd.Click += new System.EventHandler(this.DoubleClickHandle);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(121, 6);
            // 
            // menuCopy
            // 
            this.menuCopy.Name = "menuCopy";
            this.menuCopy.Size = new System.Drawing.Size(124, 22);
            this.menuCopy.Text = "全部复制";
            this.menuCopy.Click += new System.EventHandler(this.CopyHandle);
            // 
            // menuCut
            // 
            this.menuCut.Name = "menuCut";
            this.menuCut.Size = new System.Drawing.Size(124, 22);
            this.menuCut.Text = "全部剪切";
            this.menuCut.Click += new System.EventHandler(this.CutHandle);
            // 
            // menuDelete
            // 
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Size = new System.Drawing.Size(124, 22);
            this.menuDelete.Text = "全部删除";
            this.menuDelete.Click += new System.EventHandler(this.ClearHandle);
            // 
            // menuPaste
            // 
            this.menuPaste.Name = "menuPaste";
            this.menuPaste.Size = new System.Drawing.Size(124, 22);
            this.menuPaste.Text = "粘贴";
            this.menuPaste.Click += new System.EventHandler(this.PasteHandle);
            // 
            // lblStartTip
            // 
            this.lblStartTip.ContextMenuStrip = this.contextMenuStrip1;
            this.lblStartTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStartTip.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblStartTip.Location = new System.Drawing.Point(0, 0);
            this.lblStartTip.Name = "lblStartTip";
            this.lblStartTip.Size = new System.Drawing.Size(425, 56);
            this.lblStartTip.TabIndex = 0;
            this.lblStartTip.Text = "双击右键添加历史指标";
            this.lblStartTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStartTip.DoubleClick += new System.EventHandler(this.DoubleClickHandle);
            // 
            // IndicatorListPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblStartTip);
            this.Controls.Add(this.pnlTab);
            this.MaximumSize = new System.Drawing.Size(1000, 200);
            this.MinimumSize = new System.Drawing.Size(200, 58);
            this.Name = "IndicatorContainer";
            this.Size = new System.Drawing.Size(425, 56);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public void AddListChanged(EventHandler value)
        {
            ListChangedEvent += value;
        }

        public void RemoveListChanged(EventHandler value)
        {
            ListChangedEvent -= value;
        }

        public IndicatorListPanel()
        {
            InitializeComponent();
            // Replaces the designer-set texts with localized ones, except at design time.
            RefreshLanguage();
        }

        private void RefreshLanguage()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            this.menuAdd.Text = LangManager.Current.General_Add;
            this.menuCopy.Text = LangManager.Current.General_CopyAll;
            this.menuCut.Text = LangManager.Current.General_CutAll;
            this.menuDelete.Text = LangManager.Current.General_DeleteAll;
            this.menuPaste.Text = LangManager.Current.General_Paste;

            this.lblStartTip.Text = LangManager.Current.IndicatorContainer_lblStartTip;
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Paste is enabled only if the clipboard holds a usable list when the menu opens.
            menuPaste.Enabled = ClipboardHelper.CanPaste();
        }

        private void DoubleClickHandle(object sender, EventArgs e)
        {
            AddHistoryIndicator();
        }

        private void PasteHandle(object sender, EventArgs e)
        {
            // Checked again on click because the clipboard can change after the menu opened;
            // pasted indicators are appended to the existing ones.
            if (ClipboardHelper.CanPaste())
            {
                SetIndicators(ClipboardHelper.GetList());
            }
            else
            {
                MessageDialog.ShowInformation(LangManager.Current.IndicatorContainer_msgNoOnClipboard,
                    LangManager.Current.Term_Clipboard);
            }
        }

        internal void RemoveIndicator(QuickTradePanel aIndicator)
        {
            pnlTab.Controls.Remove(aIndicator);
            // The placeholder reappears only when the removal leaves no panels, for example after
            // removing the only one.
            lblStartTip.Visible = pnlTab.Controls.Count == 0;
            OnListChanged();
        }

        /// <summary>
        /// Removes every panel at once and raises the event once, even if the list was already
        /// empty.
        /// </summary>
        internal void ClearIndicators()
        {
            pnlTab.Controls.Clear();
            lblStartTip.Visible = true;
            OnListChanged();
        }

        internal void NotifyChanged()
        {
            OnListChanged();
        }

        public int GetIndicatorCount()
        {
            return pnlTab.Controls.Count;
        }

        public List<Indicator> GetIndicators()
        {
            var list = new List<Indicator>();
            // The foreach cast requires pnlTab to hold only QuickTradePanel controls; any Base
            // that is not an Indicator adds null.
            foreach (QuickTradePanel item in pnlTab.Controls)
            {
                list.Add(item.Base as Indicator);
            }
            return list;
        }

        /// <summary>
        /// Appends panels without clearing existing ones; an empty list changes nothing and raises
        /// no event.
        /// </summary>
        public void SetIndicators(List<Indicator> aList)
        {
            if (aList.Count > 0)
            {
                QuickTradePanel his;
                foreach (Indicator indicator in aList)
                {
                    his = new QuickTradePanel(this, indicator);
                    // Setting Parent adds the new panel to pnlTab.Controls, so it counts in
                    // GetIndicators and GetIndicatorCount.
                    his.Parent = pnlTab;
                }
                lblStartTip.Visible = false;
                OnListChanged();
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // The grey control background marks the disabled state; the white window background
            // returns when enabled.
            this.BackColor = Enabled ? SystemColors.Window : SystemColors.Control;
        }

        /// <summary>
        /// Raises the event with this panel as sender; nothing happens when no handler is
        /// registered.
        /// </summary>
        private void OnListChanged()
        {
            if (ListChangedEvent != null)
                ListChangedEvent(this, EventArgs.Empty);
        }
    }
}
