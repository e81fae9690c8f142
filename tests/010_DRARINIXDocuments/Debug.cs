using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.Documents;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Documents
{
    public class DebugTests
    {
        readonly ITestOutputHelper o;
        public DebugTests(ITestOutputHelper o) { this.o = o; }
        class S : SearchFiles { public S() : base("S") {} public void Run(string d){ m_comDrives.SelectedIndex=-1; m_comDrives.Text=d; m_btnSearch_Click(this, EventArgs.Empty);} public string X { get { return string.Join(",", m_lstExtension.Items.Select(i => i.Text)) + " | sel " + m_lstExtension.SelectedItems.Count + " | " + m_chkOtherFiles.Checked+m_chkPictures.Checked+m_chkAssemPartFile.Checked+m_chkDrawingFiles.Checked + " | items " + string.Join(",", m_lstView.Items.Select(i=>i.Text)); } } }
        [Fact]
        public void Dbg2()
        {
            var shell = new FakeShell();
            var s = shell.Open(new S());
            string d = Path.Combine(Path.GetTempPath(), "dbgs"); Directory.CreateDirectory(d); File.WriteAllText(Path.Combine(d, "a.txt"), "x"); File.WriteAllText(Path.Combine(d, "b.bmp"), "x"); File.WriteAllText(Path.Combine(d, "c.stp"), "x");
            s.Run(d);
            o.WriteLine(s.X);
            var f = typeof(SearchFiles).GetField("selectedExtList", BindingFlags.Instance|BindingFlags.NonPublic);
            o.WriteLine(string.Join(",", ((ArrayList)f.GetValue(s)).Cast<object>()));
            o.WriteLine(string.Join(",", shell.Calls));
        }
        [Fact]
        public void Dbg()
        {
            string f = Path.GetTempFileName() + ".bmp";
            using (var bmp = new Bitmap(400, 300)) bmp.Save(f);
            var shell = new FakeShell("Line", "Select");
            var doc = shell.Open(new ImageDocument(f, DRARINIX.EnSuiteUIUtility.DOCUMENTSTATE.NEW));
            var c = doc.ImageControl;
            Action<string, int, int, MouseButtons> m = (w, x, y, b) => typeof(Control).GetMethod("OnMouse" + w, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c.m_PictureBox, new object[] { new MouseEventArgs(b, 1, x, y, 0) });
            shell.Click("Line");
            m("Down", 20, 20, MouseButtons.Left); m("Move", 70, 20, MouseButtons.Left); m("Move", 120, 20, MouseButtons.Left); m("Up", 120, 20, MouseButtons.Left);
            Application.DoEvents();
            var l = c.IMarkUpList[0];
            o.WriteLine("count {0} path {1} box {2} app {3} start {4} end {5}", c.IMarkUpList.Count, l.GraphicsPath == null ? "null" : l.GraphicsPath.PointCount.ToString(), c.m_PictureBox.Bounds, c.ApparentImageSize, l.StartPoint, l.EndPoint);
            if (l.GraphicsPath != null) o.WriteLine("vis {0} {1}", l.GraphicsPath.IsOutlineVisible(new Point(70, 20), new Pen(Color.Red, 2)), string.Join(";", l.GraphicsPath.PathPoints.Select(p => p.ToString())));
            doc.Close();
        }
    }
}
