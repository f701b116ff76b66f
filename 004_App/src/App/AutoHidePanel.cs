namespace App
{
    using System;
    using System.Windows.Forms;

    public class AutoHidePanel : Panel
    {
        #region سازنده

        public AutoHidePanel()
        {
        }

        #endregion

        #region روش‌های کنترل رابط کاربر

        public void Reveal()
        {
            this.Visible = true;
        }

        /// <summary>
        /// Shows nothing itself; call Reveal first. Each call creates a new timer that hides the
        /// panel after the given seconds and stops once. An interval of 0 or less makes Interval
        /// throw.
        /// </summary>
        public void RevealForSeconds(int second)
        {
            Timer displayMessageTimer = new Timer();
            displayMessageTimer.Interval = 1000 * second;
            displayMessageTimer.Tick += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    this.Visible = false;
                    displayMessageTimer.Stop();
                });
            displayMessageTimer.Start();
        }

        #endregion
    }
}
