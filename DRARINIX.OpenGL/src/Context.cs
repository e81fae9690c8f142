using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace DRARINIX.OpenGL
{
    /// <summary>
    /// An OpenGL rendering context on a WinForms control, made with OpenTK. Under Mono's X11
    /// WinForms the control's X window is wrapped with the display, screen and root window Mono
    /// keeps in XplatUIX11; elsewhere the control's window handle is used. Contexts share their
    /// display lists (OpenTK's ShareContexts).
    /// </summary>
    public class Context : IDisposable
    {
        private static readonly List<Context> s_Contexts = new List<Context>();

        private GraphicsContext m_Context;
        private IWindowInfo m_WindowInfo;
        private readonly Control m_Control;

        public Context(Control control, int colorBits, int depthBits, int stencilBits)
        {
            m_Control = control;
            m_WindowInfo = CreateWindowInfo(control.Handle);
            GraphicsContext.ShareContexts = true;
            m_Context = new GraphicsContext(new GraphicsMode(new ColorFormat(colorBits), depthBits, stencilBits), m_WindowInfo);
            m_Context.MakeCurrent(m_WindowInfo);
            m_Context.LoadAll();
            lock (s_Contexts)
            {
                s_Contexts.Add(this);
                RC = s_Contexts.Count;
            }
        }

        /// <summary>
        /// OpenTK reaches the GL functions only once a context has loaded them, while the platform's
        /// GL takes calls before any view exists (they do nothing without a current context). Until
        /// a control has made a context, a hidden one loads them.
        /// </summary>
        internal static void LoadEntryPoints()
        {
            lock (s_Contexts)
            {
                if (s_Contexts.Count > 0)
                    return;
            }
            new Context(new Control(), 32, 24, 8);
        }

        /// <summary>The control's window handle, which stands for the device context.</summary>
        public int DC
        {
            get { return unchecked((int)m_Control.Handle.ToInt64()); }
        }

        /// <summary>This context's number, as ShareBaseRC takes it.</summary>
        public int RC { get; private set; }

        public void MakeCurrent()
        {
            if (m_Context != null)
            {
                m_Context.MakeCurrent(m_WindowInfo);
            }
        }

        public void SwapBuffers()
        {
            if (m_Context != null)
            {
                m_Context.SwapBuffers();
            }
        }

        /// <summary>
        /// Shares the display lists of the context numbered baseRC; every context here is made
        /// sharing, so this only checks that it still exists.
        /// </summary>
        public bool ShareBaseRC(int baseRC)
        {
            lock (s_Contexts)
            {
                return baseRC > 0 && baseRC <= s_Contexts.Count && s_Contexts[baseRC - 1].m_Context != null;
            }
        }

        public void Dispose()
        {
            if (m_Context != null)
            {
                m_Context.Dispose();
                m_Context = null;
            }
            if (m_WindowInfo != null)
            {
                m_WindowInfo.Dispose();
                m_WindowInfo = null;
            }
        }

        private static IWindowInfo CreateWindowInfo(IntPtr handle)
        {
            Type x11 = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms");
            if (x11 == null || Environment.OSVersion.Platform != PlatformID.Unix)
            {
                return Utilities.CreateWindowsWindowInfo(handle);
            }
            IntPtr display = (IntPtr)StaticValue(x11, "DisplayHandle");
            int screen = (int)StaticValue(x11, "ScreenNo");
            IntPtr root = (IntPtr)StaticValue(x11, "RootWindow");
            return Utilities.CreateX11WindowInfo(display, screen, handle, root, IntPtr.Zero);
        }

        private static object StaticValue(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo field = type.GetField(name, flags);
            return field != null ? field.GetValue(null) : type.GetProperty(name, flags).GetValue(null, null);
        }
    }
}
