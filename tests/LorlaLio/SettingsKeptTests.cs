using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Express3D;
using DRARINIX.LorlaLio;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Tests.LorlaLio
{
    // What the user sets is kept in the settings file (UI.cfg) over a restart; the user's folders
    // are a fresh one of the test's own (XDG_CONFIG_HOME, which Mono reads), as on a first start.
    public class SettingsKeptTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "SettingsKeptTests_" + Guid.NewGuid().ToString("N"));

        public SettingsKeptTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(m_dir, "config"));
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        // Starts the main window, does the work once it is shown and closes it; the licence pages
        // are closed and the screens the window opens are handed to answer, as a user would answer them.
        static void RunProgram(Action<Express3DClass> work, Action<Form> answer)
        {
            var window = new Express3DClass(new string[0]);
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != window).ToList())
                {
                    if (form.GetType().DeclaringType == typeof(MessageBox))
                        form.Close();
                    else if (form.Owner == window)
                        answer(form);
                }
            };
            window.Shown += (s, e) =>
            {
                work(window);
                window.BeginInvoke(new MethodInvoker(window.Close));
            };
            timer.Start();
            Application.Run(window);
            timer.Dispose();
        }

        static void OpenSettings(Express3DClass window)
        {
            window.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == "&Settings...").PerformClick();
        }

        // Configure > Settings > Update: "Download updates automatically", OK; after a restart the
        // page shows that choice again.
        [Fact]
        public void TheUpdateChoiceIsShownAgainAfterARestart()
        {
            GeneralSettings.CommonSettingsData running = GeneralSettings.CommonSettings;
            try
            {
                RunProgram(OpenSettings, dialog =>
                {
                    var update = (UltraOptionSet)dialog.Controls.Find("drarinixUpdateRadioButton", true).Single();
                    update.CheckedIndex = 0;
                    Assert.Equal("Download updates automatically", update.Items[0].DisplayText);
                    Descendants(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });

                // A restart: the common settings are read anew.
                GeneralSettings.CommonSettings = new GeneralSettings.CommonSettingsData();
                int shown = -1;
                RunProgram(OpenSettings, dialog =>
                {
                    shown = ((UltraOptionSet)dialog.Controls.Find("drarinixUpdateRadioButton", true).Single()).CheckedIndex;
                    dialog.Close();
                });
                Assert.Equal(0, shown);
            }
            finally
            {
                GeneralSettings.CommonSettings = running;
            }
        }

        // The file organizer on a first start (no settings file yet): a folder mapped there is
        // in the organizer of the next start.
        [Fact]
        public void AFolderMappedOnAFirstStartIsMappedAfterARestart()
        {
            string folder = Directory.CreateDirectory(Path.Combine(m_dir, "Mapped")).FullName;
            Assert.False(File.Exists(DRARINIXSettings.GetUICFGpath()));
            RunProgram(window => Descendants(window).OfType<DRARINIXFileOrganizer>().Single().AddOrganizerControl(folder, null), form => { });

            // A restart: the program's list of mapped folders starts empty; the organizer's tab is opened.
            DRARINIXFileOrganizer.ArrFolderlist.Remove(folder);
            string[] mapped = null;
            RunProgram(window =>
            {
                TabControl panes = Descendants(window).OfType<TabControl>().Single(t => t.TabPages.Cast<TabPage>().Any(p => p.Text == "File Organizer"));
                panes.SelectedTab = panes.TabPages.Cast<TabPage>().Single(p => p.Text == "File Organizer");
                Application.DoEvents();
                mapped = Descendants(window).OfType<DRARINIXOrganizerControl>().SelectMany(Descendants).OfType<ToolStrip>()
                    .SelectMany(strip => strip.Items.OfType<ToolStripTextBox>()).Select(box => box.Text).ToArray();
            }, form => { });
            Assert.Equal(new[] { "Mapped" }, mapped);
            Assert.Contains(folder, DRARINIXFileOrganizer.ArrFolderlist.Cast<string>());
            DRARINIXFileOrganizer.ArrFolderlist.Remove(folder);
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Descendants));
        }
    }
}
