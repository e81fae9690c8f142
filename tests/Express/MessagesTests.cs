using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRARINIX.Express3D;
using Xunit;
using static Tests.CADDocuments.DocumentJobsTests;

namespace Tests.Express3D
{
    /// <summary>What the main window tells a user about files it has no program or printer for.</summary>
    public class MessagesTests
    {
        /// <summary>Runs the main window (licence check first) and the job in it; the messages shown, as "caption: text", each answered with its button.</summary>
        static List<string> Messages(Action<Express3DClass> job)
        {
            var window = new Express3DClass(new string[0]);
            var messages = new List<string>();
            Exception failure = null;
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().DeclaringType == typeof(MessageBox)).ToList())
                {
                    messages.Add(box.Text + ": " + text.GetValue(box));
                    box.Close();
                }
            };
            window.Shown += (s, e) => window.BeginInvoke(new MethodInvoker(() =>
            {
                messages.Clear();
                try { job(window); }
                catch (Exception x) { failure = x; }
                window.Close();
            }));
            timer.Start();
            Application.Run(window);
            timer.Dispose();
            if (failure != null)
                throw new Exception(failure.Message, failure);
            return messages;
        }

        static string Folder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "messages" + Guid.NewGuid().ToString("N"))).FullName;
        }

        // File > Open of an office document or a PDF: no program is registered for it here, and
        // the document asks to install one; the program goes on with no document.
        [Theory]
        [InlineData("spec.docx", "File Open: Application Not Installed\n\nPlease install Microsoft Word version 2007 or later to view 'docx' files.")]
        [InlineData("manual.pdf", "File Open: Application not installed\n\nPlease install Acrobat to view 'pdf' files.")]
        public void OpeningADocumentWithNoProgram_AsksToInstallIt(string name, string message)
        {
            string file = Path.Combine(Folder(), name);
            File.WriteAllText(file, "content");
            int documents = -1;
            List<string> shown = Messages(window =>
            {
                window.ViewFile(new[] { file }, false, new System.Collections.ArrayList());
                Application.DoEvents();
                documents = window.GetDocumentsList().Count;
            });
            Assert.Equal(new[] { message }, shown);
            Assert.Equal(0, documents);
        }

        // File > Print... with no printer installed: the print dialog's OK says so, and the
        // document stays open.
        [Fact]
        public void PrintingWithNoPrinter_SaysSo()
        {
            int documents = -1;
            List<string> shown = Messages(window =>
            {
                window.CreateAssembly(Path.Combine(Folder(), "frame.ES3D"));
                Answer("Print", dialog => ((Button)dialog.AcceptButton).PerformClick());
                window.MainMenuStrip.Items.Cast<ToolStripMenuItem>().First().DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "&Print...").PerformClick();
                documents = window.GetDocumentsList().Count;
            });
            Assert.Equal(new[] { "Print: Print Error\n\nNo printers are installed." }, shown);
            Assert.Equal(1, documents);
        }
    }
}
