using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App;
using DrasaVo.Core.Account;
using DrasaVo.Core.DbObjects;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace DrasaVo.Tests
{
    /// <summary>
    /// What the tests of the program's windows share: the gate's session, a UI thread, a modal
    /// dialog driven while it shows, and a form's controls and fields.
    /// </summary>
    static class TestUi
    {
        /// <summary>
        /// The services' address: a closed port on this machine.
        /// </summary>
        public const string ClosedPort = "http://127.0.0.1:1/";

        /// <summary>
        /// Opens a session as after the login and a valid licence, with the user's files given.
        /// </summary>
        public static void OpenSession(params UserPriceDataFile[] files)
        {
            typeof(AppSession).GetMethod("Open", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new FTAccount { UserID = Guid.NewGuid(), FullName = "Ada Lovelace", UserPriceDataFiles = files.ToList() } });
        }

        /// <summary>
        /// Ends the session, so that the other tests find none open.
        /// </summary>
        public static void EndSession()
        {
            typeof(AppSession).GetField("current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// Runs the form work on a thread of its own, as the program's UI thread, for at most the
        /// minutes given.
        /// </summary>
        public static void OnUiThread(Action work, int minutes = 2)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { work(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(minutes)), "the UI thread did not end");
            if (failure != null)
                throw new Exception("on the UI thread", failure);
        }

        /// <summary>
        /// Runs the command; the modal dialog of type T it opens is handed to the test's work once
        /// it shows, and the work closes it. A failure in the work closes the dialog and comes back
        /// from here.
        /// </summary>
        public static void WithDialog<T>(Action command, Action<T> work) where T : Form
        {
            bool seen = false;
            Exception failure = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dialog == null)
                        return;
                    timer.Stop();
                    seen = true;
                    try { work(dialog); }
                    catch (Exception ex)
                    {
                        failure = ex;
                        if (!dialog.IsDisposed && dialog.Visible)
                            dialog.Close();
                    }
                };
                timer.Start();
                command();
            }
            if (failure != null)
                throw new Exception("in the dialog", failure);
            Assert.True(seen);
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in AllControls(child))
                    yield return inner;
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
