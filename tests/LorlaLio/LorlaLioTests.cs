/*
 * Drives LorlaLio's controls as a user would: each is put on one shared form by Host, and input
 * such as clicks, double-clicks, key presses and painting is sent by calling the control's
 * protected On* handlers through reflection. Each test instance gets a fresh folder under the temp
 * path, and the constructor points XDG_DESKTOP_DIR and XDG_CONFIG_HOME into it, so the desktop
 * listing and the settings file read by Settings() live there. Dispose closes the form and deletes
 * the folder. Static state that outlives an instance, such as the organizer's folder list, is
 * cleaned up by the test that changes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.LorlaLio;
using ICSharpCode.SharpZipLib.Zip;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Tests.LorlaLio
{
    // LorlaLio's controls on forms under Xvfb; the user's folders (desktop, settings file) are
    // pointed at a folder of the test's own through the XDG variables Mono reads.
    public class LorlaLioTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each instance's folder apart. The desktop, the zip, the
        /// settings file and the mapped folders all go under it, so the recursive delete in Dispose
        /// removes them together.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "LorlaLioTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// One host form per instance. Its fixed 600x500 size gives a docked control a real area,
        /// so tree node bounds and the slider's track width used later are not zero.
        /// </summary>
        readonly Form m_form = new Form { StartPosition = FormStartPosition.Manual, Size = new Size(600, 500) };

        /// <summary>
        /// Environment variables are process-wide, so they must be set before any control reads the
        /// user's folders. Only the desktop folder is made here; the organizer test makes the
        /// config folder before writing its settings file.
        /// </summary>
        public LorlaLioTests()
        {
            Directory.CreateDirectory(Path.Combine(m_dir, "Desktop"));
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(m_dir, "Desktop"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(m_dir, "config"));
        }

        /// <summary>
        /// The form is disposed before the folder is deleted, so the controls on it are gone before
        /// their files are removed.
        /// </summary>
        public void Dispose()
        {
            m_form.Dispose();
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Shows the form and pumps messages so handles are created and layout is done before the
        /// caller reads bounds or text. Returning the same control allows var x = Host(new ...).
        /// Later controls added with Dock Top stack above the filled one.
        /// </summary>
        T Host<T>(T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            m_form.Controls.Add(control);
            m_form.Show();
            Application.DoEvents();
            return control;
        }

        /// <summary>
        /// Looks the handler up on Control by name but invokes it on the instance, so virtual
        /// dispatch reaches the control's own override. The method must take one
        /// EventArgs-compatible argument; a wrong name yields null and a NullReferenceException.
        /// </summary>
        static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// The node is scrolled into view and messages are pumped first so its Bounds are current.
        /// The double-click lands 2 pixels in from its left edge, at mid-height: bounds (20, 40,
        /// 100, 16) give the point (22, 48).
        /// </summary>
        static void DoubleClick(UltraTree tree, UltraTreeNode node)
        {
            node.BringIntoView();
            Application.DoEvents();
            Rectangle bounds = node.Bounds;
            Raise(tree, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, bounds.X + 2, bounds.Y + bounds.Height / 2, 0));
        }

        /// <summary>
        /// Each entry holds the ASCII text "content of " plus its own name, so whichever entry gets
        /// extracted can be recognised by reading the file. Disposing the ZipOutputStream finishes
        /// the archive and closes the file.
        /// </summary>
        static void WriteZip(string path, params string[] entries)
        {
            using (var zip = new ZipOutputStream(File.Create(path)))
            {
                foreach (string entry in entries)
                {
                    zip.PutNextEntry(new ZipEntry(entry));
                    byte[] data = System.Text.Encoding.ASCII.GetBytes("content of " + entry);
                    zip.Write(data, 0, data.Length);
                }
            }
        }

        /// <summary>
        /// Used to set a folder's mode to 0; the return value is not checked.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        static extern int chmod(string path, uint mode);

        /// <summary>
        /// Switches the effective user id between nobody (65534) and root (0) around the desktop
        /// listing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        static extern int seteuid(uint euid);

        [Fact]
        public void ExplorerBar_ListsTheDesktop_BrowsesInsideAZip_AndOpensItsEntries()
        {
            string desktop = Path.Combine(m_dir, "Desktop");
            File.WriteAllText(Path.Combine(desktop, "part.txt"), "x");
            Directory.CreateDirectory(Path.Combine(desktop, "folder"));
            // A folder its user may not open; root opens every folder, so the desktop is read as
            // the user nobody.
            Directory.CreateDirectory(Path.Combine(desktop, "locked"));
            // Mode 0 clears every permission bit, so a user other than root cannot list the
            // folder.
            chmod(Path.Combine(desktop, "locked"), 0);
            string zip = Path.Combine(desktop, "pack.zip");
            // No file may appear at this path after the zip is expanded; that is checked at the
            // line with File.Exists(escaped).
            string escaped = Path.Combine(Path.GetTempPath(), "escape_" + Guid.NewGuid().ToString("N") + ".txt");
            // An entry naming a path outside the archive's folder is not unpacked.
            WriteZip(zip, "inner/model.txt", "top.txt", "../" + Path.GetFileName(escaped));
            var bar = Host(new DRARINIXExplorerBar());
            var opened = new List<string>();
            string openedContent = null;
            // The content is read inside the handler because the extracted copy is deleted once
            // opening is done, as asserted later.
            bar.documentOpen += (files, quick) => { opened.AddRange(files); openedContent = File.ReadAllText(files[0]); };
            var selected = new List<string>();
            // Records each selection as "root key|node key".
            bar.fileSelected += (root, path, image) => selected.Add(root + "|" + path);
            UltraTree tree = bar.Controls.OfType<UltraTree>().Single();
            // The tree starts with exactly three root nodes, keyed and ordered as listed.
            Assert.Equal(new[] { "Desktop", "MyDocuments", "MyComputer" }, tree.Nodes.Select(n => n.Key));

            UltraTreeNode desktopNode = tree.Nodes["Desktop"];
            // Listing runs as nobody so that the locked folder really cannot be opened. The
            // finally restores root even if expansion throws; otherwise the rest of the test and
            // Dispose would run as nobody.
            seteuid(65534);
            try
            {
                desktopNode.Expanded = true;
            }
            finally
            {
                seteuid(0);
            }
            // The unreadable folder is still listed. Sorting makes the check independent of
            // listing order.
            Assert.Equal(new[] { "folder", "locked", "pack.zip", "part.txt" }, desktopNode.Nodes.Select(n => n.Text).OrderBy(t => t));

            // Desktop children are keyed by full path. Inside a zip, keys are the archive path
            // plus "/" and the entry path, with <IsZipFolder> or <IsZipFile> appended.
            UltraTreeNode zipNode = desktopNode.Nodes[zip];
            zipNode.Expanded = true;
            UltraTreeNode innerFolder = zipNode.Nodes[zip + "/inner<IsZipFolder>"];
            Assert.Equal(new[] { zip + "/inner/model.txt<IsZipFile>" }, innerFolder.Nodes.Select(n => n.Key));
            // Only inner and top.txt are listed, so the "../" entry gets no node.
            Assert.Equal(new[] { "inner", "top.txt" }, zipNode.Nodes.Select(n => n.Text));
            Assert.False(File.Exists(escaped));
            UltraTreeNode top = zipNode.Nodes[zip + "/top.txt<IsZipFile>"];

            // Selecting a zip entry raises fileSelected with the root key Desktop and the entry's
            // full key.
            top.Selected = true;
            Assert.Equal(new[] { "Desktop|" + zip + "/top.txt<IsZipFile>" }, selected);
            innerFolder.Expanded = true;
            // The inner folder has to be expanded so its child node exists and can be brought into
            // view.
            DoubleClick(tree, innerFolder.Nodes[0]);
            Assert.Equal("content of inner/model.txt", openedContent);
            Assert.False(File.Exists(opened[0]), "the extracted copy is removed after opening");

            // A plain desktop file opens under its own path, which is also its node key.
            UltraTreeNode part = desktopNode.Nodes[Path.Combine(desktop, "part.txt")];
            DoubleClick(tree, part);
            Assert.Equal(part.Key, opened.Last());
        }

        /// <summary>
        /// Reloads the file from disk on each call, so every assertion sees what was last written.
        /// </summary>
        static XmlDocument Settings()
        {
            var doc = new XmlDocument();
            doc.Load(DRARINIXSettings.GetUICFGpath());
            return doc;
        }

        [Fact]
        public void FileOrganizer_ShowsMyFoldersFromTheSettingsFile_AddsAndDeletesMappings()
        {
            string mapped = Path.Combine(m_dir, "Mapped");
            Directory.CreateDirectory(mapped);
            File.WriteAllText(Path.Combine(mapped, "a.txt"), "a");
            string added = Path.Combine(m_dir, "Added");
            Directory.CreateDirectory(added);
            // The settings file starts with one mapping, named Work, for the mapped folder; the
            // organizer reads it when created.
            Directory.CreateDirectory(Path.GetDirectoryName(DRARINIXSettings.GetUICFGpath()));
            File.WriteAllText(DRARINIXSettings.GetUICFGpath(), "<DRARINIX_Settings><Mapped_Folders_List><Folder><MappedName>Work</MappedName><Location>"
                + mapped + "</Location></Folder></Mapped_Folders_List></DRARINIX_Settings>");
            var organizer = new DRARINIXFileOrganizer();
            var opened = new List<string>();
            organizer.documentOpen += (files, quick) => opened.AddRange(files);
            Host(organizer);

            DRARINIXOrganizerControl work = organizer.Controls.OfType<DRARINIXOrganizerControl>().Single();
            // The mapping's name appears in a text box on one of the group's tool strips.
            Assert.Contains(Strips(work).SelectMany(s => s.Items.OfType<ToolStripTextBox>()), box => box.Text == "Work");
            UltraTree tree = work.Controls.Find("m_fileOrganizerTree", true).OfType<UltraTree>().Single();
            Assert.Equal("a.txt", tree.Nodes[0].Nodes.Single().Text);
            DoubleClick(tree, tree.Nodes[0].Nodes[0]);
            Assert.Equal(new[] { Path.Combine(mapped, "a.txt") }, opened);

            // A second mapping is appended after the first, and the settings file lists both
            // locations in that order.
            organizer.AddOrganizerControl(added, null);
            Assert.Equal(new[] { mapped, added }, Settings().SelectNodes("//Folder/Location").Cast<XmlNode>().Select(n => n.InnerText));

            // The delete item is found by its Name across every tool strip inside the group's
            // child controls.
            ToolStripItem delete = work.Controls.OfType<Control>().SelectMany(Strips).SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Name == "Delete The Group");
            delete.PerformClick();
            Assert.Equal(new[] { added }, Settings().SelectNodes("//Folder/Location").Cast<XmlNode>().Select(n => n.InnerText));
            // ArrFolderlist is static and outlives this instance, so the added folder is removed
            // from it to leave no mapping for other tests.
            Assert.DoesNotContain(mapped, DRARINIXFileOrganizer.ArrFolderlist.Cast<string>());
            DRARINIXFileOrganizer.ArrFolderlist.Remove(added);
        }

        /// <summary>
        /// Depth-first: the control itself if it is a ToolStrip, then the strips of each child in
        /// order.
        /// </summary>
        static IEnumerable<ToolStrip> Strips(Control control)
        {
            return (control is ToolStrip ? new[] { (ToolStrip)control } : Enumerable.Empty<ToolStrip>())
                .Concat(control.Controls.Cast<Control>().SelectMany(Strips));
        }
        /// <summary>
        /// Searches every descendant by Name; Single throws if no control of type T, or more than
        /// one, matches.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control
        {
            return root.Controls.Find(name, true).OfType<T>().Single();
        }

        /// <summary>
        /// Reaches the Settings class of the WKG_DBAccess assembly by reflection and overwrites the
        /// in-memory value of that one setting on Settings.Default; nothing is saved.
        /// </summary>
        static void PointClientAt(string url)
        {
            Type settings = typeof(DRARINIX.LorlaLio.WKG_DBAccess.WKG_DBAccess).Assembly.GetType("DRARINIX.LorlaLio.Properties.Settings");
            ((System.Configuration.ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null))["LorlaLio_WKG_DBAccess_WKG_DBAccess"] = url;
        }

        [Fact]
        public void CommonPreferences_SavesTheProxySettings_AndCheckConnectionReportsTheLicenceServer()
        {
            // Windows names the processor in this variable, which the connection log reads.
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "AMD64");
            // Nothing listens on the free port yet, so the first check cannot connect.
            int port = Tests.AlriVex.LicenseEntryTests.FreePort();
            PointClientAt(Tests.AlriVex.LicenseEntryTests.ServiceUrl(port));
            using (var prefs = new CommonPreferences("Express3D"))
            {
                prefs.Show();
                // Switching to the Internet tab and pumping messages creates the tab's controls
                // before they are looked up.
                Find<DRARINIXTabControl>(prefs, "drarinixTabControl2").SelectedTab = Find<DRARINIXTabControl>(prefs, "drarinixTabControl2").Tabs["Internet"];
                Application.DoEvents();
                // Index 1 turns the proxy on, which is saved as IsProxyServer "Yes".
                Find<DRARINIXRadioButton>(prefs, "drarinixProxySettingRadioButton").CheckedIndex = 1;
                Find<DRARINIXEditBox>(prefs, "drarinixProxyAddressEditBox").Text = "proxy.example";
                Find<DRARINIXEditBox>(prefs, "drarinixProxyPortEditBox").Text = "3128";
                Assert.True(prefs.SaveValues());
                XmlNode saved = Settings().SelectSingleNode("//Proxy_Settings");
                // Each named child of Proxy_Settings holds one value, compared in the order
                // listed.
                Assert.Equal(new[] { "Yes", "proxy.example", "3128", "No" },
                    new[] { "IsProxyServer", "ProxyAddress", "ProxyPort", "UseWindowsAuthentication" }.Select(n => saved[n].InnerText));

                // The proxy is turned off again so the check goes straight to the port.
                Find<DRARINIXRadioButton>(prefs, "drarinixProxySettingRadioButton").CheckedIndex = 0;
                DRARINIXButton check = Find<DRARINIXButton>(prefs, "btnCheckConnection1");
                DRARINIXLabel status = Find<DRARINIXLabel>(prefs, "lblNetworkStatusMsg");
                check.PerformClick();
                Assert.Equal("Failed to connect to the server.", status.Text);
                // After a failed check the same button offers the log instead.
                Assert.Equal("View Log File", check.Text);

                // With the proxy address empty, the server is up only while the second click runs;
                // disposing it stops it.
                Find<DRARINIXEditBox>(prefs, "drarinixProxyAddressEditBox").Text = "";
                using (new LicenceServer.LicenceServer("http://localhost:" + port + "/"))
                    check.PerformClick();
                Assert.Equal("Successfully connected to the server.", status.Text);
            }
        }

        // The program's folder takes no log (a folder stands at its name): Check Connection
        // still reports that it could not connect.
        [Fact]
        public void CommonPreferences_CheckConnectionWithoutItsLog_ReportsTheFailure()
        {
            // A directory is put where the log file would go, so the log cannot be written there.
            // The finally removes it; the non-recursive delete needs it to still be empty.
            string log = Path.Combine(Application.StartupPath, "Diagnostics.log");
            if (File.Exists(log))
                File.Delete(log);
            Directory.CreateDirectory(log);
            try
            {
                using (var prefs = new CommonPreferences("Express3D"))
                {
                    prefs.Show();
                    Find<DRARINIXTabControl>(prefs, "drarinixTabControl2").SelectedTab = Find<DRARINIXTabControl>(prefs, "drarinixTabControl2").Tabs["Internet"];
                    Find<DRARINIXButton>(prefs, "btnCheckConnection1").PerformClick();
                    Assert.Equal("Failed to connect to the server.", Find<DRARINIXLabel>(prefs, "lblNetworkStatusMsg").Text);
                }
            }
            finally
            {
                Directory.Delete(log);
            }
        }

        [Fact]
        public void ProgressDialog_MovesTheBarOnlyWhenTheWholePercentageChanges_AndClosesWhenDone()
        {
            var dialog = new DRARINIXProgressDialog();
            dialog.Show();
            DRARINIXProgressBar bar = Find<DRARINIXProgressBar>(dialog, "ultraProgressBar1");
            DRARINIXLabel status = Find<DRARINIXLabel>(dialog, "statusLabel");
            var values = new List<int>();
            // With a total of 1000, 12 is 1%, 15 is still 1%, 20 is 2% and 2000 is past the end.
            // The expected bar values show it moving only on a new whole percentage, and staying
            // at 20 for the out-of-range value.
            foreach (int current in new[] { 12, 15, 20, 2000 })
            {
                dialog.CustomizeStatusMessage("Reading", current, 1000);
                values.Add(bar.Value);
            }
            Assert.Equal(new[] { 12, 12, 20, 20 }, values);
            Assert.Equal(1000, bar.Maximum);
            // A zero total is expected to leave both the label and the bar unchanged.
            dialog.CustomizeStatusMessage("", 5, 0);
            Assert.Equal("Reading", status.Text);
            Assert.Equal(20, bar.Value);
            // Finishing disposes the dialog.
            dialog.ProcessCompleted();
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void NumericSpin_ConvertsItsLimitsAndValueWithTheUnit_AndStepsWithinThem()
        {
            var spin = Host(new DRARINIXNumericSpinControl { Dock = DockStyle.Top });
            // Values set before LinearUnits is set are read as inches: 2 inches become 2 × 2.54 =
            // 5.08 cm and the maximum of 10 becomes 25.4 cm, with a step of 0.1 cm.
            spin.MinValue = 0.0;
            spin.MaxValue = 10.0;
            spin.Value = 2.0;
            spin.LinearUnits = LinearUnits.cm;
            Assert.Equal(5.08, (double)spin.Value, 6);
            Assert.Equal(25.4, (double)spin.MaxValue, 6);
            Assert.Equal(0.1, spin.Increment);
            Button[] buttons = spin.ultraNumericEditor1.Controls.OfType<Button>().ToArray();
            buttons.Single(b => b.Text == "+").PerformClick();
            Assert.Equal(5.18, (double)spin.Value, 6);
            // 25.35 + 0.1 = 25.45 is past the maximum, so the step is clamped to 25.4.
            spin.Value = 25.35;
            buttons.Single(b => b.Text == "+").PerformClick();
            Assert.Equal(25.4, (double)spin.Value, 6);
            // 25.4 cm is 0.254 m, and the step becomes 0.001; the spelled-out meter unit is
            // expected to give the same.
            spin.LinearUnits = LinearUnits.m;
            Assert.Equal(0.254, (double)spin.Value, 6);
            Assert.Equal(0.001, spin.Increment);
            spin.LinearUnits = LinearUnits.meter;
            Assert.Equal(0.254, (double)spin.Value, 6);
            Assert.Equal(0.001, spin.Increment);

            // The maximum of 360 and the value of 180 are in degrees; switching to radians gives
            // π, with a step of 0.02.
            spin.UnitType = UnitType.AngularUnits;
            spin.MaxValue = 360.0;
            spin.Value = 180.0;
            spin.AngularUnits = AngularUnits.rad;
            Assert.Equal(Math.PI, (double)spin.Value, 6);
            Assert.Equal(0.02, spin.Increment);
            // The precision sets how many n's follow the point in the input mask; 0 leaves the
            // point with none after it.
            spin.SetDecimalPrecession(3);
            Assert.Equal("nnnn.nnn", spin.ultraNumericEditor1.MaskInput);
            spin.SetDecimalPrecession(0);
            Assert.Equal("nnnn.", spin.ultraNumericEditor1.MaskInput);
        }

        // Paints the control as its window's paint message does.
        static void Paint(Control control)
        {
            // Graphics is disposed after the paint call; the whole client area is passed as the
            // clip rectangle.
            using (Graphics graphics = control.CreateGraphics())
                Raise(control, "OnPaint", new PaintEventArgs(graphics, control.ClientRectangle));
        }

        [Fact]
        public void UnitLabel_ShowsTheSharedUnitOfItsType()
        {
            var first = Host(new DRARINIXUnitLabel { UnitType = UnitType.LinearUnits, Dock = DockStyle.Top });
            var second = new DRARINIXUnitLabel { UnitType = UnitType.AngularUnits, Dock = DockStyle.Top };
            m_form.Controls.Add(second);
            // Each check paints first, since the label's text is checked after OnPaint.
            first.LinearUnits = LinearUnits.mm;
            Paint(first);
            Assert.Equal("[mm]", first.Text);
            // SetUnit is static and shared by every label of its unit type. After it, the
            // instance's own unit (centimeter, below) is expected not to change what the label
            // shows.
            DRARINIXUnitLabel.SetUnit(LinearUnits.inch);
            DRARINIXUnitLabel.SetUnit(AngularUnits.rad);
            Paint(first);
            Paint(second);
            Assert.Equal(new[] { "[inch]", "[rad]" }, new[] { first.Text, second.Text });
            first.LinearUnits = LinearUnits.centimeter;
            Paint(first);
            Assert.Equal("[inch]", first.Text);
            first.UnitType = UnitType.None;
            Paint(first);
            // A label with no unit type shows a single space.
            Assert.Equal(" ", first.Text);
        }

        [Fact]
        public void SliderWithEdit_FollowsTheBox_AndShowsTheSliderRoundedUp()
        {
            var slider = Host(new DRARINIXSliderWithEdit { Dock = DockStyle.None });
            int scrolls = 0;
            slider.SliderScroll += (s, e) => scrolls++;
            // Typing in the edit box moves the slider to the same value.
            slider.rotateEditBox.Value = 45.0;
            Assert.Equal(45.0, slider.Value);
            DRARINIXSliderControl track = slider.Controls.Find("rotateSliderCtrl", true).OfType<DRARINIXSliderControl>().Single();
            // The cursor is placed on the same spot as the mouse-down, one third along the track,
            // before the press is raised.
            Cursor.Position = track.PointToScreen(new Point(track.Width / 3, track.Height / 2));
            Raise(track, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, track.Width / 3, track.Height / 2, 0));
            Assert.NotEqual(45.0, slider.Value);
            double shown = Convert.ToDouble(slider.rotateEditBox.Value);
            // The box is expected to show a whole number equal to the slider's new value, with
            // more than one SliderScroll raised during the press.
            Assert.Equal(Math.Ceiling(shown), shown);
            Assert.Equal(shown, slider.Value);
            Assert.True(scrolls > 1);
        }

        [Fact]
        public void NumericTextBox_TakesOnlyDigitsSeparatorSignAndBackspace()
        {
            var box = new DRARINIXTextBox { IsNumeric = true };
            // The separator comes from the current culture, so the same check holds whatever
            // culture runs it.
            string culture = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            var keys = new[] { '7', 'x', culture[0], '-', (char)8, ' ' };
            // Handled true means the key was rejected: letters and spaces are, while a digit, the
            // separator, a minus sign and backspace ((char)8) are not. The Select is lazy and runs
            // when Assert.Equal enumerates it.
            var handled = keys.Select(key =>
            {
                var e = new KeyPressEventArgs(key);
                typeof(DRARINIXTextBox).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { e });
                return e.Handled;
            });
            Assert.Equal(new[] { false, true, false, false, false, true }, handled);
        }
    }
}
