/*
 * Hosts the Windows Forms numeric spin editor in WPF layouts, forwarding the value, range, step
 * and precision to it.
 */
using System.Windows.Forms.Integration;
using System.Windows.Input;

namespace DRARINIX.LorlaLio
{
    /// <summary>The numeric spin editor (DRARINIXNumericSpinEditor) on a WPF panel.</summary>
    public class DRARINIXNumericSpinEditorWPF : WindowsFormsHost
    {
        private readonly DRARINIXNumericSpinEditor m_editor = new DRARINIXNumericSpinEditor();

        public DRARINIXNumericSpinEditorWPF()
        {
            // The editor becomes the host's child at construction, so property values set before
            // the host is shown still reach it.
            Child = m_editor;
        }

        public object Value { get { return m_editor.Value; } set { m_editor.Value = value; } }
        public object MinValue { get { return m_editor.MinValue; } set { m_editor.MinValue = value; } }
        public object MaxValue { get { return m_editor.MaxValue; } set { m_editor.MaxValue = value; } }
        public double Increment { get { return m_editor.Increment; } set { m_editor.Increment = value; } }
        public int PrecessionValue { get { return m_editor.PrecessionValue; } set { m_editor.PrecessionValue = value; } }

        /// <summary>
        /// Maps to the WPF attached tab index of this host. That index orders the host among WPF
        /// elements; it is not the editor's Windows Forms TabIndex.
        /// </summary>
        public int TabIndex
        {
            get { return KeyboardNavigation.GetTabIndex(this); }
            set { KeyboardNavigation.SetTabIndex(this, value); }
        }
    }
}
