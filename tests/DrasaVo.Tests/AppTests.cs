using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AccountServices;
using App;
using Dialogs;
using Dortavik.Library.WinUI;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using NeoTabControlLibrary;
using Xunit;
using static DrasaVo.Tests.TestUi;

namespace DrasaVo.Tests
{
    /// <summary>
    /// The program's start, login, main window and settings. The services' address is a
    /// closed port on this machine; the data folders are TestRoot's.
    /// </summary>
    [Collection("DataRoot")]
    public class AppTests
    {
        readonly string Root = TestRoot.Dir;

        static T WaitFor<T>(Func<T> find) where T : class
        {
            for (int i = 0; i < 600; i++)
            {
                T found = find();
                if (found != null)
                    return found;
                Thread.Sleep(100);
            }
            throw new TimeoutException();
        }

        /// <summary>
        /// In a fresh application domain, so that the start's stores leave this one's alone: the
        /// start shows the login dialog, a login there ends in the program's connection message,
        /// and cancelling it ends the start without a session.
        /// </summary>
        [Fact]
        public void Start_ReachesTheLoginWhoseAttemptEndsInTheProgramsMessage()
        {
            SettingsStore.SetServerAddress(ClosedPort);
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Root, "start")).FullName;
            AppDomain domain = AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(RunStart);
                Assert.Equal(new object[] { true, false }, (object[])domain.GetData("result"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.CurrentDirectory = previous;
            }
        }

        static void RunStart()
        {
            var main = new Thread(() => Program.Main());
            main.SetApartmentState(ApartmentState.STA);
            main.Start();

            LoginDialog login = WaitFor(() => Application.OpenForms.OfType<LoginDialog>().FirstOrDefault(f => f.Visible));
            login.Invoke((MethodInvoker)delegate
            {
                HintTextBox[] boxes = AllControls(login).OfType<HintTextBox>().ToArray();
                boxes[0].Text = "user@example.org";
                boxes[1].Text = "secret";
                login.AcceptButton.PerformClick();
            });
            string message = LangManager.Current.Error_WebConnection;
            WaitFor(() => (Label)login.Invoke((Func<Label>)(() => AllControls(login).OfType<Label>().FirstOrDefault(l => l.Visible && l.Text == message))));
            login.Invoke((MethodInvoker)delegate { login.CancelButton.PerformClick(); });

            AppDomain.CurrentDomain.SetData("result", new object[] { main.Join(TimeSpan.FromMinutes(1)), AppSession.IsReady() });
        }

