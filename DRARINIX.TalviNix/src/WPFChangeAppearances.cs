/*
 * Lets the user change the color and transparency of picked faces, bodies, wire edges, reference
 * points and assembly components, and revert those changes. Picks come in through PickedEntity,
 * after PickedEntityValidate has filtered them, or through OnTreeNodeSelected. AddToListView
 * records each pick in the list with a PickedEntRestoreData tag that holds its saved state, then
 * applies the current color and transparency if their checkboxes are on. Later changes to the
 * color, the slider or the checkboxes walk the whole list again through UpdateColor or
 * UpdateTransparency, and in core-profile mode ModifyGL4Data patches the per-entity color buffers.
 * OK disposes the restore data and marks the document modified, while Cancel, End, a change of
 * entity type and the Remove menu items revert through RestoreProperties. Initialize must run
 * before any handler, because the control fields it assigns are null until then.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Drivers;
using PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.LorlaLio;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Drawing;
using DRARINIX.DisplayUtility;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using System.Collections.ObjectModel;
using DRARINIX.TalviNix.WPFUserControls;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.CADDocuments;

namespace DRARINIX.TalviNix
{
    public partial class WPFChangeAppearance : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Selection mode. Part files offer Face and Body, and assemblies offer Body and Part,
        /// where the combo shows Part as "Component". The mode decides which picks
        /// PickedEntityValidate keeps, which tree nodes OnTreeNodeSelected accepts, and how
        /// SetToFilterList names a geometry item.
        /// </summary>
        private enum SelectedEntity
        {
            Face,
            Body,
            Part
        };


        /// <summary>
        /// Backing source for EntitiesListView. Each entry's LVItem is a ListViewItem that is never
        /// shown directly. Its Name serves as the duplicate key and its Tag carries the
        /// PickedEntRestoreData. Each add or remove reassigns it as ItemsSource.
        /// </summary>
        public ObservableCollection<EntityDataCollection> selectedEntityDataCollection = new ObservableCollection<EntityDataCollection>();
        /// <summary>
        /// Opacity, not transparency: 1 minus the slider percentage. It starts at 0.5 to match the
        /// default slider value of 50. Only the slider handler changes it, and only while the
        /// transparency checkbox is on. The apply methods convert it back with 1.0 -
        /// m_fTranspValueGL.
        /// </summary>
        private float m_fTranspValueGL = 0.5f;
        /// <summary>
        /// Default slider position, on the 0 to 100 scale set in InitializeControlMembers.
        /// </summary>
        private const int m_iDefaultSliderValue = 50;
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Integration.ElementHost elementHost1;

        /// <summary>
        /// Set to true only by the OK handler and to false by Cancel. End reads it to decide
        /// whether every listed item must be reverted.
        /// </summary>
        private bool m_bIsOperationDone;

        /// <summary>
        /// Before Initialize or the first combo change this holds the enum default, Face, because
        /// Face is the first member.
        /// </summary>
        private SelectedEntity m_nSelectedEntity;
        /// <summary>
        /// The remaining fields hold references into the hosted WPF user control.
        /// InitializeControlMembers copies them from changeAppUserCtrl, so they stay null until
        /// Initialize runs.
        /// </summary>
        WPFChangeAppearancesUC changeAppUserCtrl;
        WPFButton wpfOKbutton;
        WPFButton wpfCancelbutton;
        WPFButton colorPickerbtn;
        WPFButton dropdownBtn;
        Slider TransparencySliderCtrl;
        WPFCheckBox ActivateTransparencyChkBox;
        WPFCheckBox ActivateColorPickerChkBox;
        WPFComboBox EntityTypecomboBox;
        WPFListView EntitiesListView;
        WPFGroupBox TransperancyGroupBox;
        /// <summary>
        /// The WinForms dialog's own help, OK and Cancel buttons are hidden. OK and Cancel are
        /// instead handled by the WPF buttons that InitializeControlMembers wires to
        /// WpfOKbutton_Click and WpfCancelbutton_Click.
        /// </summary>
        public WPFChangeAppearance()
        {
            InitializeComponent();
            helpButton.Visible = false;
            Ok.Visible = false;
            Cancel.Visible = false;
        }

        #region Private Implementation

        /// <summary>
        /// Shared click handler for the two context menu items built in
        /// SelEntityListView_PreviewMouseRightButtonDown. It dispatches on the Header text, so the
        /// headers there must match the case labels here exactly.
        /// </summary>
        private void ContextMenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            if (menuItem == null)
                return;

            // This is measured before anything changes. When the document had nothing selected at
            // the start, the display is refreshed at the end, because ClearSelectAndHighlightEnty
            // would then find nothing to clear and would not refresh.
            bool isTreeSelectionNeeded = false;
            if (CADDocument.GetSelectedEntities().Count == 0)
                isTreeSelectionNeeded = true;

            // The Header is always a plain string here, because the right-click handler assigns it
            // as one.
            string menuItemHeader = (string)menuItem.Header;
            switch (menuItemHeader)
            {
                case "Remove":
                    if (EntitiesListView.SelectedItems != null && EntitiesListView.SelectedItems.Count > 0)
                    {
                        bool isRegenerationDone = false;
                        // A copy of the selection is taken, so removing items from the source
                        // collection inside the loop does not change its Count.
                        System.Collections.IList indexItemToDelete = new System.Collections.ArrayList(EntitiesListView.SelectedItems);
                        int selectedIndex = EntitiesListView.SelectedIndex;
                        for (int intFirstInx = 0; intFirstInx < indexItemToDelete.Count; intFirstInx++)
                        {
                            // Every row in the list is an EntityDataCollection, so the cast yields
                            // the entry that is removed from selectedEntityDataCollection further
                            // down.
                            EntityDataCollection eDataCollection = indexItemToDelete[intFirstInx] as EntityDataCollection;
                            PickedEntRestoreData colorRestoreData = eDataCollection.LVItem.Tag as PickedEntRestoreData;
                            // Original properties are restored and the GL4 buffers are rebuilt
                            // before the restore data is disposed. Once disposed, its entity id
                            // and node can no longer be trusted.
                            colorRestoreData.RestoreProperties();
                            // Only geometry nodes have per-entity color buffers to patch. File and
                            // point nodes are redrawn by the single ReGenerateGL after the loop.
                            if(colorRestoreData.Node is EntityItemNode)
                            {
                                this.ModifyGL4Data(colorRestoreData.EntityId, colorRestoreData.Node as EntityItemNode);
                            }
                            colorRestoreData.Dispose();
                            isRegenerationDone = true;

                            EntitiesListView.SelectionChanged -= EntityListView_SelectionChanged;
                            // The loop item itself is removed. The handler is detached first so
                            // that each removal does not run the selection sync and clear the
                            // document selection partway through the loop.
                            this.selectedEntityDataCollection.Remove(eDataCollection);
                            // ItemsSource is set again to the same collection after each removal,
                            // so the view reflects the shortened collection.
                            this.EntitiesListView.ItemsSource = this.selectedEntityDataCollection;
                        }
                        // Regeneration runs once after all the removals, not once per item, and
                        // only if at least one item was processed.
                        if (isRegenerationDone)
                            this.ReGenerateGL();
                    }
                    else if (EntitiesListView.Items.Count == 1)
                    {
                       // With no row selected but exactly one item listed, Remove reverts that
                       // single item through the same path as Remove All. This matches the menu,
                       // which offers only Remove when one item is listed.
                       RestoreListViewItems();
                    }
                    break;
                case "Remove All":
                    // RestoreListViewItems clears the collection. The handler is detached so that
                    // the clear does not push a selection change into the document partway
                    // through.
                    EntitiesListView.SelectionChanged -= EntityListView_SelectionChanged;
                    RestoreListViewItems();
                    break;
            }

            // The OK state is recomputed after a removal. Once the list is empty,
            // EnableDisableOkButton disables OK.
            ClearSelectAndHighlightEnty();
            EnableDisableOkButton();
            // The handler is re-attached on every path, so both branches above may detach it.
            // Subscribing without detaching first would register it twice.
            EntitiesListView.SelectionChanged += EntityListView_SelectionChanged;

            if (isTreeSelectionNeeded)
                CADDocument.RefreshDisplay();
        }

        /// <summary>
        /// Called when the feature closes. It is the last point at which uncommitted appearance
        /// changes can be reverted.
        /// </summary>
        public void End()
        {
            // Unless OK finished the operation, closing the tool restores every item's original
            // appearance.
            if (!m_bIsOperationDone)
            {
                RestoreListViewItems();
            }

            // Leftover selection and highlight from the feature are cleared whether or not
            // anything was restored.
            ClearSelectAndHighlightEnty();
        }

        public void Initialize()
        {
            // The control fields and handlers must be in place before the combo is populated,
            // because populating it fires the combo's selection handler.
            InitializeControlMembers();

            // An assembly offers Component and Body. A part offers Face and Body, and Face is set
            // as the pick filter directly.
            if (((CADDocumentBase)this.Document).IsAssembly())
                PopulatePickFilterComboForAssemblyFiles();
            else
            {
                // The combo's SelectionChanged handler is already attached, so setting
                // SelectedIndex to 0 while populating runs EntityTypecomboBox_SelectionChanged.
                // For an assembly that handler is what sets Component mode and its pick filter.
                // For a part it sets Face again.
                SetPickFilter((int)(PICKFILTER.sftFace));
                m_nSelectedEntity = SelectedEntity.Face;
                PopulatePickFilterComboForPartFiles();
            }

            // Color starts enabled at 50% on the slider, which matches the initial opacity of 0.5.
            this.ActivateColorPickerChkBox.IsChecked = true;
            // If the transparency checkbox is off at this point, the slider's ValueChanged handler
            // returns early and m_fTranspValueGL keeps its 0.5.
            TransparencySliderCtrl.Value = m_iDefaultSliderValue;
            ((CADDocumentBase)this.Document).IsUnitsDropDownBtnVisible = false;
        }

        /// <summary>
        /// Calling this more than once would attach every handler again, so each event would then
        /// run its handler twice.
        /// </summary>
        private void InitializeControlMembers()
        {
            this.EntityTypecomboBox = this.changeAppUserCtrl.EntityTypeComboBox;
            // AddToListView reads the combo's Text property.
            EntityTypecomboBox.IsEditable = true;
            this.EntityTypecomboBox.SelectionChanged += EntityTypecomboBox_SelectionChanged;

            EntitiesListView = this.changeAppUserCtrl.EntitiesListView;
            // Moving the mouse over the list gives it keyboard focus without a click.
            this.EntitiesListView.MouseEnter += SelEntityListView_MouseEnter;
            this.EntitiesListView.SelectionChanged += EntityListView_SelectionChanged;

            // The context menu is rebuilt on each right-click to fit the current item count and
            // selection.
            this.EntitiesListView.PreviewMouseRightButtonDown += SelEntityListView_PreviewMouseRightButtonDown;

            this.TransperancyGroupBox = this.changeAppUserCtrl.TransperancyGroupBox;

            this.TransparencySliderCtrl = this.changeAppUserCtrl.TransperancySlider;
            this.TransparencySliderCtrl.Value = m_iDefaultSliderValue;
            this.TransparencySliderCtrl.Minimum = 0;
            this.TransparencySliderCtrl.Maximum = 100;
            // The handler is attached only after Value, Minimum and Maximum are set, so these
            // initial assignments do not trigger a transparency update.
            this.TransparencySliderCtrl.ValueChanged += this.TransparencySliderCtrl_ValueChanged;

            this.ActivateColorPickerChkBox = this.changeAppUserCtrl.ApplyColorCheckBox;
            // Checked and Unchecked share one handler, which reads IsChecked to tell which event
            // occurred.
            this.ActivateColorPickerChkBox.Checked += this.ActivateColorPickerChkBox_Checked;
            this.ActivateColorPickerChkBox.Unchecked += this.ActivateColorPickerChkBox_Checked;


            this.ActivateTransparencyChkBox = this.changeAppUserCtrl.ApplyTransperancyCheckBox;
            // The same pattern is used for transparency: one handler for both states, which
            // branches on IsChecked.
            this.ActivateTransparencyChkBox.Checked += this.ActivateTransparencyChkBox_Checked;
            this.ActivateTransparencyChkBox.Unchecked += this.ActivateTransparencyChkBox_Checked;


            this.wpfOKbutton = this.changeAppUserCtrl.OkBtn;
            this.wpfOKbutton.Click += WpfOKbutton_Click;
            this.wpfCancelbutton = this.changeAppUserCtrl.CancelBtn;

            this.wpfCancelbutton.Click += WpfCancelbutton_Click;

            this.colorPickerbtn = this.changeAppUserCtrl.ColorPickerBtn;

            // The swatch button and the dropdown arrow both open the same color dialog.
            this.colorPickerbtn.Click += this.dropdownBtn_Click;

            this.dropdownBtn = this.changeAppUserCtrl.DropdwonBtn;
            this.dropdownBtn.Click += this.dropdownBtn_Click;


        }
        /// <summary>
        /// This keeps the document selection in step with the list. Selecting a row selects its
        /// entity in the view, and clearing the row selection clears the view selection.
        /// </summary>
        private void EntityListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The view is refreshed only when this handler actually changed the document
            // selection.
            bool isSelectionChanged = false;

            // Only events that come from the entity list are handled, so routed selection events
            // from elsewhere are ignored.
            if (e.Source is WPFListView)
            {
                WPFListView view = (WPFListView)e.Source;
                if (view.Items.Count > 0 && view.SelectedItem != null)
                {
                    // SelectedItem is the bound EntityDataCollection. Its LVItem carries the
                    // restore data that identifies the entity and node.
                    ListViewItem selected = (view.SelectedItem as EntityDataCollection).LVItem;
                    if (selected != null)
                    {
                        // The old selection is cleared first, so the document selection mirrors
                        // only the one row that is current now.
                        CADDocument.ClearSelectedEntities();

                        PickedEntRestoreData lvData = selected.Tag as PickedEntRestoreData;
                        // The pair has the same shape as a pick, with the entity id first and the
                        // tree node second, so the document can highlight it like a picked entity.
                        Pair pair = new Pair(lvData.EntityId, lvData.Node);
                        CADDocument.AddSelectedEntity(pair);
                        isSelectionChanged = true;
                    }
                    else
                    {
                        // When the row has no LVItem, any document selection is dropped and the
                        // row selection is cleared to keep the two in step.
                        List<Pair> selectedEntites = CADDocument.GetSelectedEntities();
                        if (selectedEntites != null && selectedEntites.Count > 0)
                        {
                            EntitiesListView.SelectedItems.Clear();
                            isSelectionChanged = true;

                            CADDocument.ClearSelectedEntities();
                        }
                    }
                }
                else
                {
                    // An empty list or no selected row clears the document selection, but only if
                    // something was selected, so no needless refresh happens.
                    List<Pair> selectedEntites = CADDocument.GetSelectedEntities();
                    if (selectedEntites != null && selectedEntites.Count > 0)
                    {
                        EntitiesListView.SelectedItems.Clear();
                        isSelectionChanged = true;

                        CADDocument.ClearSelectedEntities();
                    }
                }
                if (isSelectionChanged)
                    Document.RefreshDisplay();

            }
        }
        /// <summary>
        /// On OK the new color goes into the swatch button's background, which GetPickedColor reads
        /// on every later application.
        /// </summary>
        private void dropdownBtn_Click(object sender, RoutedEventArgs e)
        {
            // The current color is taken from the button background. This assumes a solid brush.
            Color btnColor = ((SolidColorBrush)colorPickerbtn.Background).Color;

            // FullOpen shows the custom-color section of the dialog straight away.
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.FullOpen = true;

            // The WPF color is converted to a System.Drawing color, so the dialog opens on the
            // swatch's current color, alpha included.
            System.Drawing.Color currentColor = System.Drawing.Color.FromArgb(btnColor.A, btnColor.R, btnColor.G, btnColor.B);
            colorDialog.Color = currentColor;
            double[] rgba = GetRGBA(currentColor);
            // The color is reapplied even when the dialog is cancelled, as long as color is
            // enabled.
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Drawing.Color clr = colorDialog.Color;
                double[] colorValues = GetRGBA(clr);
                // The brush keeps the alpha from the dialog color. GetPickedColor later reads the
                // color back from this brush.
                SolidColorBrush brush1 = new SolidColorBrush(new Color() { R = clr.R, G = clr.G, B = clr.B, A = clr.A });

                this.colorPickerbtn.Background = brush1;
            }
            // IsChecked is a nullable bool, so the test is written as == false. A null state would
            // fall through and apply the color.
            if (ActivateColorPickerChkBox.IsChecked == false)
            {
                return; //Dont apply color untill the checkboc box is checked
            }
            // UpdateColor reapplies the swatch color to every listed item, not only the ones added
            // most recently.
            this.UpdateColor();
        }
        /// <summary>
        /// Every color application reads the color through here, so the swatch background is the
        /// only store of the chosen color.
        /// </summary>
        private System.Drawing.Color GetPickedColor()
        {
            Color currentColor = ((SolidColorBrush)colorPickerbtn.Background).Color;

            // Example: an opaque mid-grey brush becomes FromArgb(255, 128, 128, 128).
            return System.Drawing.Color.FromArgb(currentColor.A, currentColor.R, currentColor.G, currentColor.B);
        }
        /// <summary>
        /// Returns the channels in R, G, B, A order as fractions of 255. For example, opaque white
        /// gives 1, 1, 1, 1.
        /// </summary>
        private double[] GetRGBA(System.Drawing.Color clr)
        {
            // An empty color yields null rather than four zeros.
            if (clr.IsEmpty)
            {
                return null;
            }

            double[] rgba = new double[4];

            // Each channel is scaled to the range 0 to 1. For example, 128 gives about 0.502.
            rgba[0] = ((double)clr.R) / 255;
            rgba[1] = ((double)clr.G) / 255;
            rgba[2] = ((double)clr.B) / 255;
            rgba[3] = ((double)clr.A) / 255;

            return rgba;
        }
        /// <summary>
        /// These item texts must match the case labels in EntityTypecomboBox_SelectionChanged.
        /// "Component" there maps to SelectedEntity.Part.
        /// </summary>
        private void PopulatePickFilterComboForAssemblyFiles()
        {
            EntityTypecomboBox.Items.Clear();
            WPFComboBoxItem comboBoxItem = new WPFComboBoxItem();
            comboBoxItem.Content = "Component";
            WPFComboBoxItem bodyItem = new WPFComboBoxItem();
            bodyItem.Content = "Body";
            EntityTypecomboBox.Items.Add(comboBoxItem);
            EntityTypecomboBox.Items.Add(bodyItem);

            // Changing the index from none to 0 raises SelectionChanged, which sets the pick
            // filter and the mode.
            EntityTypecomboBox.SelectedIndex = 0;    // Select default selction.
        }
        /// <summary>
        /// Same as the assembly version, but with Face in place of Component. The texts must match
        /// the part-file case labels in the combo handler.
        /// </summary>
        private void PopulatePickFilterComboForPartFiles()
        {
            EntityTypecomboBox.Items.Clear();
            WPFComboBoxItem comboBoxItem = new WPFComboBoxItem();
            comboBoxItem.Content = "Face";
            WPFComboBoxItem bodyItem = new WPFComboBoxItem();
            bodyItem.Content = "Body";
            EntityTypecomboBox.Items.Add(comboBoxItem);
            EntityTypecomboBox.Items.Add(bodyItem);

            EntityTypecomboBox.SelectedIndex = 0;    // Select default selction.
        }
        #endregion

        #region ITreeEvents
        public void OnTreeLostFocus()
        {
            // Nothing to Implement
        }
        /// <summary>
        /// Returns true only when a new list item was created and applied. Unsupported node types
        /// and duplicates return false.
        /// </summary>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // In Face mode, picks from the tree are never accepted. Faces can only be picked in
            // the view.
            if (m_nSelectedEntity == SelectedEntity.Face)
                return false;

            DRARINIXTreeNode treeNode = node as DRARINIXTreeNode;
            bool isAdded = false;
            // The node type decides how the pick is keyed: geometry by its original body id,
            // components by -1, and points by their node id.
            switch (treeNode.GetNodeType())
            {
                case UnifiedInterop.NODETYPE.NODETYPE_GEOM:
                    // Component mode ignores geometry nodes, so the result stays false for them.
                    if (m_nSelectedEntity != SelectedEntity.Part)
                    {
                        EntityItemNode entityItemNode = treeNode as EntityItemNode;
                        if (entityItemNode == null)
                            return false;
                        // A geometry node picked in the tree is always keyed by its original body
                        // id, so the whole body is listed, not a single face.
                        int bodyId = entityItemNode.GetOriginalBody();
                        UnifiedInterop.ESDATASUBTYPE subType = entityItemNode.GetEsDataSubtype();
                        Pair pair = new Pair(bodyId, entityItemNode);
                        switch (subType)
                        {
                            case UnifiedInterop.ESDATASUBTYPE.Faces:
                            case UnifiedInterop.ESDATASUBTYPE.Solids:
                                {
                                    // Face mode has already returned above, so in practice this
                                    // branch runs in Body mode.
                                    if (m_nSelectedEntity == SelectedEntity.Face || m_nSelectedEntity == SelectedEntity.Body)
                                    {
                                        isAdded = AddToListView(pair);
                                        if (isAdded)
                                        {
                                            // A GL4 renderer regenerates everything. Other
                                            // renderers regenerate only faces, since a face or
                                            // solid body was added.
                                            if (CADDocument.CADRenderer is ICADGL4Operations)
                                            {
                                                ReGenerateGL();
                                            }
                                            else
                                                CADDocument.RegenerateGL(ENTITYTYPE.etFACE);
                                        }
                                    }
                                    break;
                                }
                            case UnifiedInterop.ESDATASUBTYPE.ESSUBTYPE_WIRE:
                                {
                                    // Part mode is excluded earlier, so wire bodies are added in
                                    // Body mode and regenerated as wires outside GL4.
                                    if (m_nSelectedEntity != SelectedEntity.Face)
                                    {
                                        isAdded = AddToListView(pair);
                                        if (isAdded)
                                        {
                                            if (CADDocument.CADRenderer is ICADGL4Operations)
                                            {
                                                ReGenerateGL();
                                            }
                                            else
                                                CADDocument.RegenerateGL(ENTITYTYPE.etWIRE);
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                    break;

                case UnifiedInterop.NODETYPE.NODETYPE_FILE:
                    {
                        // Can select both body and part file.
                        if (m_nSelectedEntity != SelectedEntity.Body && treeNode.Parent != null)
                        {
                            // A component has no geometry id, so -1 is used as its entity id.
                            Pair pair = new Pair(-1, treeNode as DRARINIX.MelveTor.FileItemNode);
                            isAdded = AddToListView(pair);
                            if (isAdded)
                            {
                                this.ReGenerateGL();
                            }
                        }
                    }
                    break;
                case UnifiedInterop.NODETYPE.NODETYPE_PMI_POINT:
                    {
                        // Face mode returned earlier, so reference points are accepted from the
                        // tree only in Body mode.
                        if (m_nSelectedEntity != SelectedEntity.Part)
                        {
                            ReferencePointNode referenceNode = treeNode as ReferencePointNode;
                            // The point's node id takes the place of a geometry id, and
                            // AddToListView uses it to build the "POINT" item name.
                            Pair pair = new Pair((int)referenceNode.m_NodeID, referenceNode);
                            isAdded = AddToListView(pair);
                            if (isAdded)
                            {
                                if (CADDocument.CADRenderer is ICADGL4Operations)
                                {
                                    ReGenerateGL();
                                }
                                else
                                    CADDocument.RegenerateGL(ENTITYTYPE.etWIRE);
                            }
                        }
                    }
                    break;
            }
            return isAdded;
        }

        public void ReDraw() { /*Nothing to implement.*/ }
        #endregion
        #region ICADFeature Implementation

        public string GetFeatureName()
        {
            return "Change Appearances";
        }

        public bool HasUI()
        {
            return true;
        }

        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <summary>
        /// A fixed height that the host uses for the feature panel.
        /// </summary>
        public int GetFeatureUIHeight()
        {
            return 245;
        }

        /// <summary>
        /// A new delegate to PickedEntity is returned on each access. PickedEntityValidate filters
        /// the picks before it runs.
        /// </summary>
        OnPickSelected ICADFeature.pickProperty => new OnPickSelected(PickedEntity);
        OnPickValidate ICADFeature.PickValidate => new OnPickValidate(PickedEntityValidate);

        /// <summary>
        /// Called with the picks that survived PickedEntityValidate. It returns true only when a
        /// new item was listed.
        /// </summary>
        public bool PickedEntity(PickEventArgs e)
        {
            // An empty pick list adds nothing and, because of this early return, leaves the
            // selection and highlight as they were.
            if (e.PsIDs.Count == 0)
                return false;
            // Only the first picked pair is added. The pick is then cleared so that highlighting
            // does not hide the new color.
            bool isInputPerformed = AddToListView(e.PsIDs[0] as Pair);
            if (isInputPerformed)
            {
                this.ReGenerateGL();
            }
            // Selection and highlight are cleared even when nothing was added.
            CADDocument.ClearSelectedEntities();
            CADDocument.ClearHighLightedEntities();
            return isInputPerformed;
        }
        /// <summary>
        /// Filters the raw picks by the current mode before PickedEntity sees them. The caller's
        /// list is replaced, so any pick not copied into p_DRARINIXPairs is discarded.
        /// </summary>
        public void PickedEntityValidate(ref System.Collections.ArrayList pickedents)
        {
            System.Collections.ArrayList p_DRARINIXPairs = new System.Collections.ArrayList();
            for (int intFirstInx = 0; intFirstInx < pickedents.Count; intFirstInx++)
            {
                // Each entry is assumed to be a Pair of entity id and tree node, the same shape
                // that AddToListView consumes.
                Pair pair = (Pair)pickedents[intFirstInx];
                DRARINIXTreeNode ccetreeNode = pair.Second as DRARINIXTreeNode;
                switch (ccetreeNode.GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.NODETYPE_GEOM:
                        {
                            if (m_nSelectedEntity == SelectedEntity.Face)
                            {
                                // In Face mode, only ids that are faces survive validation.
                                if (!DRARINIX.Drivers.PsUtility.IsFace(Convert.ToInt32(pair.First)))
                                    continue;
                                p_DRARINIXPairs.Add(pickedents[intFirstInx]);
                            }
                            else if (m_nSelectedEntity == SelectedEntity.Body)
                            {
                                // In Body mode a pick on a face of a solid body is dropped,
                                // because its id matches neither the body id nor an edge.
                                EntityItemNode eNode = ccetreeNode as EntityItemNode;
                                int entID = Convert.ToInt32(pair.First);
                                // In Body mode a pick on the body itself is kept. An edge of a
                                // wire body is replaced by its body id, and any other pick is
                                // dropped.
                                if (eNode.GetOriginalBody() == entID)
                                {
                                    p_DRARINIXPairs.Add(pickedents[intFirstInx]);
                                    continue;
                                }

                                if (PsUtility.IsEdge(entID))
                                {
                                    if (eNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.ESSUBTYPE_WIRE)
                                    {
                                        // The picked edge id is replaced by its body id, so adding
                                        // several edges of one wire body lists that body only
                                        // once.
                                        p_DRARINIXPairs.Add(new Pair(eNode.GetOriginalBody(), eNode));
                                    }
                                }
                                continue;
                            }
                        }
                        // A geometry pick in Component mode reaches this break without being
                        // copied, so geometry is never picked in that mode.
                        break;

                    case UnifiedInterop.NODETYPE.NODETYPE_FILE:
                        {
                            // Can pick both body and part file.
                            if (ccetreeNode.Parent == null)
                                continue;
                            p_DRARINIXPairs.Add(pickedents[intFirstInx]);
                        }
                        break;
                    case UnifiedInterop.NODETYPE.NODETYPE_PMI_POINT:
                        {
                            // Reference points pass validation in every mode, whatever the
                            // selected entity type.
                            p_DRARINIXPairs.Add(pickedents[intFirstInx]);
                        }
                        break;
                }
            }
            // The list passed in by reference is rewritten in place with only the accepted picks.
            pickedents.Clear();
            // Clone is a shallow copy, so the same Pair objects go back into the caller's list.
            pickedents.AddRange((System.Collections.ICollection)p_DRARINIXPairs.Clone());
        }

        private void SelEntityListView_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as WPFListView).Focus();
        }
        /// <summary>
        /// Builds a new context menu for each right-click. With an empty list the menu is removed,
        /// so nothing opens.
        /// </summary>
        private void SelEntityListView_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            WPFListView lView = sender as WPFListView;
            // Set ContextMenu Only when SelEntityListView Item exists.
            if (lView.Items != null && lView.Items.Count > 0)
            {
                // Create The Context Menu object.
                lView.ContextMenu = new ContextMenu();

                // Remove Menu Button.
                MenuItem removeMenuItem = new MenuItem();
                removeMenuItem.Header = "Remove";
                removeMenuItem.Click += new RoutedEventHandler(ContextMenuItem_Click);
                //Remove All Menu Button
                MenuItem removeAllMenuItem = new MenuItem();
                removeAllMenuItem.Header = "Remove All";
                removeAllMenuItem.Click += new RoutedEventHandler(ContextMenuItem_Click);

                // Prepare Context Menu Based On User Selection of Item(is item selected or is list empty).
                if (lView.SelectedItem != null)
                {
                    // With a row selected, Remove is always offered, and Remove All only when more
                    // than one item is listed. With no row selected, one item gets Remove, which
                    // then reverts that item, and several items get Remove All.
                    if (lView.Items.Count == 1)
                        lView.ContextMenu.Items.Add(removeMenuItem);
                    else
                    {
                        lView.ContextMenu.Items.Add(removeMenuItem);
                        lView.ContextMenu.Items.Add(removeAllMenuItem);
                    }

                }
                else if (lView.Items.Count == 1)
                    lView.ContextMenu.Items.Add(removeMenuItem);
                else
                    lView.ContextMenu.Items.Add(removeAllMenuItem);

                // The menu itself does not change the model, but the display is refreshed before
                // it opens.
                Document.RefreshDisplay();
            }
            else
                lView.ContextMenu = null;
        }

        /// <summary>
        /// Runs on every slider change. Once the checkbox is on, each move rewrites the
        /// transparency of every listed item through UpdateTransparency.
        /// </summary>
        private void TransparencySliderCtrl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // While the checkbox is off, slider moves leave the geometry untouched. Checking the
            // box applies the current value.
            if (ActivateTransparencyChkBox.IsChecked == false)
            {
                return; //Dont apply transparency untill the checkboc box is checked
            }
            // Selection and highlight are cleared first, so their display does not hide the new
            // transparency.
            CADDocument.ClearSelectedEntities();
            CADDocument.ClearHighLightedEntities();

            // The slider runs from 0 to 100 and is mapped to opacity. For example, 50 becomes 0.5
            // and 80 becomes 0.2. The transparency is reapplied only when the value actually
            // changes.
            float fSliderValue = 1.0f - (float)TransparencySliderCtrl.Value / 100.0f;
            // Exact float comparison. A slider event that maps to the same opacity, such as
            // setting the same value again, causes no update.
            if (m_fTranspValueGL != fSliderValue)
            {
                m_fTranspValueGL = fSliderValue;
                this.UpdateTransparency();
            }

        }
        /// <summary>
        /// The flag is cleared so that End reverts the changes when the feature resets.
        /// </summary>
        private void WpfCancelbutton_Click(object sender, RoutedEventArgs e)
        {
            m_bIsOperationDone = false;
            this.CADDocument.ResetFeature();
        }

        /// <summary>
        /// Commits the changes. The document is marked modified only when the list holds items. The
        /// restore data is then disposed without restoring, and the feature is reset.
        /// </summary>
        private void WpfOKbutton_Click(object sender, RoutedEventArgs e)
        {
            // Do not do anything when changes are not made.
            if (EntitiesListView.Items != null && EntitiesListView.Items.Count > 0)
            {
                // The first tree node is taken as the root. Its data object's modified flag is
                // raised once, and a flag that is already set is left as it is.
                DRARINIX.MelveTor.DRARINIXTreeNode rootNode = this.CADDocument.GetTree().Nodes[0] as DRARINIX.MelveTor.DRARINIXTreeNode;
                if (rootNode != null && rootNode.OriginalDataObject.ISMODIFIED == false)
                {
                    rootNode.OriginalDataObject.ISMODIFIED = true;
                }

                // Only the dsNOTHING state is promoted to dsMODIFIED. Any other state apart from
                // dsMODIFIED is left untouched.
                if (this.CADDocument.DocumentState != DOCUMENTSTATE.dsMODIFIED)
                {
                    switch (this.CADDocument.DocumentState)
                    {
                        case DOCUMENTSTATE.dsNOTHING:
                            this.CADDocument.DocumentState = DOCUMENTSTATE.dsMODIFIED;
                            break;
                    }
                }
            }
            // Restore data is disposed without being restored, so the applied appearance stays.
            // m_bIsOperationDone then stops End from reverting it.
            ClearListViewItems();
            this.wpfOKbutton.IsEnabled = false;
            m_bIsOperationDone = true;
            // ResetFeature runs after m_bIsOperationDone is set, so End sees the flag and keeps
            // the applied appearance.
            CADDocument.ResetFeature();
        }

        /// <summary>
        /// Turning color off restores only each item's previous color, so any applied transparency
        /// stays. Turning it on reapplies the swatch color to the whole list.
        /// </summary>
        private void ActivateColorPickerChkBox_Checked(object sender, RoutedEventArgs e)
        {
            bool bIsColorEnabled;
            if (ActivateColorPickerChkBox.IsChecked == false)
            {
                if ((EntitiesListView.Items != null) && (EntitiesListView.Items.Count > 0))
                {
                    foreach (var item in EntitiesListView.Items)
                    {
                        PickedEntRestoreData colorRestoreData = ((EntityDataCollection)item).LVItem.Tag as PickedEntRestoreData;

                        // Only the color is reverted here. The item stays in the list with its
                        // restore data, so color can be applied again later.
                        colorRestoreData.RestorePreviousColor();

                        if (colorRestoreData.Node is EntityItemNode)
                        {
                            this.ModifyGL4Data(colorRestoreData.EntityId, colorRestoreData.Node as EntityItemNode);
                        }
                    }
                    // All entities are regenerated once after the loop, not once per item.
                    this.ReGenerateGL();
                    this.Document.RefreshDisplay();
                }
            }
            else
            {
                UpdateColor();
            }
            // The color button and the dropdown button are enabled only while color is checked.
            WPFButton tmpcb = colorPickerbtn;
            WPFButton tmpbtn = dropdownBtn;
            // Both buttons and the local flag take the checkbox state. The cast to bool assumes
            // the checkbox is never in the null state.
            tmpbtn.IsEnabled = tmpcb.IsEnabled = bIsColorEnabled = (bool)ActivateColorPickerChkBox.IsChecked;
            this.EnableDisableOkButton();

        }

        /// <summary>
        /// Turning transparency off restores each item's previous transparency and hides the slider
        /// group. Turning it on applies the stored opacity and shows the group.
        /// </summary>
        private void ActivateTransparencyChkBox_Checked(object sender, RoutedEventArgs e)
        {

            if (ActivateTransparencyChkBox.IsChecked == false)
            {
                if ((EntitiesListView.Items != null) && (EntitiesListView.Items.Count > 0))
                {
                    foreach (var item in EntitiesListView.Items)
                    {
                        PickedEntRestoreData colorRestoreData = ((EntityDataCollection)item).LVItem.Tag as PickedEntRestoreData;
                        // The node and id are read before the restore call, and the buffers are
                        // patched from these values.
                        EntityItemNode pNode = colorRestoreData.Node as EntityItemNode;
                        int nEntityID = colorRestoreData.EntityId;
                        colorRestoreData.RestorePreviousTransparency();

                        if (pNode != null)
                        {
                            this.ModifyGL4Data(nEntityID, pNode);
                        }
                    }
                    // Outside GL4 only faces are regenerated, because transparency is written to
                    // faces.
                    if (CADDocument.CADRenderer is ICADGL4Operations)
                    {
                        ReGenerateGL();
                    }
                    else
                        CADDocument.RegenerateGL(ENTITYTYPE.etFACE);
                    this.Document.RefreshDisplay();
                }
                // The slider group is shown only while transparency is active.
                TransperancyGroupBox.Visibility = Visibility.Collapsed;
            }
            else
            {
                // UpdateTransparency uses m_fTranspValueGL. The slider handler updates that field
                // only while this box is checked, so it holds the value from the last checked
                // slider change, or 0.5 at start.
                this.UpdateTransparency();
                TransperancyGroupBox.Visibility = Visibility.Visible;
            }
            this.EnableDisableOkButton();
        }

        /// <summary>
        /// OK is enabled only when the list holds at least one item and color or transparency is
        /// checked. For example, one item with both boxes off leaves OK disabled.
        /// </summary>
        private void EnableDisableOkButton()
        {
            // Handlers can fire before Initialize has assigned the list, and this guard makes them
            // do nothing then.
            if (EntitiesListView == null)
                return;
            // OK needs at least one item and at least one of color or transparency checked.
            if (((bool)ActivateTransparencyChkBox.IsChecked || (bool)ActivateColorPickerChkBox.IsChecked))
            {
                if (EntitiesListView.Items.Count > 0)
                {
                    wpfOKbutton.IsEnabled = true;
                    return;
                }
            }
            wpfOKbutton.IsEnabled = false;
        }

        /// <summary>
        /// Switching the entity type reverts and empties the list, then sets the pick filter and
        /// mode that match the item text. Texts that match no label leave the mode as it was.
        /// </summary>
        private void EntityTypecomboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            WPFComboBoxItem item = (WPFComboBoxItem)EntityTypecomboBox.SelectedItem;
            // Clearing the combo's items raises a change with no selected item, and that case
            // returns here without reverting anything.
            if (item == null)
                return;

            // Changing the entity type reverts all current changes first, because the list holds
            // only one kind of entity.
            RestoreListViewItems();

            // The item texts differ by document kind, so each kind is matched against its own
            // label set.
            if (CADDocument.IsAssembly())
            {
                switch (item.Content.ToString())
                {
                    case "Body":
                        SetPickFilter((int)PICKFILTER.sftBody);
                        m_nSelectedEntity = SelectedEntity.Body;
                        selectedEntityDataCollection.Clear();
                        break;

                    case "Component":
                        SetPickFilter((int)PICKFILTER.sftFileName);
                        m_nSelectedEntity = SelectedEntity.Part;
                        selectedEntityDataCollection.Clear();
                        break;
                }
            }
            else
            {
                switch (item.Content.ToString())
                {
                    case "Face":
                        SetPickFilter((int)PICKFILTER.sftFace);
                        m_nSelectedEntity = SelectedEntity.Face;
                        selectedEntityDataCollection.Clear();
                        break;

                    case "Body":
                        SetPickFilter((int)PICKFILTER.sftBody);
                        m_nSelectedEntity = SelectedEntity.Body;
                        selectedEntityDataCollection.Clear();
                        break;
                }
            }
            // The list is now empty, so this disables OK.
            this.EnableDisableOkButton();

            CADDocument.RefreshDisplay();
        }
        /// <summary>
        /// Rewrites the color-buffer entries of one entity from its current stored color and
        /// transparency. A body id rewrites every face of the body, and a face id rewrites just
        /// that face.
        /// </summary>
        private void ModifyGL4Data(int EntityID, EntityItemNode entNode)
        {
            // Only the core-profile renderer keeps per-entity VBO colors. Other profiles redraw
            // from the geometry alone.
            if (this.CADDocument.DisplayControl.DisplayControlProfileType != DISPLAYCONTROLPROFILE.CoreProfile)
                return;

            // A body id refreshes every face of the body. Any other id refreshes only that
            // entity's range.
            if(EntityID == entNode.GetOriginalBody())
            {
                ReCreateBodyColorBuffer(entNode);
            }
            else
            {
                SetDataToVBO(EntityID, entNode);
            }
        }

        /// <summary>
        /// Rewrites the buffer entries of every original edge of a wire node. The passed entity id
        /// is not used to choose the edges.
        /// </summary>
        private void ModifyGL4WireframeData(int entityID, EntityItemNode entNode)
        {
            if (this.CADDocument.DisplayControl.DisplayControlProfileType != DISPLAYCONTROLPROFILE.CoreProfile)
                return;

            // Every original edge of the wire node is refreshed, not only the picked entity id.
            ICollection<int> edgeList = ((CCEGLDataObject)entNode.OriginalDataObject.GLDataObject).m_EdgeOriginalIds.Keys;
            // A wire node with no recorded edges has nothing to rewrite.
            if (edgeList.Count <= 0)
            {
                return;
            }

            foreach (int edgeId in edgeList)
            {
                SetDataToVBO(edgeId, entNode);
            }

        }
        /// <summary>
        /// Rewrites each face of the node's original body one by one, then refreshes the node's
        /// transparency state once for the whole body.
        /// </summary>
        private void ReCreateBodyColorBuffer(EntityItemNode entNode)
        {
            int nBodyId = entNode.GetOriginalBody();
            List<int> faceList = new List<int>();
            PsUtility.GetFaceList(nBodyId, ref faceList);
            foreach (int nFaceId in faceList)
            {
                SetEntityDataToVBO(nFaceId, entNode);
            }
            // Transparency is refreshed once for the node after all the faces are written, not
            // once per face.
            SetTranspToNodeGLData(entNode);
        }
        /// <summary>
        /// Writes one entity's color and opacity into its slice of the node's color VBO. It returns
        /// whether the entity has a stored transparency value, and false when the node is null or
        /// the document is not in core-profile mode.
        /// </summary>
        private bool SetEntityDataToVBO(int EntityID, EntityItemNode entNode)
        {
            if (entNode == null)
                return false;

            if (!this.CADDocument.IsDocumentInCoreProfileMode())
                return false;

            // For wire nodes, the swatch color is used when color is checked, otherwise the node's
            // own color.
            UnifiedInterop.DRARINIXColor drarinixColor;
            if (ActivateColorPickerChkBox.IsChecked == true)
            {
                drarinixColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(GetPickedColor());
            }
            else
                drarinixColor = entNode.GetColor();
            // For non-wire entities, the color stored on the entity overrides the picked color. If
            // no color is stored, -1 components are written to the buffer.
            if (entNode.GetEsDataSubtype() != UnifiedInterop.ESDATASUBTYPE.ESSUBTYPE_WIRE)
            {
                System.Drawing.Color iColor = new System.Drawing.Color();
                // The color read back here is the one ApplyColorToSelEntity or a restore has
                // already written to the entity.
                if (PsUtility.GetEntityColor(EntityID, ref iColor))
                {
                    drarinixColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(iColor);
                }
                else
                    drarinixColor.Red = drarinixColor.Green = drarinixColor.Blue = -1;
            }
            double transpVal = 0.0d;
            // transpVal stays 0 when no value is stored, and the result flag tells the caller
            // whether a stored value was found.
            bool bIsTransp = PsUtility.GetTransparencyValue(EntityID, ref transpVal);
            // Alpha is the opacity read back from the entity. For example, a stored transparency
            // of 0.25 gives alpha 0.75. If no transparency is stored, transpVal stays 0 and alpha
            // is 1.
            OpenTK.Vector4 colorTrans = new OpenTK.Vector4((float)drarinixColor.Red,
                                                                (float)drarinixColor.Green,
                                                                (float)drarinixColor.Blue,
                                                                (float)(1.0 - transpVal));
            // Entities with no GL index range are skipped, but the transparency flag is still
            // returned.
            if (entNode.OriginalDataObject.GLDataObject.EntityGLIndices.ContainsKey(EntityID))
            {
                // The index detail gives the entity's range in the shared buffers, and only that
                // range of the color buffer is overwritten.
                CoreProfileUtility.BufferIndexDetail trianglesIndexData = entNode.OriginalDataObject.GLDataObject.EntityGLIndices[EntityID];

                Dictionary<int, CoreProfileUtility.BufferIndexDetail> entityIndicesInfo = entNode.OriginalDataObject.GLDataObject.EntityGLIndices;

                int nColorBufferId = entNode.OriginalDataObject.GLDataObject.GLDataVbo.m_iColorBufferID;
                CoreProfileUtility.ModifyVBO(trianglesIndexData, nColorBufferId, colorTrans);
            }

            return bIsTransp;
        }

        /// <summary>
        /// Writes the buffer for one entity, then updates the node's transparency bit from whether
        /// that entity has stored transparency.
        /// </summary>
        private void SetDataToVBO(int EntityID, EntityItemNode entNode)
        {
            bool bIsTransp = SetEntityDataToVBO(EntityID, entNode);
            SetTransparencyofFaceToGLData(entNode, bIsTransp);
        }

        /// <summary>
        /// The transparency bit is reset from the flag before SetUpGLTranspInfo runs.
        /// </summary>
        private void SetTransparencyofFaceToGLData(EntityItemNode entNode, bool bIsTransp)
        {
            ReSetTransparencyBit(entNode, bIsTransp);

            SetUpGLTranspInfo(entNode);
        }

        /// <summary>
        /// Transparency state for a whole body is taken from the node's faces, since no single
        /// entity's flag applies to all of them.
        /// </summary>
        private void SetTranspToNodeGLData(EntityItemNode entNode)
        {
            ReSetFaceTransparencyInNode(entNode);

            SetUpGLTranspInfo(entNode);
        }

        /// <summary>
        /// Every color or transparency change ends here or in a direct RegenerateGL call, so the
        /// display reflects the new state.
        /// </summary>
        private void ReGenerateGL()
        {
            // Without GL4, faces and wires are regenerated separately. GL4 regenerates all
            // entities in one call.
            if (!(CADDocument.CADRenderer is ICADGL4Operations))
            {
                CADDocument.RegenerateGL(ENTITYTYPE.etFACE);
                CADDocument.RegenerateGL(ENTITYTYPE.etWIRE);
                return;
            }
            CADDocument.ReGenerateAllEntities();
        }
        /// <summary>
        /// Reapplies the swatch color to every listed item according to its node type, then
        /// regenerates and refreshes once.
        /// </summary>
        private void UpdateColor()
        {
            if (EntitiesListView == null)
            {
                return;
            }
            var itemCollection = EntitiesListView.Items;

            // With a null collection the loop below would throw. Only an empty, non-null
            // collection returns early here.
            if (itemCollection != null && itemCollection.Count < 1)
                return;

            foreach (var item in itemCollection)
            {
                PickedEntRestoreData colorRestoreData = ((EntityDataCollection)item).LVItem.Tag as PickedEntRestoreData;
                // Geometry and file nodes go through ApplyColorToSelEntity. Points go through
                // SetPointColor, which also works on the assembly override chain.
                switch (colorRestoreData.Node.GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.NODETYPE_GEOM:
                        {
                            EntityItemNode eItemNode = colorRestoreData.Node as EntityItemNode;
                            this.ApplyColorToSelEntity(colorRestoreData.EntityId, eItemNode);

                            break;
                        }
                    case UnifiedInterop.NODETYPE.NODETYPE_PMI_POINT:
                        {
                            DRARINIXTreeNode ccetreeNode = colorRestoreData.Node;
                            SetPointColor(ccetreeNode);
                            break;
                        }
                    case UnifiedInterop.NODETYPE.NODETYPE_FILE:
                        {
                            this.ApplyColorToSelEntity(colorRestoreData.EntityId, colorRestoreData.Node);
                            break;
                        }
                }
            }
            this.ReGenerateGL();
            this.Document.RefreshDisplay();
        }
        /// <summary>
        /// Reapplies the stored opacity to every listed file and geometry item. Reference points
        /// have no case here, so transparency is never applied to them.
        /// </summary>
        private void UpdateTransparency()
        {
            if (EntitiesListView == null)
            {
                return;
            }
            var itemCollection = EntitiesListView.Items;

            // Unlike UpdateColor, this reads Count without first checking the collection for null.
            if (itemCollection.Count < 1)
                return;

            foreach (var item in itemCollection)
            {
                PickedEntRestoreData colorRestoreData = ((EntityDataCollection)item).LVItem.Tag as PickedEntRestoreData;


                switch (colorRestoreData.Node.GetNodeType())
                {
                    case UnifiedInterop.NODETYPE.NODETYPE_FILE:
                        {
                            ApplyTransparencyToSelEntity(colorRestoreData.EntityId, colorRestoreData.Node);
                            break;
                        }
                    case UnifiedInterop.NODETYPE.NODETYPE_GEOM:
                        {
                            EntityItemNode eItemNode = colorRestoreData.Node as EntityItemNode;
                            if (eItemNode != null)
                            {
                                this.ApplyTransparencyToSelEntity(colorRestoreData.EntityId, eItemNode);
                            }
                            break;
                        }
                }

            }
            this.ReGenerateGL();
            this.Document.RefreshDisplay();
        }

        /// <summary>
        /// Both lists are inspected before they are cleared, because afterwards they would be empty
        /// and the need for a refresh could not be told.
        /// </summary>
        private void ClearSelectAndHighlightEnty()
        {
            bool isRegenerationReq = false;
            // A refresh is requested only when something was actually highlighted or selected.
            if (CADDocument.GetHighlightedList().Count > 0)
                isRegenerationReq = true;
            if (CADDocument.GetSelectedEntities() != null && !isRegenerationReq && CADDocument.GetSelectedEntities().Count > 0)
                isRegenerationReq = true;

            CADDocument.ClearHighLightedEntities();
            CADDocument.ClearSelectedEntities();

            if (isRegenerationReq)
                Document.RefreshDisplay();
        }
        /// <summary>
        /// Adds a pick to the list and applies the current appearance to it. It returns false for a
        /// duplicate, for which nothing is added, or for an unsupported node type.
        /// </summary>
        private bool AddToListView(Pair pair)
        {
            // pair.First is converted from object. Component picks made from the tree carry -1.
            int SelctedEntyid = Convert.ToInt32(pair.First);
            {
                string sNodeID;
                string strText = ((ComboBox)EntityTypecomboBox).Text;
                DRARINIXTreeNode ccetreeNode = pair.Second as DRARINIXTreeNode;
                sNodeID = ccetreeNode.Key;
                string sUniqueRef = ccetreeNode.GetUniqueRef();
                bool isItemInserted = false;
                if (EntitiesListView != null)
                {
                    // The duplicate scan compares the new id, or in an assembly also the node key,
                    // against each existing item's Name.
                    if (EntitiesListView.Items.Count > 0)
                    {
                        PickedEntRestoreData lvData = null;
                        foreach (EntityDataCollection existingEntity in EntitiesListView.Items)
                        {
                            string str = existingEntity.LVItem.Name;
                            if (CADDocument.IsAssembly())
                            {
                                // In an assembly a component is keyed by its tree key while
                                // geometry is keyed by its id, so both forms are tested against
                                // the stored item name.
                                if (str.Contains(sNodeID) || str.Contains(SelctedEntyid.ToString()))
                                    lvData = existingEntity.LVItem.Tag as PickedEntRestoreData;
                            }
                            else if (str.Contains(SelctedEntyid.ToString()))
                                lvData = existingEntity.LVItem.Tag as PickedEntRestoreData;

                            // A match on the name string alone is not enough, because one entity
                            // id can appear as a substring of another item's name. The node and
                            // the entity id must also be the same, and only then is the pick
                            // rejected as a duplicate.
                            if (lvData != null && lvData.Node == (pair.Second as DRARINIXTreeNode) && lvData.EntityId == SelctedEntyid)
                            {
                                return false;
                            }
                        }
                    }
                }

                ListViewItem item = new ListViewItem();
                EntityDataCollection collection = new EntityDataCollection();
                switch (ccetreeNode.GetNodeType())
                {
                    // For geometry, SetToFilterList builds the item and its restore data. Color
                    // and transparency are applied only if their boxes are checked.
                    case UnifiedInterop.NODETYPE.NODETYPE_GEOM:
                        {
                            EntityItemNode eItemNode = ccetreeNode as EntityItemNode;
                            item = SetToFilterList(SelctedEntyid, eItemNode, ref collection);
                            if ((bool)ActivateColorPickerChkBox.IsChecked)
                            {
                                ApplyColorToSelEntity(SelctedEntyid, eItemNode);
                            }
                            if ((bool)ActivateTransparencyChkBox.IsChecked)
                            {
                                ApplyTransparencyToSelEntity(SelctedEntyid, eItemNode);
                            }
                            isItemInserted = true;
                            break;
                        }
                    case UnifiedInterop.NODETYPE.NODETYPE_PMI_POINT:
                        {

                            // A reference point is keyed by its node id, for example "POINT<12>".
                            collection.DisplayName = "POINT<" + SelctedEntyid.ToString() + ">";
                            collection.AddImageForEntity = "..\\Resources\\Point.png";
                            // The item name, for example "POINT12", is what the duplicate scan
                            // searches with Contains.
                            item.Name = "POINT" + SelctedEntyid.ToString();
                            collection.UniqueId = SelctedEntyid.ToString();
                            PickedEntRestoreData colorRestoreData = new PickedEntRestoreData(SelctedEntyid, ccetreeNode);
                            item.Tag = colorRestoreData;

                            // A point gets the swatch color whether or not the color checkbox is
                            // checked, and transparency is never applied to it.
                            SetPointColor(ccetreeNode);

                            isItemInserted = true;
                            break;
                        }
                    case UnifiedInterop.NODETYPE.NODETYPE_FILE:
                        {
                            // A component shows its node name, and its UniqueId is the tree key.
                            collection.DisplayName = ccetreeNode.OriginalDataObject.NODENAME;
                            collection.UniqueId = sNodeID;

                            string strNodeName = ccetreeNode.OriginalDataObject.NODENAME;
                            strNodeName = strNodeName.Replace(" ", "");

                            string newStrName = strNodeName;
                            strNodeName = string.Empty;
                            for (int index = 0; index < newStrName.Length; index++)
                            {
                                char c = newStrName[index];
                                if (Char.IsLetterOrDigit(c))
                                {
                                    strNodeName += c;
                                }
                                else
                                {
                                    strNodeName += "_";
                                }
                            }
                            // An item name is turned into an identifier-like string: spaces are
                            // dropped, every other non-letter or non-digit becomes "_", and a
                            // leading digit gets a "_" prefix. For example "2 Arm-A" becomes
                            // "_2Arm_A". An empty node name makes index 0 throw.
                            if (Char.IsDigit(strNodeName[0]))
                                strNodeName = strNodeName.Insert(0, "_");

                            // The tree key is appended to the sanitized name, so the assembly
                            // duplicate test on the key can match this item.
                            item.Name = strNodeName + sNodeID;
                            if ((ccetreeNode as DRARINIX.MelveTor.FileItemNode).IsAssembly)
                                collection.AddImageForEntity = "..\\Resources\\Assembly.png";
                            else
                                collection.AddImageForEntity = "..\\Resources\\Part.png";

                            // The restore data is created before any change is applied, so it
                            // captures the component's state as it was.
                            PickedEntRestoreData colorRestoreData = new PickedEntRestoreData(SelctedEntyid, ccetreeNode);

                            item.Tag = colorRestoreData;

                            if ((bool)ActivateColorPickerChkBox.IsChecked)
                            {
                                ApplyColorToSelEntity(SelctedEntyid, ccetreeNode);
                            }
                            if ((bool)ActivateTransparencyChkBox.IsChecked)
                            {
                                ApplyTransparencyToSelEntity(SelctedEntyid, ccetreeNode);
                            }
                            isItemInserted = true;
                            break;
                        }
                    default:
                        isItemInserted = false;
                        break;
                }

                // The item is appended even when the node type fell to the default branch, so the
                // list can hold an entry that returns false here.
                collection.LVItem = item;
                // The entry is added to the bound collection and ItemsSource is set again, so the
                // new row appears.
                this.selectedEntityDataCollection.Add(collection);
                this.EntitiesListView.ItemsSource = this.selectedEntityDataCollection;
                EnableDisableOkButton();
                return isItemInserted;
            }
        }
        /// <summary>
        /// Names a geometry item according to the mode and attaches its restore data. Face mode
        /// lists only ids confirmed as faces, and Body mode lists regions as BODY and edges as LINE
        /// or ARC.
        /// </summary>
        private ListViewItem SetToFilterList(int SelctedEntyid, EntityItemNode entityItemNode, ref EntityDataCollection entityInfo)
        {
            ListViewItem item = new ListViewItem();
            // IsFaceEdgeVertex can refine this type through its ref parameter.
            ENTITYTYPE entityType = PsUtility.GetEntityType(SelctedEntyid);
            switch (m_nSelectedEntity)
            {
                case SelectedEntity.Face:
                    if (entityItemNode.IsFaceEdgeVertex(SelctedEntyid, ref entityType))
                    {
                        if (entityType == ENTITYTYPE.etFACE)
                        {
                            entityInfo.DisplayName = "FACE<" + SelctedEntyid.ToString() + ">";
                            entityInfo.UniqueId = SelctedEntyid.ToString();
                            entityInfo.AddImageForEntity = "..\\Resources\\SheetBody.gif";
                            item.Name = "FACE" + SelctedEntyid.ToString();
                        }
                    }
                    break;

                case SelectedEntity.Body:
                    // etREGION is treated as a whole body here, so this is the branch that a body
                    // pick from validation or the tree reaches.
                    if (entityType == ENTITYTYPE.etREGION)
                    {
                        entityInfo.DisplayName = "BODY<" + SelctedEntyid.ToString() + ">";
                        entityInfo.UniqueId = SelctedEntyid.ToString();
                        entityInfo.AddImageForEntity = "..\\Resources\\SolidBody.gif";
                        item.Name = "BODY" + SelctedEntyid.ToString();
                    }

                    else if (entityType == ENTITYTYPE.etEDGE)
                    {
                        var curveType = PsUtility.EdgeGetCurveType((EDGE_t)SelctedEntyid);
                        // Curve type 3001 is labelled LINE. Every other curve type is labelled
                        // ARC.
                        if ((int)curveType == 3001)
                        {
                            entityInfo.DisplayName = "LINE <" + SelctedEntyid.ToString() + ">";
                            entityInfo.UniqueId = SelctedEntyid.ToString();
                            entityInfo.AddImageForEntity = "..\\Resources\\WireBody.png";
                            item.Name = "LINE" + SelctedEntyid.ToString();
                        }
                        else
                        {
                            entityInfo.DisplayName = "ARC<" + SelctedEntyid.ToString() + ">";
                            entityInfo.UniqueId = SelctedEntyid.ToString();
                            entityInfo.AddImageForEntity = "..\\Resources\\WireBody.png";
                            item.Name = "ARC" + SelctedEntyid.ToString();
                        }

                    }
                    break;
            }
            // Restore data is created for every geometry pick, even when the selection mode
            // matched no branch above and the item has no name or display text.
            PickedEntRestoreData colorData = new PickedEntRestoreData(SelctedEntyid, entityItemNode);
            item.Tag = colorData;
            return item;
        }


        /// <summary>
        /// Writes the stored opacity, converted back to transparency, either into the assembly
        /// override chain or straight onto the faces of the picked geometry.
        /// </summary>
        private void ApplyTransparencyToSelEntity(int SelctedEntyid, DRARINIXTreeNode tNode)
        {
            bool bIsAssembly = false;
            // A geometry node directly under the root is treated as assembly-level. It takes the
            // per-entity transparency path below, not the override path.
            if (tNode.Parent.Parent == null && !(tNode is DRARINIX.MelveTor.FileItemNode))
            {
                bIsAssembly = true;
            }

            // Assembly nodes below the top level go through instance properties or root overrides.
            // Everything else, including all nodes in a part file, takes the per-face path in the
            // else branch.
            if (this.CADDocument.IsAssembly() && !bIsAssembly)
            {
                FileItemNode rootFileNode = tNode.RootNode as FileItemNode;

                // The slider keeps opacity in m_fTranspValueGL, so it is converted back to
                // transparency here. For example, a slider value of 70 gives opacity 0.3 and
                // transparency 0.7.
                double dTranspValue = 1.0 - m_fTranspValueGL;

                // The value is stored as text, for example "0.7", with the default culture's
                // decimal separator.
                string strTranspValue = dTranspValue.ToString();

                bool bIsParentAssembly = false;

                // The node is a direct child of the root, which uses the instance-property branch
                // below.
                if (tNode.Parent.Parent == null)
                {
                    bIsParentAssembly = true;
                }

                // A direct child of the root carries its transparency as an instance property.
                // Deeper nodes get an override stored on the root file node.
                if (bIsParentAssembly)
                {
                    (tNode as DRARINIX.MelveTor.FileItemNode).AddInstanceProperty(UnifiedInterop.PROPERTY.STATE_TRANSPARENCY, strTranspValue, UnifiedInterop.UNITS.UNITS_NONE, UnifiedInterop.VALUE_TYPE.VAL_TYPE_DOUBLE);
                }
                else
                    rootFileNode.SetOverrides(tNode as UnifiedInterop.ITreeNode, UnifiedInterop.PROPERTY.TRANSPARENCY, strTranspValue, UnifiedInterop.UNITS.UNITS_NONE, UnifiedInterop.VALUE_TYPE.VAL_TYPE_DOUBLE);

                (tNode.RootNode as FileItemNode).ResetTransparencyStatusFlag();

                UnifiedInterop.PROPERTY curOverrideProp =
                               UnifiedInterop.PROPERTY.TRANSPARENCY;

                // Overrides are pushed down from ancestors before the child's own overrides are
                // cleared, so siblings keep the value the parent used to give them.
                if (!bIsParentAssembly)
                    SetParentColorTransOverrideState(tNode, curOverrideProp);
                // Child overrides are cleared only under file nodes. A geometry node keeps any
                // overrides below it.
                if (tNode is DRARINIX.MelveTor.FileItemNode)
                {
                    RemoveChildColorTransOverrides(tNode, rootFileNode, curOverrideProp);
                }
            }
            else
            {
                // Picking a whole body writes transparency to each of its faces. Picking a single
                // face writes only to that face.
                if ((tNode as EntityItemNode).GetOriginalBody() == SelctedEntyid)
                {
                    List<int> faceListIds = new List<int>();
                    PsUtility.GetFaceList(SelctedEntyid, ref faceListIds);
                    if (faceListIds.Count > 0)
                    {
                        foreach (int faceId in faceListIds)
                        {
                            (tNode as EntityItemNode).SetTransparency(faceId, 1.0d - m_fTranspValueGL);
                            ModifyGL4Data(faceId, tNode as EntityItemNode);
                        }
                    }
                }
                else
                {
                    (tNode as EntityItemNode).SetTransparency(SelctedEntyid, 1.0d - m_fTranspValueGL);
                    ModifyGL4Data(SelctedEntyid, tNode as EntityItemNode);
                }

            }
        }
        /// <summary>
        /// Removes the given property override from every descendant that has one, so the value set
        /// on tNode shows through unchanged. It recurses into file and point children only.
        /// </summary>
        private void RemoveChildColorTransOverrides(DRARINIXTreeNode tNode, DRARINIX.MelveTor.FileItemNode rootFileNode, UnifiedInterop.PROPERTY propertyType)
        {
            foreach (DRARINIX.MelveTor.DRARINIXTreeNode node in tNode.Nodes)
            {
                string getOverrideVal = string.Empty;

                if (node != null)
                {
                    bool bIsChildColorAvailable = false;
                    UnifiedInterop.NODETYPE nodeType = node.GetNodeType();
                    // Point nodes are never asked for an override here, but recursion still
                    // descends into them.
                    if (nodeType != UnifiedInterop.NODETYPE.NODETYPE_PMI_POINT)
                        bIsChildColorAvailable = node.GetOverridenPropertyValue(propertyType, ref getOverrideVal);

                    if (bIsChildColorAvailable)
                    {
                        rootFileNode.RemoveOverrides(node as UnifiedInterop.ITreeNode, propertyType);
                    }
                    // Geometry children are cleared but not descended into. File and point
                    // children are walked recursively.
                    if (nodeType == UnifiedInterop.NODETYPE.NODETYPE_FILE
                        || nodeType == UnifiedInterop.NODETYPE.NODETYPE_PMI_POINT)
                    {
                        RemoveChildColorTransOverrides(node, rootFileNode, propertyType);
                    }
                }
                
            }
        }

        /// <summary>
        /// Walks from the node up through its enabled ancestors. At each ancestor that carries an
        /// override, the value is copied to its non-assembly file descendants that lack one, and
        /// then removed from the ancestor.
        /// </summary>
        private void SetParentColorTransOverrideState(DRARINIXTreeNode node, UnifiedInterop.PROPERTY propertyType)
        {
            DRARINIX.MelveTor.DRARINIXTreeNode parentFileNode = node.Parent as DRARINIX.MelveTor.DRARINIXTreeNode;
            // The climb stops at the first parent that is missing, is not a tree node, or is
            // disabled.
            if (parentFileNode != null && parentFileNode.Enabled)
            {
                DRARINIX.MelveTor.FileItemNode rootFileNode = parentFileNode.RootNode as DRARINIX.MelveTor.FileItemNode;
                bool bIsOverridenValueAvl = false;
                string getOverrideVal = string.Empty;
                string getparOverrideVal = string.Empty;

                bIsOverridenValueAvl = parentFileNode.GetOverridenPropertyValue(propertyType, ref getOverrideVal);

                // A parent's override is copied onto every non-assembly file descendant that has
                // none of its own, and is then removed from the parent. This leaves only the
                // selected node with a differing value. The method then recurses up to the root.
                if (bIsOverridenValueAvl)
                {
                    // if file node set to other child node(can be either geometric node or point node).
                    List<UnifiedInterop.NODETYPE> nodeTypeList = new List<UnifiedInterop.NODETYPE>(1);
                    nodeTypeList.Add(UnifiedInterop.NODETYPE.FILENODE);
                    Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> nodeList = new Dictionary<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
                    // The lookup runs with the flag set to true and fills nodeList with the
                    // parent's file nodes.
                    parentFileNode.GetAllNodesOfTypes(nodeTypeList, true, ref nodeList);
                    foreach (KeyValuePair<DRARINIX.MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> curTreeNode in nodeList)
                    {
                        bool bIsStateTransValueAvail = false;
                        bIsStateTransValueAvail = curTreeNode.Key.GetOverridenPropertyValue(propertyType, ref getparOverrideVal);
                        // The cast to FileItemNode assumes the lookup above returned only file
                        // nodes.
                        if (bIsOverridenValueAvl && !bIsStateTransValueAvail &&
                            !(curTreeNode.Key as DRARINIX.MelveTor.FileItemNode).IsAssembly)
                        {
                            rootFileNode.SetOverrides(curTreeNode.Key as DRARINIX.MelveTor.FileItemNode, propertyType, getOverrideVal, UnifiedInterop.UNITS.UNITS_NONE, UnifiedInterop.VALUE_TYPE.VAL_TYPE_DOUBLE);
                        }
                    }
                    // The parent loses its own override only after its descendants have been given
                    // explicit copies, so their displayed value does not change.
                    rootFileNode.RemoveOverrides(parentFileNode as UnifiedInterop.ITreeNode, propertyType);
                }
                // The climb continues even when this parent had no override, so overrides higher
                // up are still pushed down.
                SetParentColorTransOverrideState(parentFileNode, propertyType);
            }
        }
        /// <summary>
        /// Applies the swatch color to one listed pick. Components use instance properties or root
        /// overrides, faces and bodies write face colors or overrides, and edges use an override or
        /// a wireframe property.
        /// </summary>
        private void ApplyColorToSelEntity(int SelctedEntyid, DRARINIXTreeNode tNode)
        {
            UnifiedInterop.DRARINIXColor drarinixColor = DRARINIX.TalviNix.CCECADFeatureUtility.ConverColorToDRARINIXColor(GetPickedColor());
            // The color is encoded as text, for example "RGB(0,128,255)", for the property and
            // override calls below.
            string strRGBValue = "RGB(" + drarinixColor.Red.ToString() + "," + drarinixColor.Green.ToString() + "," + drarinixColor.Blue.ToString() + ")";

            // In a part document a file node gets no color at all, because this branch acts only
            // in assemblies.
            if (tNode.GetNodeType() == UnifiedInterop.NODETYPE.NODETYPE_FILE)
            {
                if (CADDocument.IsAssembly())
                {
                    FileItemNode rootFileNode = tNode.RootNode as FileItemNode;

                    bool bIsParentAssembly = false;

                    if (tNode.Parent.Parent == null)
                    {
                        bIsParentAssembly = true;
                    }

                    if (bIsParentAssembly)
                    {
                        (tNode as DRARINIX.MelveTor.FileItemNode).AddInstanceProperty(UnifiedInterop.PROPERTY.STATE_COLOR, strRGBValue, UnifiedInterop.UNITS.UNITS_NONE, UnifiedInterop.VALUE_TYPE.VAL_TYPE_DOUBLE);
                    }
                    else
                        rootFileNode.SetOverrides(tNode as UnifiedInterop.ITreeNode, UnifiedInterop.PROPERTY.COLOR, strRGBValue, UnifiedInterop.UNITS.UNITS_NONE, UnifiedInterop.VALUE_TYPE.VAL_TYPE_DOUBLE);

                    UnifiedInterop.PROPERTY curOverrideType = UnifiedInterop.PROPERTY.COLOR;

                    if (!bIsParentAssembly)
                        SetParentColorTransOverrideState(tNode, curOverrideType);
                    // Unlike the transparency path, child color overrides are removed for every
                    // file node here, whether or not it is a direct child of the root.
                    RemoveChildColorTransOverrides(tNode, rootFileNode, curOverrideType);
                }
            }
            else if (tNode.GetNodeType() == UnifiedInterop.NODETYPE.NODETYPE_GEOM)
            {

                ENTITYTYPE type = ENTITYTYPE.etMAX;
                // The entity type of the id, not the node subtype, chooses the branch. A body pick
                // is a region, and a face pick is a face.
                type = (ENTITYTYPE)PsUtility.GetEntityType(SelctedEntyid);
                bool bIsParentAssembly = false;

                if (tNode.Parent.Parent == null)
                {
                    bIsParentAssembly = true;
                }

                switch (type)
                {
                    // Face Selection
                    case ENTITYTYPE.etFACE:
                        {
                            // The face's stored color is written first. ModifyGL4Data then reads
                            // it back through PsUtility.GetEntityColor into the buffer.
                            PsUtility.SetEntityColor(SelctedEntyid, GetPickedColor());
                            ModifyGL4Data(SelctedEntyid, tNode as EntityItemNode);
                            break;
                        }
                    // Body Selection
                    case ENTITYTYPE.etREGION:
                        // Inside an assembly, a body below the top level is recolored through an
                        // override on the root. Otherwise each face's stored color is changed.
                        if (this.CADDocument.IsAssembly() && !bIsParentAssembly)
                        {
                            (tNode.RootNode as FileItemNode).SetOverrides(tNode as UnifiedInterop.ITreeNode, UnifiedInterop.PROPERTY.COLOR, strRGBValue, UnifiedInterop.UNITS.UNITS_NONE, UnifiedInterop.VALUE_TYPE.VAL_TYPE_DOUBLE);

                            SetParentColorTransOverrideState(tNode, UnifiedInterop.PROPERTY.COLOR);
                        }
                        else
                        {
                            List<int> facesListIds = new List<int>();
                            PsUtility.GetFaceList(SelctedEntyid, ref facesListIds);
                            int iArraylength = facesListIds.Count;
                            for (int index = 0; index < iArraylength; index++)
                            {
                                PsUtility.SetEntityColor(facesListIds[index], GetPickedColor());
                            }
                            // Passing the body id makes ModifyGL4Data rebuild the color of every
                            // face of the body in a single pass.
                            ModifyGL4Data(SelctedEntyid, tNode as EntityItemNode);
                        }

                        break;

                    case ENTITYTYPE.etEDGE:
                        {
                            // In an assembly every edge pick goes through the override chain, even
                            // when its node is directly under the root.
                            if (this.CADDocument.IsAssembly())
                            {
                                (tNode.RootNode as FileItemNode).SetOverrides(tNode as UnifiedInterop.ITreeNode, UnifiedInterop.PROPERTY.COLOR, strRGBValue, UnifiedInterop.UNITS.UNITS_NONE, UnifiedInterop.VALUE_TYPE.VAL_TYPE_DOUBLE);

                                SetParentColorTransOverrideState(tNode, UnifiedInterop.PROPERTY.COLOR);
                            }
                            else
                            {
                                // In a part file the wire color is stored as an internal property,
                                // and in core profile every edge of the wire is then rewritten.
                                this.SetWireframeColor(tNode as EntityItemNode, drarinixColor);
                                if (this.CADDocument.DisplayControl.DisplayControlProfileType == DISPLAYCONTROLPROFILE.CoreProfile)
                                    ModifyGL4WireframeData(SelctedEntyid, tNode as EntityItemNode);
                            }

                            break;
                        }
                    // Others
                    default:
                        break;
                }

            }
        }

        private void SetWireframeColor(EntityItemNode entityItemNode, UnifiedInterop.DRARINIXColor drarinixColor)
        {

            // The color is stored as text in the form "RGB(r,g,b)". For example, pure red becomes
            // "RGB(255,0,0)".
            string strRGBValue = string.Format("RGB({0},{1},{2})", drarinixColor.Red.ToString(),
                                                drarinixColor.Green.ToString(), drarinixColor.Blue.ToString());
            entityItemNode.AddInternalProperty(UnifiedInterop.PROPERTY.STATE_COLOR,
                                               strRGBValue,
                                               UnifiedInterop.UNITS.UNITS_NONE,
                                               UnifiedInterop.VALUE_TYPE.VAL_TYPE_DOUBLE);
            
        }
        /// <summary>
        /// In an assembly the point takes a root override and the ancestor push-down. In a part
        /// file it takes an internal property, and its display list is dropped.
        /// </summary>
        private void SetPointColor(DRARINIXTreeNode treeNode)
        {
            UnifiedInterop.DRARINIXColor color = CCECADFeatureUtility.ConverColorToDRARINIXColor(GetPickedColor());
            string rgbValue = string.Format("RGB({0},{1},{2})", color.Red.ToString(), color.Green.ToString(), color.Blue.ToString());

            if (this.CADDocument.IsAssembly())
            {
                FileItemNode rootNode = treeNode.RootNode as FileItemNode;
                rootNode.SetOverrides(treeNode as UnifiedInterop.ITreeNode,
                                      UnifiedInterop.PROPERTY.COLOR,
                                      rgbValue,
                                      UnifiedInterop.UNITS.UNITS_NONE,
                                      UnifiedInterop.VALUE_TYPE.VAL_TYPE_DOUBLE);
                SetParentColorTransOverrideState(treeNode, UnifiedInterop.PROPERTY.COLOR);
            }
            else
            {
                (treeNode as ReferencePointNode).AddInternalProperty(UnifiedInterop.PROPERTY.STATE_COLOR,
                                                              rgbValue, UnifiedInterop.UNITS.UNITS_NONE,
                                                              UnifiedInterop.VALUE_TYPE.VAL_TYPE_DOUBLE);
                // The point's cached display list is deleted so that the next draw picks up the
                // new color.
                GlUtility.DeleteGLList((treeNode as ReferencePointNode).NODE_DRAW_GLLIST);
            }
        }

        /// <summary>
        /// Used by OK only. The restore data is disposed without restoring, so every applied change
        /// remains on the model.
        /// </summary>
        private void ClearListViewItems()
        {
            if (EntitiesListView.Items.Count < 1)
                return;

            // Each row's restore data is disposed before the rows are removed.
            foreach (var item in EntitiesListView.Items)
            {
                PickedEntRestoreData colorData = ((EntityDataCollection)item).LVItem.Tag as PickedEntRestoreData;
                if (colorData != null)
                    colorData.Dispose();
            }
            // ItemsSource is detached before Items.Clear, because WPF does not allow Items to be
            // changed while a source is bound.
            EntitiesListView.ItemsSource = null;
            EntitiesListView.Items.Clear();
        }
        /// <summary>
        /// Restores and disposes every item's saved state, clears the Tags, and then empties the
        /// bound collection. It returns at once when the list has not been created yet.
        /// </summary>
        private void RestoreListViewItems()
        {
            if (EntitiesListView == null)
            {
                return;
            }

            foreach (var item in EntitiesListView.Items)
            {
                PickedEntRestoreData colorRestoreData = ((EntityDataCollection)item).LVItem.Tag as PickedEntRestoreData;

                if (colorRestoreData != null)
                {
                    // The saved properties are written back first. For geometry nodes the color
                    // buffers are then rebuilt from them.
                    colorRestoreData.RestoreProperties();
                    EntityItemNode eNode = colorRestoreData.Node as EntityItemNode;
                    if (eNode != null)
                        this.ModifyGL4Data(colorRestoreData.EntityId, eNode);

                    colorRestoreData.Dispose();
                }
                (item as EntityDataCollection).LVItem.Tag = null;
            }
            // The list is rebuilt and the view refreshed only if something was listed. Tags are
            // set to null so that disposed restore data cannot be reused.
            if ((EntitiesListView.Items.Count > 0) || (this.selectedEntityDataCollection.Count > 0))
            {
                this.selectedEntityDataCollection.Clear();
                this.EntitiesListView.ItemsSource = this.selectedEntityDataCollection;
                Document.RefreshDisplay();
                // The display is refreshed before the GL buffers are regenerated.
                ReGenerateGL();
            }
        }
        #endregion
        #region Region Windows Forms Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components, then lets the base class dispose the
            // dialog itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WPFChangeAppearance));
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.changeAppUserCtrl = new DRARINIX.TalviNix.WPFUserControls.WPFChangeAppearancesUC();
            myDialog.ClientArea.SuspendLayout();
            SuspendLayout();
            // 
            // myDialog
            // 
            this.myDialog.AutoSize = true;
            this.myDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDialog.ClientArea.Controls.Add(this.elementHost1);
            this.myDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myDialog.Location = new System.Drawing.Point(0, 0);
            this.myDialog.Margin = new System.Windows.Forms.Padding(0);
            this.myDialog.Name = "myDialog";
            this.myDialog.TabIndex = 2;
            // 
            // elementHost1
            // 
            this.elementHost1.AutoSize = true;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.TabIndex = 3;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.changeAppUserCtrl;
            // 
            // WPFChangeAppearances
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.Name = "WPFChangeAppearances";
            myDialog.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The explicit IFeatureUI members below forward each call to the CADFeatureBase
        /// implementation, with no behavior of their own.
        /// </summary>
        string IFeatureUI.GetFeatureType()
        {
            return base.GetFeatureType();
        }

        void IFeatureUI.OkButtonClicked()
        {
            base.OkButtonClicked();
        }

        void IFeatureUI.CancelButtonClicked()
        {
            base.CancelButtonClicked();
        }

        void IFeatureUI.HelpButtonClicked()
        {
            base.HelpButtonClicked();
        }

        bool IFeatureUI.IsTreeFeatureTool()
        {
            return base.IsTreeFeatureTool();
        }

        int IFeatureUI.ValidateInput()
        {
            return base.ValidateInput();
        }

        /// <summary>
        /// Passes through to base.Document. Code in this class that reads Document and CADDocument
        /// uses the same document.
        /// </summary>
        IDocument IFeatureUI.Document
        {
            get
            {
                return base.Document;
            }
            set
            {
                base.Document = value;
            }
        }

        string IFeatureUI.GetSubToolbar()
        {
            return base.GetSubToolbar();
        }

        string IFeatureUI.GetDisplayTitle()
        {
            return base.GetDisplayTitle();
        }

        bool IFeatureUI.IsSubToolbarMultiSelect()
        {
            return base.IsSubToolbarMultiSelect();
        }

        bool IFeatureUI.ShowSubToolbar()
        {
            return base.ShowSubToolbar();
        }
        void IFeatureUI.SetSubOption(string subOption, bool checkedState)
        {
            base.SetSubOption(subOption, checkedState);
        }

        #endregion
    }
}
