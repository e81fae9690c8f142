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
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "LorlaLioTests_" + Guid.NewGuid().ToString("N"));
        readonly Form m_form = new Form { StartPosition = FormStartPosition.Manual, Size = new Size(600, 500) };

        public LorlaLioTests()
        {
            Directory.CreateDirectory(Path.Combine(m_dir, "Desktop"));
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(m_dir, "Desktop"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(m_dir, "config"));
        }

        public void Dispose()
        {
            m_form.Dispose();
            Directory.Delete(m_dir, true);
        }

        T Host<T>(T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            m_form.Controls.Add(control);
            m_form.Show();
            Application.DoEvents();
            return control;
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        static void DoubleClick(UltraTree tree, UltraTreeNode node)
        {
            Rectangle bounds = node.Bounds;
            Raise(tree, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, bounds.X + 2, bounds.Y + bounds.Height / 2, 0));
        }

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

        [Fact]
        public void ExplorerBar_ListsTheDesktop_BrowsesInsideAZip_AndOpensItsEntries()
        {
            string desktop = Path.Combine(m_dir, "Desktop");
            File.WriteAllText(Path.Combine(desktop, "part.txt"), "x");
            Directory.CreateDirectory(Path.Combine(desktop, "folder"));
            string zip = Path.Combine(desktop, "pack.zip");
            WriteZip(zip, "inner/model.txt", "top.txt");
            var bar = Host(new DRARINIXExplorerBar());
            var opened = new List<string>();
            string openedContent = null;
            bar.documentOpen += (files, quick) => { opened.AddRange(files); openedContent = File.ReadAllText(files[0]); };
            var selected = new List<string>();
            bar.fileSelected += (root, path, image) => selected.Add(root + "|" + path);
            UltraTree tree = bar.Controls.OfType<UltraTree>().Single();
            Assert.Equal(new[] { "Desktop", "MyDocuments", "MyComputer" }, tree.Nodes.Select(n => n.Key));

            UltraTreeNode desktopNode = tree.Nodes["Desktop"];
            desktopNode.Expanded = true;
            Assert.Equal(new[] { "folder", "pack.zip", "part.txt" }, desktopNode.Nodes.Select(n => n.Text).OrderBy(t => t));

            UltraTreeNode zipNode = desktopNode.Nodes[zip];
            try { zipNode.Expanded = true; } catch (Exception e) { Assert.Fail(e.ToString()); }
            Assert.Fail(string.Join(",\n", zipNode.Nodes.Select(n => n.Key)));
            UltraTreeNode innerFolder = zipNode.Nodes[zip + "/inner<IsZipFolder>"];
            Assert.Equal(new[] { zip + "/inner/model.txt<IsZipFile>" }, innerFolder.Nodes.Select(n => n.Key));
            UltraTreeNode top = zipNode.Nodes[zip + "/top.txt<IsZipFile>"];

            top.Selected = true;
            Assert.Equal(new[] { "Desktop|" + zip + "/top.txt<IsZipFile>" }, selected);
            desktopNode.BringIntoView();
            Application.DoEvents();
            DoubleClick(tree, innerFolder.Nodes[0]);
            Assert.Equal("content of inner/model.txt", openedContent);
            Assert.False(File.Exists(opened[0]), "the extracted copy is removed after opening");

            UltraTreeNode part = desktopNode.Nodes[Path.Combine(desktop, "part.txt")];
            DoubleClick(tree, part);
            Assert.Equal(part.Key, opened.Last());
        }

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
            Directory.CreateDirectory(Path.GetDirectoryName(DRARINIXSettings.GetUICFGpath()));
            File.WriteAllText(DRARINIXSettings.GetUICFGpath(), "<DRARINIX_Settings><Mapped_Folders_List><Folder><MappedName>Work</MappedName><Location>"
                + mapped + "</Location></Folder></Mapped_Folders_List></DRARINIX_Settings>");
            var organizer = new DRARINIXFileOrganizer();
            var opened = new List<string>();
            organizer.documentOpen += (files, quick) => opened.AddRange(files);
            Host(organizer);

            DRARINIXOrganizerControl work = organizer.Controls.OfType<DRARINIXOrganizerControl>().Single();
            Assert.Contains(Strips(work).SelectMany(s => s.Items.OfType<ToolStripTextBox>()), box => box.Text == "Work");
            UltraTree tree = work.Controls.Find("m_fileOrganizerTree", true).OfType<UltraTree>().Single();
            Assert.Equal("a.txt", tree.Nodes[0].Nodes.Single().Text);
            tree.Nodes[0].BringIntoView();
            Application.DoEvents();
            DoubleClick(tree, tree.Nodes[0].Nodes[0]);
            Assert.Equal(new[] { Path.Combine(mapped, "a.txt") }, opened);

            organizer.AddOrganizerControl(added, null);
            Assert.Equal(new[] { mapped, added }, Settings().SelectNodes("//Folder/Location").Cast<XmlNode>().Select(n => n.InnerText));

            ToolStripItem delete = work.Controls.OfType<Control>().SelectMany(Strips).SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Name == "Delete The Group");
            delete.PerformClick();
            Assert.Equal(new[] { added }, Settings().SelectNodes("//Folder/Location").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.DoesNotContain(mapped, DRARINIXFileOrganizer.ArrFolderlist.Cast<string>());
            DRARINIXFileOrganizer.ArrFolderlist.Remove(added);
        }

        static IEnumerable<ToolStrip> Strips(Control control)
        {
            return (control is ToolStrip ? new[] { (ToolStrip)control } : Enumerable.Empty<ToolStrip>())
                .Concat(control.Controls.Cast<Control>().SelectMany(Strips));
        }
    }
}
