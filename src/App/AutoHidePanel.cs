namespace App
{
    using System;
    using System.Windows.Forms;

    public class AutoHidePanel : Panel
    {
        private Timer displayMessageTimer;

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
        /// Shows nothing itself; call Reveal first. Hides the panel after the given seconds,
        /// counted from the latest call, so a newer message gets its full time. An interval of 0
        /// or less makes Interval throw.
        /// </summary>
        public void RevealForSeconds(int second)
        {
            if (displayMessageTimer == null)
            {
                displayMessageTimer = new Timer();
                displayMessageTimer.Tick += new EventHandler(
                    delegate(object sender, EventArgs e)
                    {
                        this.Visible = false;
                        displayMessageTimer.Stop();
                    });
            }
            displayMessageTimer.Stop();
            displayMessageTimer.Interval = 1000 * second;
            displayMessageTimer.Start();
        }

        #endregion
    }
}
