/*
 * Tab page that always reports white as its back color and gives subclasses two hooks:
 * OnInitialized after control creation and OnDataUpdated whenever RequestUpdate is called.
 */
using System;
using System.Drawing;
using NeoTabControlLibrary;

namespace Charting
{
    public class ChartTabPage : NeoTabPage
    {
        public ChartTabPage()
            : base()
        {
        }

        /// <summary>
        /// The setter still stores the value in the base, but the getter ignores it.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return Color.White;
            }
            set
            {
                base.BackColor = value;
            }
        }

        public void RequestUpdate()
        {
            OnDataUpdated(EventArgs.Empty);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            OnInitialized(EventArgs.Empty);
        }

        protected virtual void OnInitialized(EventArgs e)
        {
        }

        protected virtual void OnDataUpdated(EventArgs e)
        {
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
        }
    }
}