        /// <summary>
        /// Behind the gate (a session open, as after login and a valid licence): the main window
        /// opens with its menus and the two permanent tabs, its View menu lists the tabs and
        /// selects them, Close All keeps the permanent ones, a language item selects and keeps the
        /// language, and the window's size is kept for the next one.
        /// </summary>
        [Fact]
        public void MainForm_MenusSelectAndCloseTabsAndKeepLanguageAndSize()
        {
            LangManager.Initialize();
            ScriptRuleStore.ReloadRules();
            OpenSession();
            SettingsStore.SetCulture(null);

            OnUiThread(() =>
            {
                using (var form = new MainForm())
                {
                    form.Show();
                    Application.DoEvents();
                    MenuStrip menu = form.MainMenuStrip;
                    Language lang = LangManager.Current;
                    Assert.Equal(new[] { lang.FormMain_smiFile, lang.FormMain_smiView, lang.FormMain_smiSettings, lang.FormMain_smiImport, lang.FormMain_smiTools, lang.FormMain_smiAbout },
                        menu.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));
                    TabWindow tabs = form.Controls.OfType<TabWindow>().Single();
                    Assert.True(tabs.Visible);
                    Assert.Equal(2, tabs.TabPages.Count);

                    var view = (ToolStripMenuItem)menu.Items[1];
                    view.ShowDropDown();
                    Assert.Equal(2, view.DropDownItems.Count);
                    view.DropDownItems[1].PerformClick();
                    Assert.Equal(1, tabs.SelectedIndex);
                    view.HideDropDown();

                    form.OpenScriptRuleTab(new ScriptRule { Rank = 7 }, null);
                    Assert.Equal(2, tabs.SelectedIndex);
                    view.ShowDropDown();
                    Assert.Equal(new[] { tabs.TabPages[0].Text, tabs.TabPages[1].Text, "", "7", "", lang.General_CloseAll }, view.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                    view.DropDownItems[0].PerformClick();
                    Assert.Equal(0, tabs.SelectedIndex);
                    view.DropDownItems[3].PerformClick();
                    Assert.Equal(2, tabs.SelectedIndex);
                    view.DropDownItems[5].PerformClick();
                    view.HideDropDown();
                    Assert.Equal(2, tabs.TabPages.Count);
                    Assert.Equal(0, tabs.SelectedIndex);

                    var language = (ToolStripMenuItem)((ToolStripMenuItem)((ToolStripMenuItem)menu.Items[2]).DropDownItems[0]).DropDownItems[0];
                    Assert.Equal(lang.Language_DisplayName, language.Text);
                    language.Enabled = true;
                    language.PerformClick();
                    Assert.Equal(lang.Language_CodeName, SettingsStore.GetCulture());
                    Assert.True(language.Checked);
                    Assert.False(language.Enabled);

                    form.WindowState = FormWindowState.Normal;
                    form.Size = new System.Drawing.Size(820, 610);
                    form.Close();
                }
                Assert.Equal(new[] { 820, 610 }, new[] { SettingsStore.GetWindowWidth(), SettingsStore.GetWindowHeight() });

                using (var form = new MainForm())
                {
                    form.Show();
                    form.WindowState = FormWindowState.Normal;
                    Assert.Equal(new System.Drawing.Size(820, 610), form.Size);
                    form.Close();
                }
            });
        }

        /// <summary>
        /// Behind the gate, a background download that can't reach the price data service shows
        /// the program's connection message in the main window's banner.
        /// </summary>
        [Fact]
        public void MainForm_ShowsADownloadErrorInItsBanner()
        {
            LangManager.Initialize();
            ScriptRuleStore.ReloadRules();
            AppSession.ServerAddress = ClosedPort;
            AppSession.Initialize();
            OpenSession();

            OnUiThread(() =>
            {
                using (var form = new MainForm())
                {
                    form.Show();
                    DownloadManager.StartBackgroundThread();
                    string message = LangManager.Current.Error_WebConnection;
                    Label banner = null;
                    for (int i = 0; i < 300 && banner == null; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                        banner = AllControls(form).OfType<Label>().FirstOrDefault(l => l.Visible && l.Text == message);
                    }
                    Assert.NotNull(banner);
                    form.Close();
                }
            });
        }

        /// <summary>
        /// What is written stays in the settings file: a fresh application domain, as the next
        /// start, reads it back, the session id included.
        /// </summary>
        [Fact]
        public void SettingsStore_KeepsValuesAcrossAReload()
        {
            Guid session = Guid.NewGuid();
            SettingsStore.SetSessionId(session);
            SettingsStore.SetServerAddress(ClosedPort);
            SettingsStore.SetTimeout(25);
            SettingsStore.SetUseProxy(false);
            SettingsStore.SetFontName("Tahoma");

            AppDomain domain = AppDomain.CreateDomain("reload", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(ReadSettings);
                Assert.Equal(new object[] { session, ClosedPort, 25, false, "Tahoma" }, (object[])domain.GetData("settings"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }

            SettingsStore.SetSessionId(null);
            Assert.Null(SettingsStore.GetSessionId());
            Assert.Null(SettingsStore.GetChartTemplate());
        }

        static void ReadSettings()
        {
            AppDomain.CurrentDomain.SetData("settings", new object[] { SettingsStore.GetSessionId(), SettingsStore.GetServerAddress(), SettingsStore.GetTimeout(), SettingsStore.GetUseProxy(), SettingsStore.GetFontName() });
        }
    }
}
