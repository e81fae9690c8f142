/*
 * A WPF user control that lets the user pick one node from a model tree and shows it as text in an
 * edit box. ControlOption chooses one of three modes, and each mode fixes the pick filter, the
 * empty-value prompt, which node types are shown and the tag sent with FocusInfoEvent. When the
 * edit box enters edit mode, the control finds its hosting floating form, enables or disables the
 * Clear menu item, raises FocusInfoEvent and pushes the mode's filter to the CAD document.
 * SetPickedEntity stores a node, formats its text and moves focus on, and the Clear menu item
 * empties both. The form captured in edit mode is later refreshed by ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows;
using System.Windows.Controls;

//UI Utility
using DRARINIX.EnSuiteUIUtility;

//Docs
using DRARINIX.CADDocuments;

namespace DRARINIX.TalviNix.CCECADControls
{
    /// <summary>
    /// Interaction logic for DRARINIXPickControl.xaml
    /// </summary>
    public partial class DRARINIXPickControl : UserControl, IFeatureControl
    {
        /// <summary>
        /// Mode of the control; the same value drives the ControlOption setter, GetNullText,
        /// SetPickedEntity formatting and the tag passed with FocusInfoEvent.
        /// </summary>
        public enum CONTROL_OPTION
        {
            ENTITY = 0,
            C_SYS = 1,
            ALL_REFERENCE_ENTITY = 2,
        }

        /// <summary>
        /// Starts as the ENTITY combination, which matches m_controlOption starting at 0 (ENTITY),
        /// so the defaults agree before either property is set.
        /// </summary>
        private PICKFILTER m_pickFilter = PICKFILTER.MODEL_USER_MENU | PICKFILTER.MODEL_DRAWER; 
        private DRARINIX.MelveTor.DRARINIXTreeNode m_pickedEntity = null;
        /// <summary>
        /// Stays null until EditBox_AfterEnterEditMode runs, and until then ValueChanged skips the
        /// display refresh.
        /// </summary>
        private DRARINIX.CADDocuments.FloatingFeatureForm parentForm = null;
        private CONTROL_OPTION m_controlOption = 0;
        private Control mNextFocusControl = null;

        public delegate void FocusInfoEventHandler(object sender, object info);
        [Category("DRARINIXPickControl"),
        Description("Fires after the controls editbox's got focus / edit mode")]
        public event FocusInfoEventHandler FocusInfoEvent;

        [Category("DRARINIXPickControl"),
        Description("Fired when the controls text has changed.")]
        public event EventHandler InfoValueChangedEvent;

        public delegate void PickCtrlDataCleared(object sender);
        [Category("DRARINIXPickControl"),
        Description("Fired when user clicked on CLear Data in Context Menu")]
        public event PickCtrlDataCleared PickCtrlOnDataClearEvent;

        public DRARINIXPickControl()
        {
            // The menu can only be attached after InitializeComponent, because that call assigns
            // the XAML-declared pickEditBox field.
            InitializeComponent();
            (this.pickEditBox as DRARINIX.LorlaLio.WPFEditBox).ContextMenu = GetContextMenu();
        }
        //Properties

        [Category("DRARINIXPickCtrl"),
        Description("The text associated with the Label control."),
        Browsable(true), DefaultValue("Entity")]
        public string Label_Text
        {
            get
            {
                return (this.PickCtrlGroupBox as DRARINIX.LorlaLio.WPFGroupBox).Header.ToString();
            }
            set
            {
                (this.PickCtrlGroupBox as DRARINIX.LorlaLio.WPFGroupBox).Header = value;
            }
        }
        

        [Category("DRARINIXPickCtrl"),
        Description("Get/set the text to be used by the control when the value is null."),
        Browsable(true), DefaultValue(null)]
        public string Null_Text
        {
            get
            {
                return (this.pickTextBlock as DRARINIX.LorlaLio.WPFTextBlock).Text;
            }
            set
            {
                // A null value restores the current mode's prompt; for example, in C_SYS mode the
                // text becomes "Select Co-Ordinate System".
                if (value != null)
                {
                    (this.pickTextBlock as DRARINIX.LorlaLio.WPFTextBlock).Text = value;
                }
                else
                    (this.pickTextBlock as DRARINIX.LorlaLio.WPFTextBlock).Text = GetNullText(m_controlOption);
            }
        }

        [Category("DRARINIXPickCtrl"),
        Description("The text associated with the Picking."),
        Browsable(true), DefaultValue("")]
        public string Pick_Text
        {
            get
            {
                return (this.pickEditBox as DRARINIX.LorlaLio.WPFEditBox).Text;
            }
            set
            {
                (this.pickEditBox as DRARINIX.LorlaLio.WPFEditBox).Text = value;
            }
        }

        [Category("DRARINIXPickCtrl"),
        Description("Set the PICKFILTER for the control."),
        Browsable(false), Editor(typeof(Infragistics.Shared.FlagsEnumUITypeEditor), typeof(UITypeEditor))]
        public PICKFILTER PickFilter
        {
            get { return m_pickFilter; }
            set
            {
                // An equal value returns at once, so reassigning the current filter does not
                // normalise it again.
                if (value == m_pickFilter)
                    return;

                // The mode, not the value, decides the result: ENTITY accepts either single flag
                // on its own and replaces anything else with the two-flag pair, while the other
                // modes ignore the value and force their fixed filter. For example, NONGEOM_CSYS
                // set in ENTITY mode becomes MODEL_USER_MENU | MODEL_DRAWER.
                switch (ControlOption) 
                {
                    case CONTROL_OPTION.ENTITY:
                        if ((value == PICKFILTER.MODEL_USER_MENU) || (value == PICKFILTER.MODEL_DRAWER) )
                            m_pickFilter  = value;
                        else
                            m_pickFilter  = PICKFILTER.MODEL_USER_MENU | PICKFILTER.MODEL_DRAWER;
                        break;
                    case CONTROL_OPTION.C_SYS:
                        m_pickFilter = PICKFILTER.NONGEOM_CSYS;
                        break;
                    case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                        m_pickFilter = PICKFILTER.REFERENCE_MENU_BAR | PICKFILTER.REFERENCE_MODEL_TREE;
                        break;
                }
            }
        }

        [Category("DRARINIXPickCtrl"),
        Description("Set the CONTROL_OPTION for the control."),
        Browsable(true), DefaultValue(CONTROL_OPTION.ENTITY)]
        public CONTROL_OPTION ControlOption
        {
            get { return m_controlOption; }
            set
            {
                // The mode is stored before PickFilter is assigned, so PickFilter's switch already
                // sees the new mode; a value outside the three cases leaves both mode and filter
                // unchanged.
                switch (value)
                {
                    case CONTROL_OPTION.ENTITY:
                        m_controlOption = value;
                        PickFilter = PICKFILTER.MODEL_USER_MENU | PICKFILTER.MODEL_DRAWER;
                        break;
                    case CONTROL_OPTION.C_SYS:
                        m_controlOption = value;
                        PickFilter = PICKFILTER.NONGEOM_CSYS;
                        break;
                    case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                        m_controlOption = value;
                        PickFilter = PICKFILTER.REFERENCE_MENU_BAR | PICKFILTER.REFERENCE_MODEL_TREE;
                        break;
                }
            }
        }

        [Category("DRARINIXPickCtrl"),
        Description("The control to which the next focus should be."),
        Browsable(true), DefaultValue(null)]
        public Control NextFocusControl
        {
            get
            {
                return mNextFocusControl;
            }
            set
            {
                mNextFocusControl = value;
            }
        }

        //Events
        private void PickTextValueChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every text change and moves focus forward, preferring
            // IFeatureControl.SetNextFocusTo so that a control of this type puts focus into its
            // own edit box rather than on itself.
            if (NextFocusControl != null)
            {
                if (NextFocusControl as IFeatureControl != null)
                {
                    (NextFocusControl as IFeatureControl).SetNextFocusTo();
                }
                else
                {
                    NextFocusControl.Focus();
                }
            }
        }

        //Internal Functions
        private void ValueChanged(object sender, System.EventArgs e)
        {
            // Refreshes the form captured in edit mode, if that form is an IDocument, and then
            // passes the original event args on to InfoValueChangedEvent subscribers.
            System.Windows.Forms.Form docForm = null;
            if ((docForm = parentForm) != null)
            {
                IDocument iDoc = null;
                if ((iDoc = docForm as IDocument) != null)
                {
                    iDoc.RefreshDisplay();
                }
            }
            if (InfoValueChangedEvent != null)
            {
                this.InfoValueChangedEvent(this, e);
            }
        }

        /// <summary>
        /// Called by a preceding control's focus chain, so that focus lands in the edit box.
        /// </summary>
        public void SetNextFocusTo()
        {
            this.pickEditBox.Focus();
        }

        private String GetNullText(CONTROL_OPTION mControlOption)
        {
            // An option outside the three modes yields an empty string, not null.
            string sNullLabel = string.Empty;
            switch (mControlOption)
            {
                case CONTROL_OPTION.ENTITY:
                    sNullLabel = "Select the Model / Part";
                    break;
                case CONTROL_OPTION.C_SYS:
                    sNullLabel = "Select Co-Ordinate System";
                    break;
                case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                    sNullLabel = "Select Reference Entity";
                    break;
            }
            return sNullLabel;
        }


        //Public Calls
        public void SetPickedEntity(DRARINIX.MelveTor.DRARINIXTreeNode treeNode)
        {
            // treeNode must not be null, because it is dereferenced here. The node is stored
            // whatever its type, but the text is rewritten only for types that fit the mode;
            // otherwise the edit box keeps its previous text.
            UnifiedInterop.NODETYPE nodeType = treeNode.GetNodeType();
            m_pickedEntity = treeNode;

            switch (ControlOption)
            {
                case CONTROL_OPTION.ENTITY:
                    if (nodeType == UnifiedInterop.NODETYPE.PARTNODE)
                    {
                        // A part node is read as an EntityItemNode and shown with its original
                        // body number; a part named Bracket with body 3 shows "Bracket <3>".
                        DRARINIX.CybeLor.EntityItemNode pTreeNode = treeNode as DRARINIX.CybeLor.EntityItemNode;
                        int originalBody = pTreeNode.GetOriginalBody();
                        this.pickEditBox.Text = pTreeNode.GetName() + " <" + originalBody.ToString() + ">";
                    }
                    else if (nodeType == UnifiedInterop.NODETYPE.FILENODE)
                    {
                        // File nodes show their name only, with no number suffix.
                        this.pickEditBox.Text = (treeNode as DRARINIX.MelveTor.FileItemNode).GetName();
                    }
                    else if (nodeType == UnifiedInterop.NODETYPE.CONSOLIDATEDSURFACENODE ||
                            nodeType == UnifiedInterop.NODETYPE.CONSOLIDATED_CURVE_NODE ||
                            nodeType == UnifiedInterop.NODETYPE.CONSOLIDATEDVOLUMENODE)
                    {
                        // The node must be both a TesselationItemNode, for the ID, and an
                        // UltraTreeNode, for the shown Text.
                        int nodeID = (treeNode as DRARINIX.MelveTor.TesselationItemNode).m_NodeID;
                        this.pickEditBox.Text = (treeNode as Infragistics.Win.UltraWinTree.UltraTreeNode).Text + " <" + nodeID.ToString() + ">";
                    }
                    break;
                case CONTROL_OPTION.C_SYS:
                    if (nodeType == UnifiedInterop.NODETYPE.REFERENCECOORDINATESYSTEM)
                    {
                        // The coordinate system ID is a uint here, while the consolidated nodes
                        // above use an int.
                        uint nodeID = (treeNode as DRARINIX.MelveTor.RefCoordSysNode).m_NodeID;
                        this.pickEditBox.Text = (treeNode as Infragistics.Win.UltraWinTree.UltraTreeNode).Text + " <" + nodeID.ToString() + ">";
                    }
                    break;
                case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                    if (nodeType == UnifiedInterop.NODETYPE.POINTREFERENCE ||
                        nodeType == UnifiedInterop.NODETYPE.CURVEREFERENCE ||
                        nodeType == UnifiedInterop.NODETYPE.SURFACEREFERENCE ||
                        nodeType == UnifiedInterop.NODETYPE.REFERENCECOORDINATESYSTEM)
                    {
                        // All four reference types read their ID through the shared
                        // DisplayItemNode type.
                        uint nodeID = (treeNode as DRARINIX.MelveTor.DisplayItemNode).m_NodeID;
                        this.pickEditBox.Text = (treeNode as Infragistics.Win.UltraWinTree.UltraTreeNode).Text + " <" + nodeID.ToString() + ">";
                    }
                    break;
            }

            // Focus moves on only when the box has text, so a node that was never formatted and
            // left the box empty keeps focus here.
            if (NextFocusControl != null)
            {
                if (this.pickEditBox.Text.Length > 0)
                {
                    if (NextFocusControl as IFeatureControl != null)
                    {
                        (NextFocusControl as IFeatureControl).SetNextFocusTo();
                    }
                    else
                    {
                        NextFocusControl.Focus();
                    }
                }
            }
        }

        public DRARINIX.MelveTor.DRARINIXTreeNode GetPickedEntity()
        {
            return m_pickedEntity;
        }

        public void ClearData()
        {
            // Resets the text, prompt and stored node, but raises no event; Clear_Click raises
            // PickCtrlOnDataClearEvent after calling this.
            this.pickEditBox.Text = String.Empty;
            this.Null_Text = GetNullText(m_controlOption);

            if (m_pickedEntity != null)
            {
                m_pickedEntity = null;
            }
        }

        private System.Windows.Controls.ContextMenu GetContextMenu()
        {
            System.Windows.Controls.ContextMenu localContextMenu = new System.Windows.Controls.ContextMenu();
            System.Windows.Controls.MenuItem clearMenuItem = new System.Windows.Controls.MenuItem();
            clearMenuItem.Header = "Clear";
            clearMenuItem.Click += Clear_Click;
            // The Clear item is kept in Tag, so EditBox_AfterEnterEditMode can reach it directly
            // to toggle IsEnabled.
            localContextMenu.Tag = clearMenuItem;
            localContextMenu.Items.Add(clearMenuItem);
            return localContextMenu;
        }

        private void Clear_Click(object sender, System.EventArgs e)
        {
            ClearData();

            // Each of the three modes raises the same event after clearing, and an option outside
            // them raises none.
            switch (m_controlOption)
            {
                case CONTROL_OPTION.ENTITY:
                    if (PickCtrlOnDataClearEvent != null)
                    {
                        PickCtrlOnDataClearEvent(this);
                    }
                    break;
                case CONTROL_OPTION.C_SYS:
                case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                    if (PickCtrlOnDataClearEvent != null)
                    {
                        PickCtrlOnDataClearEvent(this);
                    }
                    break;
            }
        }

        private void EditBox_AfterEnterEditMode(object sender, System.Windows.RoutedEventArgs e)
        {
           // Finds the Windows Forms ElementHost that hosts this WPF content through the window
           // handle of the edit box's presentation source; the control must sit in an ElementHost
           // whose top-level control is a FloatingFeatureForm, or the direct cast below throws.
           System.Windows.Forms.Integration.ElementHost controlHost  = System.Windows.Forms.Control.FromChildHandle(
            ((System.Windows.Interop.HwndSource)System.Windows.PresentationSource.FromDependencyObject(sender as DRARINIX.LorlaLio.WPFEditBox)).Handle)
           as System.Windows.Forms.Integration.ElementHost;

           // Saved for ValueChanged, which refreshes this form's display.
           parentForm = (DRARINIX.CADDocuments.FloatingFeatureForm)controlHost.TopLevelControl;
           System.Windows.Forms.Form mesgForm = null;
           mesgForm = parentForm.FeatureDocument as System.Windows.Forms.Form;
           // Nothing else in this handler runs unless FeatureDocument is a Form that also
           // implements ICADDocument: no menu update, no FocusInfoEvent and no filter change.
           if (mesgForm != null)
           {
               ICADDocument iCADDoc = null;
               if ((iCADDoc = mesgForm as ICADDocument) != null)
               {
                   // Clear is enabled only when the box holds text, so an empty control offers
                   // nothing to clear.
                   if (pickEditBox.ContextMenu != null)
                   {
                       if (pickEditBox.Text.Length > 0)
                       {
                           ((pickEditBox.ContextMenu.Tag as System.Windows.Controls.MenuItem)).IsEnabled = true;
                       }
                       else
                       {
                           ((pickEditBox.ContextMenu.Tag as System.Windows.Controls.MenuItem)).IsEnabled = false;
                       }
                   }

                   // Subscribers receive a fixed tag per mode: "Entity", "C-Sys" or
                   // "ReferenceEntity".
                   switch (ControlOption)
                   {
                       case CONTROL_OPTION.ENTITY:
                           if (FocusInfoEvent != null)
                           {
                               FocusInfoEvent(this, "Entity");
                           }
                           break;
                       case CONTROL_OPTION.C_SYS:
                           if (FocusInfoEvent != null)
                           {
                               FocusInfoEvent(this, "C-Sys");
                           }
                           break;
                       case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                           if (FocusInfoEvent != null)
                           {
                               FocusInfoEvent(this, "ReferenceEntity");
                           }
                           break;
                   }
                   // Passes the current mode's flags as an int, so picking in the document is
                   // limited to the node kinds this control accepts.
                   iCADDoc.SetPickFilter((int)m_pickFilter);
               }
           }
      }
    }
}
