/*
 * Stands in for the application shell as a transparent proxy over IAppInterface: every call made
 * through the interface arrives in Invoke, which records the method name and its arguments and
 * answers a few calls. Tests create it with the tool keys the documents will use and open
 * documents through Open, so that the proxy becomes each document's MainApplication. They then
 * drive the ribbon with Click and answer message boxes with Answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using Infragistics.Win.UltraWinToolbars;

namespace Tests.Documents
{
    // The application shell as the documents see it (IAppInterface): its ribbon holds the tools
    // the documents switch, and the calls the documents make are recorded.
    class FakeShell : RealProxy
    {
        public readonly UltraToolbarsManager Menu = new UltraToolbarsManager();
        public readonly List<string> Calls = new List<string>();
        public readonly List<object[]> Arguments = new List<object[]>();

        /// <summary>
        /// Each key becomes a button tool on the ribbon, so documents that look up tools by key
        /// find them.
        /// </summary>
        public FakeShell(params string[] toolKeys) : base(typeof(IAppInterface))
        {
            foreach (string key in toolKeys)
                Menu.Tools.Add(new ButtonTool(key));
        }

        public IAppInterface App
        {
            // Each read returns the proxy object, which routes every interface call into Invoke.
            get { return (IAppInterface)GetTransparentProxy(); }
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            Calls.Add(call.MethodName);
            Arguments.Add(call.Args);
            // Unmatched calls answer null; reading ApplicationMenu gives the ribbon built in the
            // constructor, and FilterSearchFileList hands its first argument straight back.
            object result = null;
            switch (call.MethodName)
            {
                case "get_ApplicationMenu": result = Menu; break;
                case "GetApplicationName": result = "Express3D"; break;
                case "FilterSearchFileList": result = call.Args[0]; break;
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        // Shows the document as the shell does, with this shell as its MainApplication.
        public T Open<T>(T document) where T : DocumentBase
        {
            document.MainApplication = App;
            document.StartPosition = FormStartPosition.Manual;
            // The document is shown and messages are pumped so it finishes opening before the test
            // touches it.
            document.Show();
            Application.DoEvents();
            return document;
        }

        public void Click(string key)
        {
            // Raises the ribbon's non-public tool-click for the keyed tool, which is the path a
            // user's click takes into the documents' handlers.
            typeof(UltraToolbarsManager).GetMethod("OnToolClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Menu, new object[] { Menu.Tools[key] });
        }

        // Answers the message boxes that come up while action runs by clicking their button.
        public static void Answer(string button, Action action)
        {
            // A UI timer ticks every 100 ms while action waits in a modal message box, whose own
            // message loop still dispatches the ticks; each tick clicks every button in any open
            // form whose text matches once & mnemonics are removed.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    foreach (Button b in Descendants(form).OfType<Button>().Where(b => b.Text.Replace("&", "") == button))
                        b.PerformClick();
            };
            timer.Start();
            // The timer is disposed even when the action throws, so it stops clicking once Answer
            // returns.
            try { action(); } finally { timer.Dispose(); }
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each parent before its children.
        /// </summary>
        static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }
    }
}
