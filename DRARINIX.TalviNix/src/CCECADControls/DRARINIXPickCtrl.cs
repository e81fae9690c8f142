/*
 * Picks one model item into a read-only box inside a group box. Tabs show one box at a time, so
 * the same control can take a model entity, a coordinate system, any reference entity or a plane.
 * Setting ControlOption selects the tab, resets the placeholder text and sets a fixed PickFilter.
 * When a box enters edit mode, that filter is sent to the owning CAD document, and FocusInfoEvent
 * says which kind of pick is expected. The host then passes the chosen tree node to
 * SetPickedEntity, which fills the active box and can move focus on. In plane modes a button opens
 * a popup plane editor; the plane accessors forward to it until it closes and PlaneCommitEvent
 * fires.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using DRARINIX.LorlaLio;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using MathUtil = DRARINIX.MathUtil;
using System.Web.UI;
using DRARINIX.CybeLor;

namespace DRARINIX.TalviNix.CCECADControls
{
    public partial class DRARINIXPickCtrl : System.Windows.Forms.UserControl,IFeatureControl
    {
      #region Fields
        /// <summary>
        /// The open plane-definition popup, or null when none is shown. Every plane accessor
        /// returns false or an empty string while this is null, and FormClosing sets it back to
        /// null.
        /// </summary>
        Form popupForm;
        /// <summary>
        /// Last node given to SetPickedEntity. It is kept even when its type did not match the mode
        /// and no text was shown; ClearData sets it to null.
        /// </summary>
        DRARINIX.MelveTor.DRARINIXTreeNode m_pickedEntity;
        /// <summary>
        /// Active mode. Null_Text, Pick_Text, ClearData and SetNextFocusTo all switch on it to find
        /// the one edit box in use.
        /// </summary>
        CONTROL_OPTION m_controlOption;
        /// <summary>
        /// Starts as the ENTITY mask (recognized plus unrecognized tessellation ids), which matches
        /// the default ENTITY mode.
        /// </summary>
        private PICKFILTER m_pickFilter = DRARINIX.EnSuiteUIUtility.PICKFILTER.PICKFILTER_RECOGNIZED_TESSID | DRARINIX.EnSuiteUIUtility.PICKFILTER.PICKFILTER_UNRECOGNIZED_TESSID;
        /// <summary>
        /// Target for SetPickedEntity to move focus to once the active box holds text.
        /// </summary>
        System.Windows.Forms.Control mNextFocusControl = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Each edit box gets its own context menu. The menu's Tag holds its Clear item, which
        /// EditBox_AfterEnterEditMode enables or disables for that box.
        /// </summary>
        public DRARINIXPickCtrl()
        {
            // Must run first: the edit boxes the menus are attached to are created here.
            InitializeComponent();
            this.PlaneEditBox.ContextMenu = GetContextMenu();
            this.CSysEditBox.ContextMenu = GetContextMenu();
            this.EntityEditBox.ContextMenu = GetContextMenu();
            this.flipPlaneEditBox.ContextMenu = GetContextMenu();
        }
        #endregion

        #region Events
            /// <summary>
            /// Selects which edit box and tab are used and which pick filter applies.
            /// ALL_REFERENCE_ENTITY has no tab of its own and reuses the C_SYS tab and CSysEditBox
            /// with a wider filter.
            /// </summary>
            public enum CONTROL_OPTION
        {
            ENTITY              = 0,
            C_SYS               = 1,
            PLANE               = 2,
            PLANE_FLIP          = 3,
            ALL_REFERENCE_ENTITY= 4
        }
            /// <summary>
            /// The info argument is a short string naming the active mode, for example "Plane" or
            /// "FlipPlane".
            /// </summary>
            public delegate void FocusInfoEventHandler(object sender, object info);
            /// <summary>
            /// Raised from EditBox_AfterEnterEditMode only when the parent resolves to an
            /// ICADDocument. It is also raised with "Plane" on every plane-button click.
            /// </summary>
            [CategoryAttribute("DRARINIXLocation"), DescriptionAttribute("Fires after the controls editbox's got focus / edit mode")]
            public event FocusInfoEventHandler FocusInfoEvent;
         
            /// <summary>
            /// Raised by ValueChanged after the parent document, if it is an IDocument, has
            /// refreshed its display.
            /// </summary>
            [CategoryAttribute("DRARINIXLocation"), DescriptionAttribute("Fired when the controls text has changed.")]
            public event EventHandler InfoValueChangedEvent;

            /// <summary>
            /// The sender passed is the popup form being closed, not this control, and result is
            /// that form's DialogResult.
            /// </summary>
            public delegate void PlaneCommitEventHandler(object sender, DialogResult result);
            [CategoryAttribute("DRARINIXLocation"), DescriptionAttribute("Fires after the plane controls Popup Select Plane Dialog closes.")]
            public event PlaneCommitEventHandler PlaneCommitEvent;

            /// <summary>
            /// Raised by the Clear menu item after ClearData has emptied the active box and dropped
            /// the picked entity.
            /// </summary>
            public delegate void PickCtrlDataCleared(object sender);
            [CategoryAttribute("DRARINIXLocation"), DescriptionAttribute("Fired when user clicked on CLear Data in Context Menu")]
            public event PickCtrlDataCleared PickCtrlOnDataClearEvent;

            /// <summary>
            /// Raised with the clicked button as sender, after the popup is built but before it is
            /// shown. Handlers run while this control is still enabled.
            /// </summary>
            public delegate void PlaneDefPopUpBtnClick(object sender);
            public event PlaneDefPopUpBtnClick PlaneDefBtnClickEvent;

            /// <summary>
            /// Carries no state. The control does not track the flip itself; handlers must.
            /// </summary>
            [CategoryAttribute("DRARINIXLocation"), DescriptionAttribute("Fires after the controls flip button got clicked.")]
            public event EventHandler FlipEvent;

        #endregion 

        #region Properties

            /// <summary>
            /// Get/set the text associated with the label.
            /// </summary>
            [CategoryAttribute("DRARINIXPickCtrl"), DescriptionAttribute("The text associated with the Label control."), BrowsableAttribute(true), DefaultValueAttribute("Entity")]
            public string Label_Text
            {
                // The group box title doubles as the label; Control_Enter and Control_Leave only
                // change its font, not this text.
                get { return pickCtrlGroupBox.Text; }
                set { pickCtrlGroupBox.Text = value; }
            }

            /// <summary>
            /// Get/set the text associated with the EditBox
            /// </summary>
            [CategoryAttribute("DRARINIXPickCtrl"), DescriptionAttribute("Get/set the text to be used by the control when the value is null."), BrowsableAttribute(true), DefaultValueAttribute(null)]
            public string Null_Text
            {
                // Reads the placeholder of the box for the current mode. C_SYS and
                // ALL_REFERENCE_ENTITY share CSysEditBox, so both return the same text.
                get
                {
                    string NullText = string.Empty;
                    switch (m_controlOption)
                    {
                        case CONTROL_OPTION.ENTITY:
                             NullText = this.EntityEditBox.NullText;
                             break;
                        case CONTROL_OPTION.C_SYS:
                        case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                            NullText = this.CSysEditBox.NullText;
                            break;
                        case CONTROL_OPTION.PLANE:
                            NullText = this.PlaneEditBox.NullText;
                            break;
                        case CONTROL_OPTION.PLANE_FLIP:
                            NullText = this.flipPlaneEditBox.NullText;
                            break;
                    }
                    return NullText;
                }
                // A non-null value goes to the active box only. Null restores the mode's default
                // from GetNullText. Changing ControlOption later overwrites either with the
                // default.
                set
                {
                    if (value != null)
                    {
                        switch (m_controlOption)
                        {
                            case CONTROL_OPTION.ENTITY:
                                this.EntityEditBox.NullText = value;
                                break;
                            case CONTROL_OPTION.C_SYS:
                            case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                                this.CSysEditBox.NullText = value;
                                break;
                            case CONTROL_OPTION.PLANE:
                                this.PlaneEditBox.NullText = value;
                                break;
                            case CONTROL_OPTION.PLANE_FLIP:
                                this.flipPlaneEditBox.NullText = value;
                                break;
                        }
                    }
                    else
                    {
                        switch (m_controlOption)
                        {
                            case CONTROL_OPTION.ENTITY:
                                this.EntityEditBox.NullText = GetNullText(m_controlOption);
                                break;
                            case CONTROL_OPTION.C_SYS:
                            case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                                this.CSysEditBox.NullText = GetNullText(m_controlOption);
                                break;
                            case CONTROL_OPTION.PLANE:
                                this.PlaneEditBox.NullText = GetNullText(m_controlOption);
                                break;
                            case CONTROL_OPTION.PLANE_FLIP:
                                this.flipPlaneEditBox.NullText = GetNullText(m_controlOption);
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Get/set the text associated with the EditBox
            /// </summary>
            [CategoryAttribute("DRARINIXPickCtrl"), DescriptionAttribute("The text associated with the Picking."), BrowsableAttribute(true), DefaultValueAttribute("")]
            public string Pick_Text
            {
                // Returns the active box's text; it is empty until SetPickedEntity fills it or
                // after ClearData.
                get
                {
                    string text = string.Empty;
                    switch (m_controlOption)
                    {
                        case CONTROL_OPTION.ENTITY:
                            text = this.EntityEditBox.Text;
                            break;
                        case CONTROL_OPTION.C_SYS:
                        case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                            text = this.CSysEditBox.Text;
                            break;
                        case CONTROL_OPTION.PLANE:
                            text = this.PlaneEditBox.Text;
                            break;
                        case CONTROL_OPTION.PLANE_FLIP:
                            text = this.flipPlaneEditBox.Text;
                            break;
                    }
                    return text;
                }
                // Writes only the active box. The other boxes keep their text and reappear with it
                // when the mode switches back.
                set
                {
                    switch (m_controlOption)
                    {
                        case CONTROL_OPTION.ENTITY:
                            this.EntityEditBox.Text = value;
                            break;
                        case CONTROL_OPTION.C_SYS:
                        case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                            this.CSysEditBox.Text = value;
                            break;
                        case CONTROL_OPTION.PLANE:
                            this.PlaneEditBox.Text = value;
                            break;
                        case CONTROL_OPTION.PLANE_FLIP:
                            this.flipPlaneEditBox.Text = value;
                            break;
                    }
                }
            }

            /// <summary>
            /// For ENTITY, a single tessellation flag is kept as given; any other value falls back
            /// to both flags. Every other mode ignores the value and uses its fixed mask. A value
            /// equal to the current mask returns at once. For example, switching PLANE to
            /// PLANE_FLIP leaves the mask unchanged. Mode must be set before this, as the
            /// ControlOption setter does.
            /// </summary>
            [
            EditorAttribute(typeof(FlagsEnumUITypeEditor), typeof(UITypeEditor)),
            CategoryAttribute("DRARINIXPickCtrl"),
            DescriptionAttribute("Set the PICKFILTER for the control."),
            BrowsableAttribute(false)
            ]
            public PICKFILTER PickFilter
            {
                get
                {
                    return m_pickFilter;
                }
                set
                {
                    if (value == m_pickFilter)
                        return;

                    switch (ControlOption)
                    {
                        case CONTROL_OPTION.ENTITY:
                            if (value == PICKFILTER.PICKFILTER_RECOGNIZED_TESSID || value == PICKFILTER.PICKFILTER_UNRECOGNIZED_TESSID)
                                m_pickFilter = value;
                            else
                                m_pickFilter = PICKFILTER.PICKFILTER_RECOGNIZED_TESSID | PICKFILTER.PICKFILTER_UNRECOGNIZED_TESSID;
                            break;

                        case CONTROL_OPTION.C_SYS:
                            m_pickFilter = PICKFILTER.PICKFILTER_REF_CORD;
                            break;

                        case CONTROL_OPTION.PLANE:
                        case CONTROL_OPTION.PLANE_FLIP:
                            m_pickFilter = PICKFILTER.PICKFILTER_REF_PLANE | PICKFILTER.PICKFILTER_REF_POINT | PICKFILTER.PICKFILTER_CURVE;
                            break;
                        case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                            m_pickFilter = PICKFILTER.PICKFILTER_REF_PLANE | PICKFILTER.PICKFILTER_REF_POINT | PICKFILTER.PICKFILTER_CURVE | PICKFILTER.PICKFILTER_REF_CORD | PICKFILTER.PICKFILTER_REF_AXIS;
                            break;
                    }
                }
            }

            /// <summary>
            /// Get/set the CONTROL_OPTION for the control.
            /// </summary>
            [CategoryAttribute("DRARINIXPickCtrl"), DescriptionAttribute("Set the CONTROL_OPTION for the control."), BrowsableAttribute(true), DefaultValueAttribute(CONTROL_OPTION.ENTITY)]
            public CONTROL_OPTION ControlOption
            {
                // Defaults to ENTITY (0), the first enum member.
                get
                {
                    return m_controlOption;
                }
                // The order of each branch matters. m_controlOption is stored before PickFilter is
                // set, because the PickFilter setter switches on the new mode. The tab keys must
                // match those set on the tabs in InitializeComponent. A value outside the enum
                // matches no case and leaves everything unchanged.
                set
                {
                    switch (value)
                    {
                        case CONTROL_OPTION.ENTITY:
                            m_controlOption = value;
                            this.tabControl.SelectedTab = this.tabControl.Tabs["ENTITY"];
                            this.EntityEditBox.NullText = GetNullText(m_controlOption);
                            PickFilter = PICKFILTER.PICKFILTER_RECOGNIZED_TESSID | PICKFILTER.PICKFILTER_UNRECOGNIZED_TESSID;
                            break;

                        case CONTROL_OPTION.C_SYS:
                            m_controlOption = value;
                            this.tabControl.SelectedTab = this.tabControl.Tabs["C_SYS"];
                            this.CSysEditBox.NullText = GetNullText(m_controlOption);
                            PickFilter = PICKFILTER.PICKFILTER_REF_CORD;
                            break;
                        case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                            m_controlOption = value;
                            this.tabControl.SelectedTab = this.tabControl.Tabs["C_SYS"];
                            this.CSysEditBox.NullText = GetNullText(m_controlOption);
                            PickFilter = PICKFILTER.PICKFILTER_REF_PLANE | PICKFILTER.PICKFILTER_REF_POINT | PICKFILTER.PICKFILTER_CURVE | PICKFILTER.PICKFILTER_REF_CORD | PICKFILTER.PICKFILTER_REF_AXIS;
                            break;
                        case CONTROL_OPTION.PLANE:
                            m_controlOption = value;
                            this.tabControl.SelectedTab = this.tabControl.Tabs["PLANE"];
                            this.PlaneEditBox.NullText = GetNullText(m_controlOption);
                            PickFilter = PICKFILTER.PICKFILTER_REF_PLANE | PICKFILTER.PICKFILTER_REF_POINT | PICKFILTER.PICKFILTER_CURVE;
                            break;

                        case CONTROL_OPTION.PLANE_FLIP:
                            m_controlOption = value;
                            this.tabControl.SelectedTab = this.tabControl.Tabs["PLANE_FLIP"];
                            this.flipPlaneEditBox.NullText = GetNullText(m_controlOption);
                            PickFilter = PICKFILTER.PICKFILTER_REF_PLANE | PICKFILTER.PICKFILTER_REF_POINT | PICKFILTER.PICKFILTER_CURVE;
                            break;
                    }
                }
            }

            /// <summary>
            /// SetPickedEntity uses this only when the active box ends up non-empty. An
            /// IFeatureControl gets SetNextFocusTo, so focus lands on its active box; any other
            /// control just gets Focus().
            /// </summary>
            [CategoryAttribute("DRARINIXPickCtrl"), DescriptionAttribute("The control to which the next focus should be."), BrowsableAttribute(true), DefaultValueAttribute(null)]
            public System.Windows.Forms.Control NextFocusControl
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
        #endregion

        #region Events of Controls 

        /// <summary>
        /// Shared by all four edit boxes. The sender must be one of them, since it is cast to
        /// DRARINIXEditBox.
        /// </summary>
        private void EditBox_AfterEnterEditMode(object sender, EventArgs e)
        {
            // A floating feature form is not the document itself, so its FeatureDocument is used
            // instead. Otherwise the direct parent form is taken.
            FloatingFeatureForm parentform = ParentForm as FloatingFeatureForm;
            Form f = null;
            if (parentform != null)
            {
                f = parentform.FeatureDocument as Form;
            }
            else
            {
                f = ParentForm;
            }
            if (f != null)
            {
                // Nothing below runs, no event and no filter, unless the resolved form is an
                // ICADDocument.
                ICADDocument cadDocument = f as ICADDocument;
                if (cadDocument != null)
                {
                    DRARINIXEditBox editBox = sender as DRARINIXEditBox;
                    if (editBox.ContextMenu != null)
                    {
                        // Clear is offered only when the box holds text, so clearing an empty box
                        // is not possible from the menu.
                        if (editBox.Text.Length > 0)
                            (editBox.ContextMenu.Tag as MenuItem).Enabled = true;
                        else
                            (editBox.ContextMenu.Tag as MenuItem).Enabled = false;
                    }

                    // Tells listeners which kind of pick is expected. ALL_REFERENCE_ENTITY sends
                    // its own name even though it shares the C_SYS box.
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
                        case CONTROL_OPTION.PLANE:
                            if (FocusInfoEvent != null)
                            {
                                FocusInfoEvent(this, "Plane");
                            }
                            break;
                        case CONTROL_OPTION.PLANE_FLIP:
                            if (FocusInfoEvent != null)
                            {
                                FocusInfoEvent(this, "FlipPlane");
                            }
                            break;
                    }
                    // Pushes the mode's mask to the document on every entry to edit mode. This
                    // restores the filter that popUpButton_Click sets to 0.
                    cadDocument.SetPickFilter((int)PickFilter);
                }
            }
        }

        /// <summary>
        /// Bolds the group box title while any child control has focus; Control_Leave sets it back
        /// to regular.
        /// </summary>
        private void Control_Enter(object sender, EventArgs e)
        {
            pickCtrlGroupBox.Font = new Font("Arial", (float)8.25, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
        }

        private void Control_Leave(object sender, EventArgs e)
        {
            pickCtrlGroupBox.Font = new Font("Arial", (float)8.25, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
        }

        /// <summary>
        /// Refreshes the direct parent form if it is an IDocument, then notifies listeners. Unlike
        /// the edit-mode handler, this does not look through a FloatingFeatureForm.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            Form f = ParentForm;
            if (f != null)
            {
                IDocument doc = f as IDocument;
                if (doc != null)
                {
                    doc.RefreshDisplay();
                }
            }

            if (InfoValueChangedEvent != null)
                InfoValueChangedEvent(this, e);

        }

        #endregion

        #region Clients Methods

        /// <summary>
        /// The IFeatureControl entry point that another pick control calls from SetPickedEntity to
        /// pass focus along a chain of controls.
        /// </summary>
        public void SetNextFocusTo()
        {
            switch (m_controlOption)
            {
                case CONTROL_OPTION.ENTITY:
                    EntityEditBox.Focus();
                    break;
                case CONTROL_OPTION.C_SYS:
                case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                    CSysEditBox.Focus();
                    break;
                case CONTROL_OPTION.PLANE:
                    PlaneEditBox.Focus();
                    break;
                case CONTROL_OPTION.PLANE_FLIP:
                    flipPlaneEditBox.Focus();
                    break;
            }
        }

        /// <summary>
        /// Default placeholders for each mode. The ENTITY, C_SYS and PLANE texts match the ones set
        /// in InitializeComponent; an unknown mode yields an empty string.
        /// </summary>
        private string GetNullText(CONTROL_OPTION mControlOption)
        {
            string nullText = string.Empty;
            switch (mControlOption)
            {
                case CONTROL_OPTION.ENTITY:
                    nullText = "Select the Model / Part";
                    break;

                case CONTROL_OPTION.C_SYS:
                    nullText = "Select Co-Ordinate System";
                    break;
                case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                    nullText = "Select Reference Entity";
                    break;
                case CONTROL_OPTION.PLANE:
                case CONTROL_OPTION.PLANE_FLIP:
                    nullText = "Select the Plane";
                    break;
            }
            return nullText;
        }

        /// <summary>
        /// treeNode must not be null, because its node type is read first. Text is written only
        /// when the node type fits the mode, as the node's name followed by its id in angle
        /// brackets. For example, a plane "Top" with id 12 shows "Top &lt;12&gt;". A node that does
        /// not fit is still stored but leaves the box as it was.
        /// </summary>
        public void SetPickedEntity(DRARINIX.MelveTor.DRARINIXTreeNode treeNode)
        {
            UnifiedInterop.NODETYPE type = treeNode.GetNodeType();
            m_pickedEntity = treeNode;
            switch (ControlOption)
            {
                case CONTROL_OPTION.ENTITY:
                    switch (type)
                    {
                        // Part files show the original body number instead of a node id, for
                        // example "Bracket <3>".
                        case UnifiedInterop.NODETYPE.NODETYPE_PARTFILE:
                            DRARINIX.CybeLor.EntityItemNode item = treeNode as DRARINIX.CybeLor.EntityItemNode;
                            int objectOriginNum = item.GetOriginalBody();
                            this.EntityEditBox.Text = item.GetName() + " <" + objectOriginNum + ">";
                            break;
                        case UnifiedInterop.NODETYPE.NODETYPE_DOCFILE:
                            // Document files show the bare name with no number.
                            this.EntityEditBox.Text = (treeNode as DRARINIX.MelveTor.FileItemNode).GetName();
                            break;
                        case UnifiedInterop.NODETYPE.NODETYPE_TESSID:
                        case UnifiedInterop.NODETYPE.NODETYPE_UNRECOG_TESSID:
                        case UnifiedInterop.NODETYPE.NODETYPE_PMIANNOTATION:
                            DRARINIX.MelveTor.TesselationItemNode tnode = treeNode as DRARINIX.MelveTor.TesselationItemNode;
                            int nodeID = tnode.m_NodeID;
                            this.EntityEditBox.Text = tnode.Text + " <" + nodeID + ">";
                            break;
                    }
                    break;


                // Only reference coordinate system nodes are shown in C_SYS mode.
                case CONTROL_OPTION.C_SYS:
                    if (type == UnifiedInterop.NODETYPE.REF_COORDSYS_NODE)
                    {
                        DRARINIX.MelveTor.RefCoordSysNode refcsysNode = treeNode as DRARINIX.MelveTor.RefCoordSysNode;
                        uint nodeID = refcsysNode.m_NodeID;
                        this.CSysEditBox.Text = refcsysNode.Text + " <" + nodeID + ">";
                    }

                    break;
                case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                    // This mode's filter also allows coordinate systems, but only plane, point,
                    // axis and curve nodes are written to the box here.
                    if(type == UnifiedInterop.NODETYPE.REF_PLANE_NODE ||
                        type == UnifiedInterop.NODETYPE.REF_POINT_NODE ||
                        type == UnifiedInterop.NODETYPE.REF_AXIS_NODE ||
                        type == UnifiedInterop.NODETYPE.REF_CURVE_NODE)
                    {
                        DRARINIX.MelveTor.DisplayItemNode refBaseNode = treeNode as DRARINIX.MelveTor.DisplayItemNode;
                        uint nodeID = refBaseNode.m_NodeID;
                        this.CSysEditBox.Text = refBaseNode.Text + " <" + nodeID + ">";
                    }
                    break;

                case CONTROL_OPTION.PLANE:
                    if (type == UnifiedInterop.NODETYPE.REF_PLANE_NODE)
                    {
                        DRARINIX.MelveTor.RefPlaneNode refPlneNode = treeNode as DRARINIX.MelveTor.RefPlaneNode;
                        uint nodeID = refPlneNode.m_NodeID;
                        // The bare plane name is kept in Tag, separate from the displayed "name
                        // <id>" text.
                        this.PlaneEditBox.Tag = refPlneNode.Text;
                        this.PlaneEditBox.Text = refPlneNode.Text + " <" + nodeID + ">";
                    }
                    break;
                case CONTROL_OPTION.PLANE_FLIP:
                    if (type == UnifiedInterop.NODETYPE.REF_PLANE_NODE)
                    {
                        DRARINIX.MelveTor.RefPlaneNode refPlneNode = treeNode as DRARINIX.MelveTor.RefPlaneNode;
                        uint nodeID = refPlneNode.m_NodeID;
                        this.flipPlaneEditBox.Tag = refPlneNode.Text;
                        this.flipPlaneEditBox.Text = refPlneNode.Text + " <" + nodeID + ">";
                    }
                    break;
            }
           
           // Focus advances only when the active box is non-empty after the pick. A pick whose
           // type did not fit, with an empty box, keeps focus here.
           if (NextFocusControl != null)
            {
                string text = string.Empty;

                switch (m_controlOption)
                {
                    case CONTROL_OPTION.ENTITY:
                        text = EntityEditBox.Text;
                        break;
                    case CONTROL_OPTION.C_SYS:
                    case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                        text = CSysEditBox.Text;
                        break;
                    case CONTROL_OPTION.PLANE:
                        text = PlaneEditBox.Text;
                        break;
                    case CONTROL_OPTION.PLANE_FLIP:
                        text = flipPlaneEditBox.Text;
                        break;
                }
                if (text.Length > 0)
                {
                    IFeatureControl featureControl = NextFocusControl as IFeatureControl;
                    if (featureControl != null)
                        featureControl.SetNextFocusTo();
                    else
                        NextFocusControl.Focus();
                }
            }
         }

        /// <summary>
        /// Returns the stored node even if its text was never shown or the box was later edited. It
        /// is null after ClearData.
        /// </summary>
        public DRARINIX.MelveTor.DRARINIXTreeNode GetPickedEntity()
        {
            return m_pickedEntity;
        }

        /// <summary>
        /// Clears only the active mode's box. Boxes for other modes keep their text.
        /// </summary>
        public void ClearData()
        {
            switch (m_controlOption)
            {
                case CONTROL_OPTION.ENTITY:
                    EntityEditBox.Text = string.Empty;
                    break;
                case CONTROL_OPTION.C_SYS:
                case CONTROL_OPTION.ALL_REFERENCE_ENTITY:
                    CSysEditBox.Text = string.Empty;
                    break;
                case CONTROL_OPTION.PLANE:
                    PlaneEditBox.Text = string.Empty;
                    break;
                case CONTROL_OPTION.PLANE_FLIP:
                    flipPlaneEditBox.Text = string.Empty;
                    break;
            }

            if (m_pickedEntity != null)
            {
                m_pickedEntity = null;
            }
        }

        /// <summary>
        /// Builds a borderless popup holding a single DRARINIXPlaneCtrl. The plane accessors rely
        /// on that control being Controls[0].
        /// </summary>
        private Form GetPopUpForm(Form documentForm)
        {
            // Builds a new popup each time it is called; popUpButton_Click calls this only when no
            // popup is open.
            this.popupForm = new System.Windows.Forms.Form();
            DRARINIXPlaneCtrl drarinixPlaneCtrl = new DRARINIXPlaneCtrl();
            drarinixPlaneCtrl.BackColor = global::System.Drawing.SystemColors.Window;
            drarinixPlaneCtrl.Location = new global::System.Drawing.Point(0, 0);
            drarinixPlaneCtrl.Name = "drarinixPlaneCtrl1";
            drarinixPlaneCtrl.Size = new global::System.Drawing.Size(221, 189);
            drarinixPlaneCtrl.TabIndex = 0;
            // The plane control is given the document's form as its owner, not the popup.
            drarinixPlaneCtrl.SetOwnerForm(documentForm);

            // DPI scaling at 96 matches the user control, so the popup scales the same way as the
            // control.
            this.popupForm.AutoScaleDimensions = new SizeF(96f,96f);
            this.popupForm.AutoScaleMode = AutoScaleMode.Dpi;
            this.popupForm.ClientSize = new global::System.Drawing.Size(221, 188);
            this.popupForm.ControlBox = false;
            this.popupForm.Controls.Add(drarinixPlaneCtrl);
            this.popupForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.popupForm.Name ="PopUpForm";
            this.popupForm.ShowInTaskbar = false;
            this.popupForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.popupForm.ResumeLayout(false);

            // The popup opens just under popUpButton. The offset from GetPopupLocation is
            // converted to screen coordinates through that button.
            this.popupForm.Location = popUpButton.PointToScreen(GetPopupLocation(popUpButton));
            // Both handlers are attached after the form is built and before Show, so Load runs on
            // first display.
            this.popupForm.FormClosing += new FormClosingEventHandler(popupForm_FormClosing);
            this.popupForm.Load += new EventHandler(popupForm_Load);

            return this.popupForm;
        }

        /// <summary>
        /// Once the popup has loaded, an Idle handler hides it (opacity 0) while its document is
        /// not the active tab and shows it again when it is. The handler stops acting once
        /// popupForm is null.
        /// </summary>
        private void popupForm_Load(object sender, EventArgs e)
        {
            Application.Idle += (o, a) =>
            {
                var f = ParentForm;
                if (f != null)
                {
                    var doc = f as IDocument;
                    if (doc != null && popupForm != null)
                    {
                        if (!doc.IsActiveTab)
                            popupForm.Opacity = 0;
                        else
                            popupForm.Opacity = 1;
                    }
                }
            };
        }
        /// <summary>
        /// Raises PlaneCommitEvent with the popup's DialogResult, re-enables this control (disabled
        /// when the popup opened) and drops the reference. After this, the plane accessors return
        /// false and the next click builds a new popup.
        /// </summary>
        void popupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (popupForm != null)
            {
                if (PlaneCommitEvent != null)
                    PlaneCommitEvent(sender, popupForm.DialogResult);
                this.Enabled = true;
                popupForm = null;
            }

        }
        
        /// <summary>
        /// Adds the control's height plus a 2-pixel gap to its Location. For example, Location (2,
        /// 0) and height 21 give (2, 23).
        /// </summary>
        private Point GetPopupLocation(System.Windows.Forms.Control control)
        {
            int xLocation = control.Location.X;
            int yLocation = control.Location.Y;
            int controlHeight = control.Height;

            return new Point(xLocation, yLocation + controlHeight + 2);

        }

        /// <summary>
        /// Works only in PLANE or PLANE_FLIP mode while the popup is open and its first control is
        /// the plane editor. On success, the caller's array references are replaced by the editor's
        /// location, normal and first reference direction.
        /// </summary>
        public bool GetPlaneInformation(ref double[] PlaneLocat, ref double[] PlaneNormal, ref double[] PlaneRefDir)
        {
            if (ControlOption != CONTROL_OPTION.PLANE && ControlOption != CONTROL_OPTION.PLANE_FLIP)
                return false;

            if (popupForm == null)
                return false;

            DRARINIXPlaneCtrl planeCtrl = popupForm.Controls[0] as DRARINIXPlaneCtrl;
            if (planeCtrl == null)
                return false;

            PlaneLocat = planeCtrl.PLANE_LOCATION;
            PlaneNormal = planeCtrl.PLANE_NORMAL;
            PlaneRefDir = planeCtrl.PLANE_REFDIR1;
            return true;
        }

        /// <summary>
        /// Hands a picked entity id to the open plane editor. It returns false under the same
        /// conditions as GetPlaneInformation.
        /// </summary>
        public bool SetPlaneInformation(Pair PickId)
        {
            if (ControlOption != CONTROL_OPTION.PLANE && ControlOption != CONTROL_OPTION.PLANE_FLIP)
                return false;

            if (popupForm == null)
                return false;

            DRARINIXPlaneCtrl planeCtrl = popupForm.Controls[0] as DRARINIXPlaneCtrl;
            if (planeCtrl == null)
                return false;

            planeCtrl.PSPICKENTY = PickId;
            return true;
        }

        /// <summary>
        /// The second reference direction is not taken from the caller. It is derived from the
        /// normal and the first reference direction through VectorCross, so the three directions
        /// stay consistent.
        /// </summary>
        public bool SetPlaneInformation(double[] PlaneLocat, double[] PlaneNormal, double[] PlaneRefDir)
        {
            if (ControlOption != CONTROL_OPTION.PLANE && ControlOption != CONTROL_OPTION.PLANE_FLIP)
                return false;

            if (popupForm == null)
                return false;

            DRARINIXPlaneCtrl planeCtrl = popupForm.Controls[0] as DRARINIXPlaneCtrl;
            if (planeCtrl == null)
                return false;

            planeCtrl.PLANE_LOCATION = PlaneLocat;
            planeCtrl.PLANE_NORMAL = PlaneNormal;
            planeCtrl.PLANE_REFDIR1 = PlaneRefDir;
            planeCtrl.PLANE_REFDIR2 = MathUtil.VectorMath.VectorCross(PlaneNormal, PlaneRefDir);
            return true;
        }

        /// <summary>
        /// Returns an empty string rather than null when the mode, the popup or the plane editor is
        /// missing.
        /// </summary>
        public string GetUserDefinedPlaneName()
        {
            if (ControlOption != CONTROL_OPTION.PLANE && ControlOption != CONTROL_OPTION.PLANE_FLIP)
                return "";

            if (popupForm == null)
                return "";

            DRARINIXPlaneCtrl planeCtrl = popupForm.Controls[0] as DRARINIXPlaneCtrl;
            if (planeCtrl == null)
                return "";

            return planeCtrl.GetSelectedPlaneName();
        }

        /// <summary>
        /// True exactly when the popup exists with its plane editor in a plane mode; the form's
        /// actual visibility or opacity is not checked.
        /// </summary>
        public bool IsUserDefPlaneVisible()
        {
            if (ControlOption != CONTROL_OPTION.PLANE && ControlOption != CONTROL_OPTION.PLANE_FLIP)
                return false;

            if (popupForm == null)
                return false;

            DRARINIXPlaneCtrl planeCtrl = popupForm.Controls[0] as DRARINIXPlaneCtrl;
            if (planeCtrl == null)
                return false;

            return true;
        }

        /// <summary>
        /// Forwards a picked entity and its 3D mouse point to the plane editor, which sets the
        /// plane location from them.
        /// </summary>
        public bool SetPlaneLocationInfo(Pair entityID, double[] mousePicked3DPoint)
        {
            if (ControlOption != CONTROL_OPTION.PLANE && ControlOption != CONTROL_OPTION.PLANE_FLIP)
                return false;

            if (popupForm == null)
                return false;

            DRARINIXPlaneCtrl planeCtrl = popupForm.Controls[0] as DRARINIXPlaneCtrl;
            if (planeCtrl == null)
                return false;

            planeCtrl.SetPlaneLocaInfo(entityID, mousePicked3DPoint);
            return true;

        }
        #endregion

        #region Context Menu
        /// <summary>
        /// Each call builds a separate menu with one Clear item. The item starts disabled and is
        /// kept in the menu's Tag so the edit-mode handler can reach it without searching
        /// MenuItems.
        /// </summary>
        ContextMenu GetContextMenu()
        {
            ContextMenu menu = new ContextMenu();
            MenuItem item = new MenuItem("Clear", new EventHandler(Clear_Click));
            item.Enabled = false;
            menu.Tag = item;
            menu.MenuItems.Add(item);

            return menu;
        }

        /// <summary>
        /// Clears first, then notifies in each of the four modes alike. Listeners therefore see an
        /// empty box and a null picked entity. A mode outside the enum clears nothing and raises
        /// nothing.
        /// </summary>
        void Clear_Click(object sender, EventArgs e)
        {
            ClearData();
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
                case CONTROL_OPTION.PLANE:
                    if (PickCtrlOnDataClearEvent != null)
                    {
                        PickCtrlOnDataClearEvent(this);
                    }
                    break;
                case CONTROL_OPTION.PLANE_FLIP:
                    if (PickCtrlOnDataClearEvent != null)
                    {
                        PickCtrlOnDataClearEvent(this);
                    }
                    break;
            }
        }
        #endregion

        #region Control EventHandling

        /// <summary>
        /// Shared by both plane pop-up buttons. The document's pick filter is set to 0 while the
        /// plane editor is in use; the next edit-mode entry restores the mode's mask.
        /// </summary>
        private void popUpButton_Click(object sender, EventArgs e)
        {
            // In a floating feature form the document is its FeatureDocument, as for the edit boxes.
            FloatingFeatureForm floating = ParentForm as FloatingFeatureForm;
            Form frm = floating != null ? floating.FeatureDocument as Form : ParentForm;
            ICADDocument icadDoc = null; 
            if (frm != null)
            {
                icadDoc = frm as ICADDocument;
                icadDoc.SetPickFilter(0);
            }
            // A second click while the popup is open skips creation and only raises FocusInfoEvent
            // again.
            if (popupForm == null)
            {
                IDocument doc = null;
                if (icadDoc != null)
                    doc = icadDoc as IDocument;

                popupForm = GetPopUpForm(frm);
                if (PlaneDefBtnClickEvent != null)
                    PlaneDefBtnClickEvent(sender);
                // The popup is owned by the parent form, while the plane editor inside was given
                // the document form. This control is disabled until FormClosing re-enables it.
                popupForm.Show(ParentForm);
                DRARINIXPlaneCtrl planeCtrl = popupForm.Controls[0] as DRARINIXPlaneCtrl;
                Enabled = false;

                if (doc != null)
                {
                    doc.RefreshDisplay();
                }
            }
            // Always sends "Plane", even when the flip-plane button was clicked.
            if (FocusInfoEvent != null)
            {
                FocusInfoEvent(this, "Plane");
            }
        }

        /// <summary>
        /// When the displayed unit changes, the open plane editor is redrawn so its values show in
        /// the new unit. Nothing happens outside plane modes or without a popup.
        /// </summary>
        private void unitLabel_TextChanged(object sender, EventArgs e)
        {
            if (ControlOption != CONTROL_OPTION.PLANE && ControlOption != CONTROL_OPTION.PLANE_FLIP)
                return;

            if (popupForm == null)
                return;

            DRARINIXPlaneCtrl planeCtrl = popupForm.Controls[0] as DRARINIXPlaneCtrl;
            if (planeCtrl == null)
                return;

            planeCtrl.Refresh();
        }
        /// <summary>
        /// Only relays the click as FlipEvent; the edit box text and the picked entity stay
        /// unchanged.
        /// </summary>
        private void flipPlaneCheckButton_Click(object sender, System.EventArgs e)
        {
            if (FlipEvent != null)
                FlipEvent(this, e);
        }

        #endregion
    }
}
