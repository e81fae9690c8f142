// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors.EditorButtonsCollection (commercial WinForms library, served by no registry).
using System;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>The buttons at one side of an editor; Changed lets the editor lay them out again.</summary>
    public class EditorButtonsCollection : List<EditorButtonBase>
    {
        public event EventHandler Changed;

        /// <summary>The button of the given key, or null.</summary>
        public EditorButtonBase this[string key]
        {
            get { return Find(button => button.Key == key); }
        }

        public new void Add(EditorButtonBase button)
        {
            base.Add(button);
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
