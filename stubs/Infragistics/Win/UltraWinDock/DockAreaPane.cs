// Stand-in for Infragistics' Infragistics.Win.UltraWinDock.DockAreaPane (commercial WinForms library, served by no registry).
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>An area docked at one side of the host, holding control panes.</summary>
    public class DockAreaPane : IDisposable
    {
        private readonly List<DockableControlPane> panes = new List<DockableControlPane>();

        public DockAreaPane(DockedLocation location)
        {
            DockedLocation = location;
            Panes = new PanesCollection(this);
        }

        public DockedLocation DockedLocation { get; private set; }
        public ChildPaneStyle ChildPaneStyle { get; set; }
        public Size Size { get; set; }
        public PanesCollection Panes { get; private set; }

        /// <summary>The dock manager the area was added to.</summary>
        public UltraDockManager Manager { get; internal set; }

        public void Dispose()
        {
            Panes.Clear();
        }

        /// <summary>The control panes of a dock area.</summary>
        public class PanesCollection : List<DockableControlPane>
        {
            private readonly DockAreaPane owner;

            internal PanesCollection(DockAreaPane owner)
            {
                this.owner = owner;
            }

            public new void Add(DockableControlPane pane)
            {
                base.Add(pane);
                pane.DockAreaPane = owner;
                if (owner.Manager != null)
                    owner.Manager.ShowPane(pane);
            }
        }
    }
}
