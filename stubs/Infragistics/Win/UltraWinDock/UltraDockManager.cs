// Stand-in for Infragistics' Infragistics.Win.UltraWinDock.UltraDockManager (commercial WinForms library, served by no
// registry): keeps dock areas of control panes and docks each pane's control in its host control.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    public class UltraDockManager : Component, ISupportInitialize
    {
        private readonly DockAreasCollection dockAreas;

        public UltraDockManager()
        {
            dockAreas = new DockAreasCollection(this);
            ControlPanes = new ControlPanesCollection(this);
        }

        public UltraDockManager(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        public DockAreasCollection DockAreas
        {
            get { return dockAreas; }
        }

        /// <summary>Every control pane of every dock area.</summary>
        public ControlPanesCollection ControlPanes { get; private set; }

        /// <summary>The control whose sides the panes dock to.</summary>
        public Control HostControl { get; set; }

        public UnpinnedTabHoverAction UnpinnedTabHoverAction { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Docks the pane's control at its area's side of the host, when there is a host.</summary>
        internal void ShowPane(DockableControlPane pane)
        {
            if (HostControl == null || pane.Control == null)
                return;
            switch (pane.DockAreaPane.DockedLocation)
            {
                case DockedLocation.DockedLeft: pane.Control.Dock = DockStyle.Left; break;
                case DockedLocation.DockedRight: pane.Control.Dock = DockStyle.Right; break;
                case DockedLocation.DockedTop: pane.Control.Dock = DockStyle.Top; break;
                case DockedLocation.DockedBottom: pane.Control.Dock = DockStyle.Bottom; break;
            }
            if (!HostControl.Controls.Contains(pane.Control))
                HostControl.Controls.Add(pane.Control);
        }

        /// <summary>The dock areas of a manager; adding an area twice keeps one entry.</summary>
        public class DockAreasCollection : List<DockAreaPane>
        {
            private readonly UltraDockManager owner;

            internal DockAreasCollection(UltraDockManager owner)
            {
                this.owner = owner;
            }

            public new void Add(DockAreaPane area)
            {
                if (Contains(area))
                    return;
                base.Add(area);
                area.Manager = owner;
                foreach (DockableControlPane pane in area.Panes)
                    owner.ShowPane(pane);
            }

            public void Dispose()
            {
                foreach (DockAreaPane area in this)
                    area.Dispose();
                Clear();
            }
        }

        /// <summary>The control panes of all dock areas of a manager.</summary>
        public class ControlPanesCollection
        {
            private readonly UltraDockManager owner;

            internal ControlPanesCollection(UltraDockManager owner)
            {
                this.owner = owner;
            }

            public DockableControlPane[] All
            {
                get
                {
                    List<DockableControlPane> all = new List<DockableControlPane>();
                    foreach (DockAreaPane area in owner.dockAreas)
                        all.AddRange(area.Panes);
                    return all.ToArray();
                }
            }

            public int Count
            {
                get { return All.Length; }
            }
        }
    }
}
