/*
 * Finds which components of an assembly overlap, touch or lie within a user-set distance of a
 * selected part, and lists each pair in one of three grids with an interference volume, contact
 * area or nearest distance. A pick in the display or a tree selection sets m_SelectedNode and
 * calls CheckInterference, which narrows the candidates by bounding box, classifies each one with
 * a Parasolid clash test, and then measures it. Volume comes from intersecting copies of the
 * bodies, area from intersecting copies whose solid regions were made void, and distance from a
 * nearest-range call. The global button instead tests every non-excluded part against every other
 * part. Selecting a grid row rebuilds the result bodies for that pair and isolates them in the
 * display; they stay in m_IntersectBodies until the next pick or End. Each row keeps its raw model
 * value in DataTagList[0], so ReDraw can reformat the rows when the display unit or precision
 * changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Windows.Media.Media3D;
using Infragistics.Win.UltraWinToolbars;

using PLMComponents.Parasolid.PK_.Unsafe;


using DRARINIX.DraveTia;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.Drivers;
using DRARINIX.LorlaLio;
using DRARINIX.TalviNix.WPFUserControls;
using System.Windows.Media;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using DRARINIX.DisplayUtility;
using DRARINIX.MelveTor;

using Infragistics.Win.UltraWinGrid;

using DRARINIX.CybeLor;
using DRARINIX.CoreProfileDisplayUtility;
using DRARINIX.CCEGLTK;
using Infragistics.Win.UltraWinEditors;
using UnifiedInterop;
using System.Windows.Controls;
using Color = System.Windows.Media.Color;
using System.Windows.Markup;
namespace DRARINIX.TalviNix
{
    /// <summary>
    /// Assembly Interference feature
    /// </summary>
    public partial class WPFAssemInterference : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
    {
        /// <summary>
        /// Parts whose first clash record from FindTopolClash is an intersection with the selected
        /// part; filled by CheckInterference and read by AddItemToInterfListView.
        /// </summary>
        List<FileItemNode> m_BodiesInterfere;
        /// <summary>
        /// Parts whose first clash record is contact only; each gets a touching-grid row through
        /// AddItemToTouchingListView.
        /// </summary>
        List<FileItemNode> m_BodiesABut;
        /// <summary>
        /// Non-clashing parts whose nearest distance is at most m_SpecifiedDistance. Entry i
        /// matches m_ArrayDistancePointStructure[i] and row i of the distance grid, and selecting a
        /// distance row looks up both by that shared index.
        /// </summary>
        List<FileItemNode> m_BodiesWithinSpecifiedDistance;
        /// <summary>
        /// Threshold in model units: the spin value divided by the display conversion factor. It
        /// also widens every bounding-box test, including the global check, which uses whatever
        /// value was last set.
        /// </summary>
        double m_SpecifiedDistance;
        /// <summary>
        /// Part being checked. CheckInterference replaces a body node with its parent, so after a
        /// check this holds the part that owns the body.
        /// </summary>
        DRARINIXTreeNode m_SelectedNode;

        /// <summary>
        /// Display nodes for intersection result bodies, keyed by Parasolid body tag, so a body
        /// highlighted again reuses its node. ClearIntersectionPairs removes their GL data, deletes
        /// the bodies and nodes, and empties the map.
        /// </summary>
        Dictionary<int, EntityItemNode> m_IntersectBodies = new Dictionary<int, EntityItemNode>();

        /// <summary>
        /// Partition mark created in Initialize; End rolls the modeller back to it and then deletes
        /// it.
        /// </summary>
        int m_iPmark;
        /// <summary>
        /// Last measured value in model units: a mass-property result for volume or area, or a
        /// nearest distance. The measuring methods write it and the Display and GetContact
        /// formatters read it, so it must be set before any formatting call.
        /// </summary>
        double m_dDisplayValue;

        /// <summary>
        /// Nearest-distance results with their end points. An entry is added only when its distance
        /// passes the threshold, which keeps it aligned with m_BodiesWithinSpecifiedDistance.
        /// </summary>
        List<DistancePointStructure> m_ArrayDistancePointStructure;

        /// <summary>
        /// Rows bound to the distance grid. DataTagList holds only the raw distance, so selecting a
        /// row finds its part through m_BodiesWithinSpecifiedDistance by index.
        /// </summary>
        private ObservableCollection<AssemInterToolGridInfo> AssemreqdistGridList = new ObservableCollection<AssemInterToolGridInfo>();
        /// <summary>
        /// Rows bound to the touching grid. DataTagList is [area, other part key] from a per-part
        /// check, or [area, first key, second key] from the global check.
        /// </summary>
        private ObservableCollection<AssemInterToolGridInfo> AsssemTouchingGridList = new ObservableCollection<AssemInterToolGridInfo>();
        /// <summary>
        /// Rows bound to the interference grid, with the same two DataTagList layouts as the
        /// touching rows, holding volume instead of area.
        /// </summary>
        private ObservableCollection<AssemInterToolGridInfo> AssemInterfGridList = new ObservableCollection<AssemInterToolGridInfo>();


        /// <summary>
        /// Display unit and precision recorded when the rows were last formatted. ReDraw compares
        /// them with the document's current values to decide whether to reformat.
        /// </summary>
        CCEUNITS m_PreviousDisplayUnit;
        int m_PreviousDocumentPrecision;

        /// <summary>
        /// Model tree, taken in Initialize. The global collection starts at its first node, and
        /// every key lookup goes through it.
        /// </summary>
        DRARINIXTree mTree;

        /// <summary>
        /// Result of a clash test. BODY_UNKNOWN is passed into CollectInterferencePairs to mean the
        /// clash has not been computed yet.
        /// </summary>
        enum CLASH_TYPE
        {
            BODY_ABUT,
            BODY_INTERFERE,
            BODY_NOT_INTERFERE,
            BODY_UNKNOWN
        }

        /// <summary>
        /// Which measurement is in progress. ResetFeatureItems and CheckInterference set OTHERS,
        /// and HighlightSelectedNode reads DISTANCE before CreateFeatureDisplayNode runs.
        /// </summary>
        enum INTERFERE_BODYTYPE
        {
            OTHERS = 0,
            VOLUME = 2,
            AREA = 1,
            DISTANCE = 3
        }
        private INTERFERE_BODYTYPE m_InterfereBodyType;

        /// <summary>
        /// One clashing pair found by the global check: the two node keys and the clash status that
        /// decides whether a volume or an area is measured.
        /// </summary>
        struct InterferencePairStructure
        {
            public string first;
            public string second;
            public CLASH_TYPE status;
        }

        public WPFAssemInterference()
            : base()
        {
            // The designer code binds the grids, check box, spin control and buttons to the hosted
            // WPF control and hooks their events, so the handlers below can run.
            InitializeComponent();
            m_featureDisplayNode = null;
        }

        /// <inheritdoc/>
        public OnPickSelected pickProperty { get { return new OnPickSelected(PickedEntities); } }


        /// <inheritdoc/>
        public OnPickValidate PickValidate { get { return new OnPickValidate(PickedEntityValidate); } }


        /// <inheritdoc/>
        public bool PickedEntities(PickEventArgs e)
        {
            // A pick with no entities does nothing. Otherwise any earlier result bodies are
            // removed before the new part is checked.
            if (e.PsIDs.Count > 0)

            {
                ClearIntersectionPairs();
                // Each picked entry is a Pair whose Second holds the tree node, and only the first
                // pick is used. A node of another type becomes null, and CheckInterference then
                // returns at once.
                DRARINIXTreeNode selNode = (e.PsIDs[0] as System.Web.UI.Pair).Second as DRARINIXTreeNode;
                m_SelectedNode = selNode as DRARINIXTreeNode;
                // A global check disables the distance check box, so it is turned on again once a
                // single part is picked.
                if (this.AssemInterfdistCheckBox1.IsEnabled == false)
                {
                    this.AssemInterfdistCheckBox1.IsEnabled = true;
                }
                CheckInterference();
                // Drops the GL list of the feature display node when one exists.
                if (m_featureDisplayNode != null && GlUtility.IsGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID))
                {
                    GlUtility.DeleteGLList((m_featureDisplayNode as DisplayItemNode).m_NodeID);
                }
            }
            // Returns false on every path, including after a successful check.
            return false;
        }
		/// <inheritdoc/>
		public bool IsTreeFeatureTool()
		{
			return true;
		}

        /// <inheritdoc/>
        public void ReDraw()
        {
            // Reformats only when the display unit or precision has changed since the last
            // formatting, then records both values so that an unchanged state does no work.
            if (CADDocument.GetDocumentDisplayUnit() != m_PreviousDisplayUnit || m_PreviousDocumentPrecision != CADDocument.GetDocumentPrecession())
            {
                ComputeValues();
                m_PreviousDisplayUnit = CADDocument.GetDocumentDisplayUnit();
                m_PreviousDocumentPrecision = CADDocument.GetDocumentPrecession();
            }
        } /* ReDraw() */

        /// <inheritdoc/>
        public void Redraw_CoreProfile()
        {
            ReDraw();
        }
        /// <inheritdoc/>
        public void Initialize()
        {
            // The tree must be set before any check runs, because key lookups and the global check
            // depend on it.
            mTree = CADDocument.GetTree();
            SetPickFilter(16);
            this.Focus();
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            DisplayUnits();
            // The mark is taken before any temporary bodies are made, so End can roll back to it.
            PsUtility.CreatePMark(ref m_iPmark);

            // When the tool opens with a part already chosen, the check runs straight away.
            if (m_SelectedNode != null)
            {
                CheckInterference();
            }
        }

        /// <summary>
        /// Matches the spin control to the document unit and sets its starting value and step. For
        /// millimetres both are 0.1, for inches 0.1 and 0.05, for feet 0.001, and for metres 1. Any
        /// other unit keeps inches and the spin's earlier value. The unit and precision are
        /// recorded so ReDraw starts from this state.
        /// </summary>
        private void DisplayUnits()
        {
            drarinixAssemIntfdistSpinControl.UnitType = LorlaLio.UnitType.linearDistance;
            drarinixAssemIntfdistSpinControl.LinearUnits = LorlaLio.LinearUnits.INCHES;
            CCEUNITS unitType = CADDocument.GetDocumentDisplayUnit();
            m_PreviousDisplayUnit = unitType;
            m_PreviousDocumentPrecision = CADDocument.GetDocumentPrecession();
            switch (unitType)
            {
                case CCEUNITS.CCEMILLIMETERS:
                    drarinixAssemIntfdistSpinControl.LinearUnits = LorlaLio.LinearUnits.MILLIMETERS;
                    drarinixAssemIntfdistSpinControl.Value = 0.1;
                    drarinixAssemIntfdistSpinControl.Increment = 0.1;
                    break;
                case CCEUNITS.CCEINCHES:
                    drarinixAssemIntfdistSpinControl.LinearUnits = LorlaLio.LinearUnits.INCHES;
                    drarinixAssemIntfdistSpinControl.Value = 0.1;
                    drarinixAssemIntfdistSpinControl.Increment = 0.05;
                    break;
                case CCEUNITS.CCEFEET:
                    drarinixAssemIntfdistSpinControl.LinearUnits = LorlaLio.LinearUnits.FEET;
                    drarinixAssemIntfdistSpinControl.Value = 0.001;
                    drarinixAssemIntfdistSpinControl.Increment = 0.001;
                    break;
                case CCEUNITS.CCEMETERS:
                    drarinixAssemIntfdistSpinControl.LinearUnits = LorlaLio.LinearUnits.METERS;
                    drarinixAssemIntfdistSpinControl.Value = 1;
                    drarinixAssemIntfdistSpinControl.Increment = 1;
                    break;
            }
            drarinixAssemIntfdistSpinControl.MaxValue = Int32.MaxValue;

        }

        /// <summary>
        /// The GL data must be removed while m_IntersectBodies is still filled, because
        /// ClearAssemblyInterferenceData walks the map. Only after that are the bodies and display
        /// nodes deleted and the map cleared.
        /// </summary>
        private void ClearIntersectionPairs()
        {
            // Releases any isolation left by an earlier highlight before the display is refreshed.
            if (CADDocument.DisplayControl is DRARINIX.CybeLor.Cad3DDisplayControl)
            {
                (CADDocument.DisplayControl as DRARINIX.CybeLor.Cad3DDisplayControl).ClearIsolateEntities();
            }
            CADDocument.RefreshDisplay();
            ClearAssemblyInterferenceData();
            foreach (KeyValuePair<int, EntityItemNode> keyValuePair in m_IntersectBodies)
            {
                int bodyTag = keyValuePair.Key;
                EntityItemNode intsectBodyNode = keyValuePair.Value;
                PsUtility.DeleteEntity(bodyTag);
                intsectBodyNode.DeleteNodeData();
            }
            m_IntersectBodies.Clear();
        }
        private void ClearAssemblyInterferenceData()
        {
            // Only a core-profile display keeps per-object GL data, and with no result bodies
            // there is nothing to remove.
            if (!(CADDocument.DisplayControl is ICoreProfileDisplayControl) || m_IntersectBodies.Count < 1)
                return;

            CCEGLRenderData customRenderData =
                              ((CADDocument.CADRenderer as ICADGL4Operations).DocumentGLRenderTable as CCEGLRenderData);
            foreach (
                    KeyValuePair<int, EntityItemNode> bodyNode in m_IntersectBodies)
            {
                int bodyTag = bodyNode.Key;
                EntityItemNode intsectBodyNode = bodyNode.Value;
                // A node that never received GL data is skipped.
                if (intsectBodyNode.OriginalDataObject != null && intsectBodyNode.OriginalDataObject.GLDataObject != null)
                {
                    int globjId = intsectBodyNode.OriginalDataObject.GLDataObject.GLOBJECTID;
                    customRenderData.RemoveItemObjectGLData(globjId);
                }
            }

            Dictionary<ShaderProgramCategory, ICCEShader> dShader_Program =
                                       (CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList;
            // The instance buffers are rebuilt once after all removals, so the removed objects
            // stop being drawn.
            customRenderData.ReCreateInstanceBuffers(ref dShader_Program);
        }
		/// <inheritdoc/>
		public void End()
		{

            // Deletes the transformed body copies still held, then drops the list. Any later call
            // that adds to m_TransBodyList must therefore happen before End.
            if (m_TransBodyList != null)
            {
                m_TransBodyList.DeleteAllBodies();
                m_TransBodyList = null;
            }
			m_BodiesInterfere = null;
			m_BodiesABut = null;
			m_BodiesWithinSpecifiedDistance = null;
			m_ArrayDistancePointStructure = null;
			m_dDisplayValue = 0;
			// Clears the display node and the result bodies before the rollback, while their tags
			// still refer to live entities.
			ClearFeatureDisplayNode();
			ClearIntersectionPairs();
			// Rolls the modeller back to the mark made in Initialize, which removes any temporary
			// bodies created after it, and then frees the mark.
			PsUtility.GotoPmark(m_iPmark);
			PsUtility.DeletePMark(m_iPmark);
            // Undoes the display changes made by HighlightSpecfiedBodies on a core-profile
            // display.
            CloseAssemblyInterference_CoreProfile();


        }
        /// <summary>
        /// Switches isolation off in the part-highlight shader and restores full opacity after
        /// HighlightSpecfiedBodies set transparency to 0.2. Other display controls return at once.
        /// </summary>
        private void CloseAssemblyInterference_CoreProfile()
        {
            var coreprofiledisplaycontrol = (CADDocument.DisplayControl as ICoreProfileDisplayControl);
            if (coreprofiledisplaycontrol == null)
                return;

            // The shader program must be active before its ConsiderIsolate uniform is changed.
            DRARINIXModelSelectionShader modelSelectionShader = (coreprofiledisplaycontrol.ShaderList[ShaderProgramCategory.PartHighlight] as DRARINIXModelSelectionShader);
            modelSelectionShader.ActivateProgram();
            modelSelectionShader.ConsiderIsolate = 0.0f;
            CADDocument.DisplayControl.TRANSPERENCY = 1.0f;
        }
        /// <inheritdoc/>
        public string GetFeatureName()
        {
            return "DRARINIXAssemblyInterference";
        }

        /// <inheritdoc/>
        public bool HasUI()
        {
            return true;
        }

        /// <inheritdoc/>
        public bool IsFeatureUIDocked()
        {
            return false;
        }

        /// <inheritdoc/>
        public new int GetFeatureUIHeight()
        {
            return 321;
        }

        /// <inheritdoc/>
        public bool OnTreeNodeSelected(object sender, ITreeItem node)
        {
            // A node that is not a DRARINIXTreeNode gives null here, and CheckInterference then
            // does nothing.
            m_SelectedNode = node as DRARINIXTreeNode;
            if (m_SelectedNode != null && this.AssemInterfdistCheckBox1.IsEnabled == false)
            {
                this.AssemInterfdistCheckBox1.IsEnabled = true;
            }
            CADDocument.ClearSelectedEntities();
            // Selects the node with -1 as the entity tag, the same Pair shape that PickedEntities
            // reads.
            CADDocument.AddSelectedEntity(new System.Web.UI.Pair(-1, node));
            CheckInterference();
            return true;
        }

        /// <inheritdoc/>
        public void OnTreeLostFocus()
        {
        }

        private void AssemInterfdistCheckBox1_CheckedChanged(Object sender, System.Windows.RoutedEventArgs e)
        {
            // Rebinding when the box is checked shows the distance rows computed by the last
            // check.
            assemDistPanel.Visibility = System.Windows.Visibility.Visible;
            AssemreqdistGrid.ItemsSource = AssemreqdistGridList;
        }

        private void AssemInterfdistCheckBox1_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            assemDistPanel.Visibility = System.Windows.Visibility.Collapsed;
            // Unbinding while unchecked lets ComputeValues skip rebinding this grid.
            AssemreqdistGrid.ItemsSource = null;

        }
        private void DrarinixAssemIntfdistSpinControl_ValueChanged(object sender, EventArgs e)
        {

            // Reading the value as a double tests it, and the value is reset to 0 if the
            // conversion throws.
            try
            {
                Convert.ToDouble(drarinixAssemIntfdistSpinControl.Value);
            }
            catch
            {
                drarinixAssemIntfdistSpinControl.Value = 0.0;
            }
            // Recomputes only when distance checking is on and a part is selected.
            if (AssemInterfdistCheckBox1.IsChecked.GetValueOrDefault() == true && m_SelectedNode != null)

            {
                CCEUNITS newUnit = CADDocument.GetDocumentDisplayUnit();
                // When the document unit no longer matches the recorded one, this change is not
                // treated as a user edit and no recomputation runs.
                if (m_PreviousDisplayUnit == newUnit)
                {
                    CheckInterference();
                }
            }
        }

        private void AssemreqdistGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs args)
        {
            // SelectedIndex is -1 when the selection is cleared, for example after ItemsSource is
            // reset.
            if (AssemreqdistGrid.SelectedIndex == -1)
            {

                return;
            }
            if (m_SelectedNode == null)
            {

                return;
            }
            // These node types cannot be tested by a distance row, so their selection is ignored.
            NODETYPE nodeType = m_SelectedNode.GetNodeType();
            switch (nodeType)
            {
                case NODETYPE.NODE_PHYSICAL_MODEL:
                case NODETYPE.NODE_PART_CONFIGURATION:
                case NODETYPE.NODE_ASSEMBLY:
                case NODETYPE.NODE_SUB_ASSEM_CONFIGURATION:
                case NODETYPE.NODE_REGION:
                case NODETYPE.NODE_SHEETBODY:
                case NODETYPE.NODE_SHELL:
                case NODETYPE.NODE_FACE:
                case NODETYPE.NODE_EDGE:
                case NODETYPE.NODE_LOOP:
                    return;
                default:
                    break;
            }
            // The order matters: the reset clears the old value and isolation first, and
            // HighlightSelectedNode, working in DISTANCE mode, loads m_dDisplayValue from entry i
            // of the distance results before DisplayDistance formats it.
            if (AssemreqdistGridList[AssemreqdistGrid.SelectedIndex] != null)
            {
                ResetFeatureItems();
                m_InterfereBodyType = INTERFERE_BODYTYPE.DISTANCE;
                HighlightSelectedNode(sender, AssemreqdistGrid.SelectedIndex, m_BodiesWithinSpecifiedDistance);
                DisplayDistance(AssemreqdistGridList[AssemreqdistGrid.SelectedIndex], m_InterfereBodyType);
            }
        }


        private void AsssemTouchingGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs args)
        {
			// SelectedIndex is -1 when the selection is cleared, so there is no row to measure.
			if (AsssemTouchingGrid.SelectedIndex == -1)
			{
				return;
			}
			List<int> targetBodies=new List<int>();
			List<int> toolBodies=new List<int>();
			if (AsssemTouchingGridList[AsssemTouchingGrid.SelectedIndex] != null)
			{
				if ( AsssemTouchingGridList[AsssemTouchingGrid.SelectedIndex].DataTagList != null)
				{
					List<string> DataTagList = AsssemTouchingGridList[AsssemTouchingGrid.SelectedIndex].DataTagList;
					// Rows from the global check hold value, first key and second key, so both
					// parts are looked up by key. Rows from the per-part check hold the value
					// and the other part's key, so the selected node is paired with that part.
					if(DataTagList.Count==3){
						FileItemNode node1 = GetFileItemNode(DataTagList[1]);
						GetSolidBodies(node1, ref targetBodies);
						FileItemNode node2 = GetFileItemNode(DataTagList[2]);
						GetSolidBodies(node2, ref toolBodies);
					}else{
						// A per-part row pairs the selected node with the other part, so the
						// selection must still exist and be a part.
						if (m_SelectedNode == null)
						{
			
							return;
						}
						NODETYPE nodeType = m_SelectedNode.GetNodeType();
						switch (nodeType)
						{
							case NODETYPE.NODE_PHYSICAL_MODEL:
							case NODETYPE.NODE_PART_CONFIGURATION:
							case NODETYPE.NODE_ASSEMBLY:
							case NODETYPE.NODE_SUB_ASSEM_CONFIGURATION:
							case NODETYPE.NODE_REGION:
							case NODETYPE.NODE_SHEETBODY:
							case NODETYPE.NODE_SHELL:
							case NODETYPE.NODE_FACE:
							case NODETYPE.NODE_EDGE:
							case NODETYPE.NODE_LOOP:
								return;
							default:
								break;
						}
						// The selected part is the target side, matching how CheckInterference
						// ordered the pair when the row was built.
						GetSolidBodies(m_SelectedNode, ref targetBodies);
						GetSolidBodies(GetFileItemNode(DataTagList[1]), ref toolBodies);
					}
				}
			}

			// Measures only when both sides have solids. Otherwise the row stays as it is and only
			// the transformed copies are deleted.
			if (toolBodies.Count != 0 && targetBodies.Count != 0)
			{
				ResetFeatureItems();
				m_InterfereBodyType = INTERFERE_BODYTYPE.AREA;
				// With highlighting on, the result sheet bodies are kept and isolated instead of
				// deleted, and their summed area is left in m_dDisplayValue.
				ImprintBodies(targetBodies, toolBodies, true);
				// Replaces the row's displayed text with the freshly measured area.
				DisplayArea(AsssemTouchingGridList[AsssemTouchingGrid.SelectedIndex], m_InterfereBodyType);
			}
			// GetSolidBodies recorded transformed body copies in m_TransBodyList, and they are
			// deleted once this measurement is done.
			m_TransBodyList.DeleteAllBodies();
        }


        private void AssemInterfGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs args)
        {
            // SelectedIndex is -1 when the selection is cleared, so there is no row to measure.
            if (AssemInterfGrid.SelectedIndex == -1)
            {

                return;
            }
            List<int> targetBodies=new List<int>();
			List<int> toolBodies=new List<int>();
			if (AssemInterfGridList[AssemInterfGrid.SelectedIndex] != null)
			{
				if ( AssemInterfGridList[AssemInterfGrid.SelectedIndex].DataTagList != null)
				{
					List<string> DataTagList = AssemInterfGridList[AssemInterfGrid.SelectedIndex].DataTagList;
					// Same row format as the touching grid.
					if(DataTagList.Count==3){
						FileItemNode node1 = GetFileItemNode(DataTagList[1]);
						GetSolidBodies(node1, ref targetBodies);
						FileItemNode node2 = GetFileItemNode(DataTagList[2]);
						GetSolidBodies(node2, ref toolBodies);
					}else{
						// A per-part row pairs the selected node with the other part, so the
						// selection must still exist and be a part.
						if (m_SelectedNode == null)
						{
			
							return;
						}
						NODETYPE nodeType = m_SelectedNode.GetNodeType();
						switch (nodeType)
						{
							case NODETYPE.NODE_PHYSICAL_MODEL:
							case NODETYPE.NODE_PART_CONFIGURATION:
							case NODETYPE.NODE_ASSEMBLY:
							case NODETYPE.NODE_SUB_ASSEM_CONFIGURATION:
							case NODETYPE.NODE_REGION:
							case NODETYPE.NODE_SHEETBODY:
							case NODETYPE.NODE_SHELL:
							case NODETYPE.NODE_FACE:
							case NODETYPE.NODE_EDGE:
							case NODETYPE.NODE_LOOP:
								return;
							default:
								break;
						}
						GetSolidBodies(m_SelectedNode, ref targetBodies);
						GetSolidBodies(GetFileItemNode(DataTagList[1]), ref toolBodies);
					}
				}
			}

			if (toolBodies.Count != 0 && targetBodies.Count != 0)
			{
				ResetFeatureItems();
				m_InterfereBodyType = INTERFERE_BODYTYPE.VOLUME;
				// With highlighting on, the intersection bodies are kept and isolated, and their
				// summed volume is left in m_dDisplayValue.
				IntersectBodies(targetBodies, toolBodies, true);
				DisplayVolume(AssemInterfGridList[AssemInterfGrid.SelectedIndex], m_InterfereBodyType);
			}
            // Deletes the transformed body copies that GetSolidBodies recorded for this pair.
            m_TransBodyList.DeleteAllBodies();
		}

        /// <summary>
        /// Reformats every row from its raw model value in DataTagList[0], scaling by the
        /// conversion factor to the power 3 for volume, 2 for area and 1 for distance. For example,
        /// a volume of 2 with a factor of 10 shows as 2000 cubic units. Each ItemsSource is set to
        /// null before being reassigned so the grid reads the changed rows again.
        /// </summary>
        private void ComputeValues()
        {
            if(AssemInterfGridList.Count >0)
            {
                for (int i = 0; i < AssemInterfGridList.Count; i++)
                {

                    if (AssemInterfGridList[i] != null && AssemInterfGridList[i].DataTagList != null)
                    {
                        string volumeVal = UnitConvert.GetRoundedValueAsString(Convert.ToDouble(AssemInterfGridList[i].DataTagList[0])
                                       * Math.Pow(CADDocument.GetDisplayConverFactor(), 3),
                                       CADDocument.GetDocumentPrecession()) + " cubic " + CADDocument.GetDocumentDisplayUnitAsString();

                        AssemInterfGridList[i].DataInfo = volumeVal;
                        AssemInterfGridList[i].DataInfoToolTip = volumeVal;
                    }
                }
                AssemInterfGrid.ItemsSource = null;
                AssemInterfGrid.ItemsSource = AssemInterfGridList;
            }
            if (AsssemTouchingGridList.Count > 0)
            {
                for (int i = 0; i < AsssemTouchingGridList.Count; i++)
                {

                    if (AsssemTouchingGridList[i] != null && AsssemTouchingGridList[i].DataTagList != null)
                    {
                        string areaVal = UnitConvert.GetRoundedValueAsString(Convert.ToDouble(AsssemTouchingGridList[i].DataTagList[0])
                                                    * Math.Pow(CADDocument.GetDisplayConverFactor(), 2),
                                                    CADDocument.GetDocumentPrecession()) + " square " + CADDocument.GetDocumentDisplayUnitAsString();

                        AsssemTouchingGridList[i].DataInfo = areaVal;
                        AsssemTouchingGridList[i].DataInfoToolTip = areaVal;
                    }
                }
                AsssemTouchingGrid.ItemsSource = null;
                AsssemTouchingGrid.ItemsSource = AsssemTouchingGridList;
            }
            if (AssemreqdistGridList.Count > 0)
            {
                for (int i = 0; i < AssemreqdistGridList.Count; i++)
                {

                    if (AssemreqdistGridList[i] != null && AssemreqdistGridList[i].DataTagList != null)
                    {
                        string LinearVal = UnitConvert.GetRoundedValueAsString(Convert.ToDouble(AssemreqdistGridList[i].DataTagList[0])
                                                    * Math.Pow(CADDocument.GetDisplayConverFactor(), 1),
                                                    CADDocument.GetDocumentPrecession()) + " " + CADDocument.GetDocumentDisplayUnitAsString();

                        AssemreqdistGridList[i].DataInfo = LinearVal;
                        AssemreqdistGridList[i].DataInfoToolTip = LinearVal;
                    }
                }
                // The distance grid is rebound only when its check box is checked, so an unchecked
                // box keeps it empty.
                if(AssemInterfdistCheckBox1.IsChecked.GetValueOrDefault())
                {
                    AssemreqdistGrid.ItemsSource = null;
                    AssemreqdistGrid.ItemsSource = AssemreqdistGridList;
                }
            }
        }
        /// <summary>
        /// Formats m_dDisplayValue as a volume (factor cubed, document precision, unit name) into
        /// the row's visible text. It runs after a measurement so the row shows the newly computed
        /// value.
        /// </summary>
        private void DisplayVolume(AssemInterToolGridInfo dtGrid, INTERFERE_BODYTYPE interfereType)
        {
            double conversionFactor = CADDocument.GetDisplayConverFactor();
            int docPrecession = CADDocument.GetDocumentPrecession();
            if (dtGrid != null)
            {
                string volumeVal =UnitConvert.GetRoundedValueAsString(m_dDisplayValue
                                    * Math.Pow(conversionFactor, 3),
                                    docPrecession) + " cubic " + CADDocument.GetDocumentDisplayUnitAsString();
                dtGrid.DataInfo = volumeVal;
            }
        }

        /// <summary>
        /// Formats m_dDisplayValue as an area, scaling by the conversion factor squared, into the
        /// row's visible text.
        /// </summary>
        private void DisplayArea(AssemInterToolGridInfo dtGrid, INTERFERE_BODYTYPE interfereType)
        {
            double conversionFactor = CADDocument.GetDisplayConverFactor();
            int docPrecession = CADDocument.GetDocumentPrecession();
            if (dtGrid != null)
            {
                string areaVal = UnitConvert.GetRoundedValueAsString(m_dDisplayValue
                                    * Math.Pow(conversionFactor, 2),
                                    docPrecession) + " square " + CADDocument.GetDocumentDisplayUnitAsString();
                dtGrid.DataInfo = areaVal;
            }
        }

        /// <summary>
        /// Formats m_dDisplayValue as a linear distance in the document unit into the row's visible
        /// text.
        /// </summary>
        private void DisplayDistance(AssemInterToolGridInfo dtGrid, INTERFERE_BODYTYPE interfereType)
        {
            double conversionFactor = CADDocument.GetDisplayConverFactor();
            int docPrecession = CADDocument.GetDocumentPrecession();
            if (dtGrid != null)
            {
                string LinearVal = UnitConvert.GetRoundedValueAsString(m_dDisplayValue
                                    * Math.Pow(conversionFactor, 1), 
                                    docPrecession) + " " + CADDocument.GetDocumentDisplayUnitAsString();
                dtGrid.DataInfo = LinearVal;
            }
        }

        /// <summary>
        /// Returns the measurement state to empty and releases any isolation and selection before a
        /// row's geometry is rebuilt.
        /// </summary>
        private void ResetFeatureItems()
        {
            m_dDisplayValue = 0.0;
            m_InterfereBodyType = INTERFERE_BODYTYPE.OTHERS;
            if (CADDocument.DisplayControl is Cad3DDisplayControl)
            {
                (CADDocument.DisplayControl as Cad3DDisplayControl).ClearIsolateEntities();
            }
            CADDocument.ClearSelectedEntities();

        }

        /// <summary>
        /// A nearest-distance result: the distance and its start and end points in model
        /// coordinates.
        /// </summary>
        struct DistancePointStructure
        {
            public double distance;
            public double[] startPoint;
            public double[] endPoint;

            /// <summary>
            /// The argument's value is ignored. Calling this constructor is what allocates the two
            /// three-element point arrays, which a default struct would leave null.
            /// </summary>
            public DistancePointStructure(bool dummy)
            {
                distance = 0.0;
                startPoint = new double[3];
                endPoint = new double[3];
                startPoint[0] = 0.0;
                startPoint[1] = 0.0;
                startPoint[2] = 0.0;

                endPoint[0] = 0.0;
                endPoint[1] = 0.0;
                endPoint[2] = 0.0;
            }
        }

        /// <summary>
        /// Axis-aligned overlap test with Body1 grown by m_SpecifiedDistance on every side, rounded
        /// to 8 decimals so tiny floating-point gaps do not separate touching boxes. Returns false
        /// at the first separating axis. For example, with Body1.xmax 1.0, a distance of 0.5 and
        /// Body2.xmin 1.4, 1.5 is not below 1.4, so x does not separate them.
        /// </summary>
        private bool IsBoundingBoxesInterferring(Box3D Body1, Box3D Body2)
        {
            if (Math.Round(Body1.xmax + m_SpecifiedDistance, 8) < Math.Round(Body2.xmin, 8))
            {
                return false;
            }
            if (Math.Round(Body2.xmax, 8) < Math.Round(Body1.xmin - m_SpecifiedDistance, 8))
            {
                return false;
            }
            if (Math.Round(Body1.ymax + m_SpecifiedDistance, 8) < Math.Round(Body2.ymin, 8))
            {
                return false;
            }
            if (Math.Round(Body2.ymax, 8) < Math.Round(Body1.ymin - m_SpecifiedDistance, 8))
            {
                return false;
            }
            if (Math.Round(Body1.zmax + m_SpecifiedDistance, 8) < Math.Round(Body2.zmin, 8))
            {
                return false;
            }
            if (Math.Round(Body2.zmax, 8) < Math.Round(Body1.zmin - m_SpecifiedDistance, 8))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Collects the leaf parts whose bounding boxes, after widening, meet the selected node's
        /// box. The search descends only into assemblies whose own boxes meet it, so whole branches
        /// are skipped cheaply. The selected node itself is skipped by reference, and only
        /// non-assembly nodes are added.
        /// </summary>
        private void GetBoundingBoxInterferingBodies(DRARINIXTreeNode selNode, FileItemNode rootNode, ref List<FileItemNode> arrayBoundingBoxInterferingNodes)
        {
            ITreeNodeInterface nodeInterface = selNode as ITreeNodeInterface;
            Box3D Body1 = new Box3D();
            Body1.Initialize();
            // Wire geometry is left out of both boxes, so wires alone never make a part a
            // candidate.
            nodeInterface.GetNodeBoundingBoxWithoutWire(ref Body1);
            for (int i = 0; i < rootNode.Nodes.Count; i++)
            {
                if ((rootNode.Nodes[i] is FileItemNode) && (selNode != rootNode.Nodes[i]))
                {
                    ITreeNodeInterface rt_nodeInterface = rootNode.Nodes[i] as ITreeNodeInterface;
                    Box3D Body2 = new Box3D();
                    Body2.Initialize();
                    rt_nodeInterface.GetNodeBoundingBoxWithoutWire(ref Body2);

                    if (IsBoundingBoxesInterferring(Body1, Body2))
                    {
                        if ((rootNode.Nodes[i] as FileItemNode).IsAssembly)
                        {
                            GetBoundingBoxInterferingBodies(selNode, rootNode.Nodes[i] as FileItemNode, ref arrayBoundingBoxInterferingNodes);
                        }
                        else
                        {
                            arrayBoundingBoxInterferingNodes.Add(rootNode.Nodes[i] as FileItemNode);
                        }
                    }
                }


            }
        }

        /// <summary>
        /// Runs a Parasolid clash test between the two body sets with find_all and find_intersect
        /// set, and default transforms that leave the bodies where they are. No clash records means
        /// not interfering. Otherwise only the first record decides the result: the three contact
        /// kinds count as abutting, and anything else counts as interfering. The returned clash
        /// array is freed by the modeller's memory call.
        /// </summary>
        private unsafe CLASH_TYPE
                  FindTopolClash(List<int> TargetBodies,
                        List<int> ToolBodies)
        {
            int nt = TargetBodies.Count;
            int nb = ToolBodies.Count;
            TOPOL_t[] target = new TOPOL_t[nt];
            TOPOL_t[] tool = new TOPOL_t[nb];
            TRANSF_t[] ttrans = new TRANSF_t[nt];
            TRANSF_t[] btrans = new TRANSF_t[nb];
            TOPOL.clash_o_t options = new TOPOL.clash_o_t(true);
            options.find_all = LOGICAL_t.@true;
            options.find_intersect = LOGICAL_t.@true;

            int nn = 0;
            TOPOL.clash_t* nots = (TOPOL.clash_t*)0;
            for (int z = 0; z < TargetBodies.Count; z++)
            {
                // Each int tag is cast to a topology handle in the same order as the input list.
                target[z] = (TOPOL_t)TargetBodies[z];
            }
            for (int z = 0; z < ToolBodies.Count; z++)
            {
                tool[z] = (TOPOL_t)ToolBodies[z];
            }
            TOPOL.clash(nt, target, ttrans, nb, tool, btrans, &options, &nn, &nots);
            CLASH_TYPE retVal;
            if (nn <= 0)
            {
                retVal = CLASH_TYPE.BODY_NOT_INTERFERE;
            }
            else
            {
                if (nots->clash_type == 
		  TOPOL.clash_type_t.clash_contact_not_intersection ||
                    nots->clash_type == TOPOL.clash_type_t.clash_contact_bndry_inside ||
                    nots->clash_type == TOPOL.clash_type_t.clash_contact_bndry_outside)
                    retVal = CLASH_TYPE.BODY_ABUT;
                else
                    retVal = CLASH_TYPE.BODY_INTERFERE;
            }
            MEMORY.free(nots);
            return retVal;
        }


        /// <summary>
        /// Checks the selected part against the rest of the assembly. The flow is: normalise the
        /// selection to a part; widen boxes by the distance to find candidates; classify each
        /// candidate by clash; fill the interference and touching grids; then run the
        /// nearest-distance test only on candidates that do not clash. A progress dialog runs for
        /// the duration. Transformed copies are released at the end.
        /// </summary>
        private void CheckInterference()
        {
            if (m_SelectedNode == null)
            {
                return;
            }
            m_dDisplayValue = 0.0;
            checkBoxGrid.IsEnabled = true;
            dataGridPanel.Visibility = System.Windows.Visibility.Visible;
            labelPanel.Visibility = System.Windows.Visibility.Hidden;
            m_InterfereBodyType = INTERFERE_BODYTYPE.OTHERS;
            if (CADDocument.DisplayControl is Cad3DDisplayControl)
            {
                (CADDocument.DisplayControl as Cad3DDisplayControl).ClearIsolateEntities();
            }
            NODETYPE nodeType = m_SelectedNode.GetNodeType();

            // A body stands for its owning part. Any other non-part type, and the root itself,
            // clears all three grids and stops.
            if (nodeType != NODETYPE.NODE_PART)
            {

                if (nodeType == NODETYPE.NODE_BODY)
                {
                    m_SelectedNode = m_SelectedNode.Parent as DRARINIXTreeNode;
                }
                else
                {
                    AssemInterfGridList.Clear();
                    AsssemTouchingGridList.Clear();

                    AssemreqdistGridList.Clear();
                    return;
                }
            }
            DRARINIXTreeNode rootNode = m_SelectedNode.RootNode as DRARINIXTreeNode;
            if (m_SelectedNode == rootNode)
            {
                AssemInterfGridList.Clear();
                AsssemTouchingGridList.Clear();
                AssemreqdistGridList.Clear();
                return;
            }

            string processMsg = "Computing interferences...";
            DRARINIXProcessDialog processDialog = null;
            Thread thread = null;
            ShowProgress(processMsg, ref processDialog, ref thread);

            m_BodiesInterfere = new List<FileItemNode>();
            m_BodiesABut = new List<FileItemNode>();
            m_BodiesWithinSpecifiedDistance = new List<FileItemNode>();
            m_ArrayDistancePointStructure = new List<DistancePointStructure>();
            // The spin shows display units, so dividing by the conversion factor gives model
            // units. For example, 2.0 with a factor of 10 becomes 0.2.
            m_SpecifiedDistance = (double)drarinixAssemIntfdistSpinControl.Value / CADDocument.GetDisplayConverFactor();

            List<FileItemNode> m_BodiesWithinExtents = new List<FileItemNode>();
            // The widened box test already includes parts up to the specified distance away, so
            // the distance check below needs no separate candidate search.
            GetBoundingBoxInterferingBodies(m_SelectedNode, rootNode as FileItemNode, ref m_BodiesWithinExtents);

            List<int> targetBodies = new List<int>();
            // Target bodies are collected once here and reused for every clash test.
            GetSolidBodies(m_SelectedNode, ref targetBodies);

            List<FileItemNode> noInterferingBodies = new List<FileItemNode>();
            for (int i = 0; i < m_BodiesWithinExtents.Count; i++)
            {
                List<int> toolBodies = new List<int>();
                GetSolidBodies(m_BodiesWithinExtents[i], ref toolBodies);
                switch (FindTopolClash(targetBodies, toolBodies))
                {
                    case CLASH_TYPE.BODY_ABUT:
                        m_BodiesABut.Add(m_BodiesWithinExtents[i]);
                        break;
                    case CLASH_TYPE.BODY_INTERFERE:
                        m_BodiesInterfere.Add(m_BodiesWithinExtents[i]);
                        break;
                    case CLASH_TYPE.BODY_NOT_INTERFERE:
                        noInterferingBodies.Add(m_BodiesWithinExtents[i]);

                        break;
                    default:
                        break;
                }
            }
            // Rows are rebuilt from scratch. Each grid is bound after its list is filled, while
            // the distance list is filled last and shown only through the check box.
            AssemInterfGridList.Clear();
            AsssemTouchingGridList.Clear();
            AssemreqdistGridList.Clear();
            AddItemToInterfListView();
            AssemInterfGrid.ItemsSource = AssemInterfGridList;
            AddItemToTouchingListView();
            AsssemTouchingGrid.ItemsSource = AsssemTouchingGridList;

            for (int i = 0; i < noInterferingBodies.Count; i++)
            {


                // This collection accepts body symbols as well as plain solids, while
                // GetSolidBodies takes solids only.
                ArrayList entitiesToolBodies = new ArrayList();
                FileItemNode stepNode = noInterferingBodies[i] as FileItemNode;
                List<NODETYPE> singleOptions = new List<NODETYPE>(1);
                singleOptions.Add(NODETYPE.NODE_BODY);
                Dictionary<DRARINIXTreeNode, NODETYPE> nodesDbody = new Dictionary<DRARINIXTreeNode,
                                          NODETYPE>();
                stepNode.GetNodesOfTypes(singleOptions, true,
                                           ref nodesDbody);
                singleOptions.Clear();
                foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> a in nodesDbody)
                {

                    EntityItemNode bodyDispNode = a.Key as EntityItemNode;

                    if ((bodyDispNode.GetEsDataSubtype() ==
                        ESDATASUBTYPE.Solids) ||
                        (bodyDispNode.GetEsDataSubtype() ==
                           ESDATASUBTYPE.BODY_SYMBOL))
                    {
                        bool isBodyTransformed = false;
                        int bodyTag = bodyDispNode.GetTransformedBodyTag(ref
                                          isBodyTransformed);
                        entitiesToolBodies.Add(bodyTag);
                        if (isBodyTransformed)
                        {
                            // A transformed tag is a temporary copy, so it is recorded for
                            // deletion at the end of the check.
                            m_TransBodyList.AddBody(bodyTag);
                        }
                    }

                }

                // FindTopolRange adds a result to m_ArrayDistancePointStructure under the same <=
                // test, so the result list and m_BodiesWithinSpecifiedDistance grow together and
                // keep the same indexes.
                if (FindTopolRange(targetBodies, entitiesToolBodies) <= m_SpecifiedDistance)
                {
                    m_BodiesWithinSpecifiedDistance.Add(noInterferingBodies[i]);
                }
            }
            AddItemToAssemreqdistListView();
            CloseProgress(ref processDialog, ref thread);
            // Deletes every transformed copy recorded during this check, including those from the
            // distance loop.
            m_TransBodyList.DeleteAllBodies();
        }

        private void AddItemToInterfListView()
        {
            // Adds one row for each interfering part whose intersection volume is not zero. Row
            // numbers count only the rows added, so skipped pairs leave no gaps.
            if (m_BodiesInterfere.Count != 0)
            {
                int iSNO = 1;
                List<int> targetBodies = new List<int>();
                GetSolidBodies(m_SelectedNode, ref targetBodies);
                foreach (FileItemNode nodeInter in m_BodiesInterfere)
                {
                    List<int> toolBodies = new List<int>();
                    GetSolidBodies(nodeInter, ref toolBodies);
                    if (toolBodies.Count != 0 && targetBodies.Count != 0)
                    {
                        m_InterfereBodyType = INTERFERE_BODYTYPE.VOLUME;
                        // Without highlighting the result bodies are deleted once measured,
                        // leaving only the volume in m_dDisplayValue.
                        IntersectBodies(targetBodies, toolBodies, false);
                        if (m_dDisplayValue != 0.0)
                        {
                            List<string> InterferDatatagList = new List<string>();
                            // The raw model value goes first so ComputeValues can reformat it
                            // later; the key lets a row selection find the other part again.
                            InterferDatatagList.Add(m_dDisplayValue.ToString());
                            InterferDatatagList.Add(nodeInter.Key);
                            string volumeVal = GetContactVolume();

                            int Sno = iSNO++;
                            string compName1 = (m_SelectedNode as FileItemNode).GetName();
                            string compName2 = nodeInter.GetName();
                            AssemInterfGridList.Add(
                                              new AssemInterToolGridInfo()
                                              {
                                                  SNo = Sno,
                                                  ComponentName1 = compName1,
                                                  ComponentName2 = compName2,
                                                  DataInfo = volumeVal,
                                                  DataTagList = InterferDatatagList,
                                                  Comp1ToolTip = compName1,
                                                  Comp2ToolTip = compName2,
                                                  DataInfoToolTip = volumeVal
                                              });
                        }
                    }
                }
            }
        }

        private void AddItemToTouchingListView()
        {
            // Adds one row for each abutting part whose contact area is not zero, numbered in the
            // order rows are added.
            if (m_BodiesABut.Count != 0)
            {
                int iSNO = 1;
                List<int> targetBodies = new List<int>();
                GetSolidBodies(m_SelectedNode, ref targetBodies);
                foreach (FileItemNode nodeInter in m_BodiesABut)
                {
                    List<int> toolBodies = new List<int>();
                    GetSolidBodies(nodeInter, ref toolBodies);
                    if (toolBodies.Count != 0 && targetBodies.Count != 0)
                    {
                        m_InterfereBodyType = INTERFERE_BODYTYPE.AREA;
                        // Without highlighting the voided intersection bodies are deleted once
                        // measured, leaving only the area in m_dDisplayValue.
                        ImprintBodies(targetBodies, toolBodies, false);
                        if (m_dDisplayValue != 0.0)
                        {
                            List<string> ButDataTagList = new List<string>();
                            ButDataTagList.Add(m_dDisplayValue.ToString());
                            ButDataTagList.Add(nodeInter.Key);
                            string areaVal = GetContactArea();

                            int Sno = iSNO++;
                            string compName1 = (m_SelectedNode as FileItemNode).GetName();
                            string compName2 = nodeInter.GetName();
                            AsssemTouchingGridList.Add(new AssemInterToolGridInfo()
                            {
                                SNo = Sno,
                                ComponentName1 = compName1,
                                ComponentName2 = compName2,
                                DataInfo = areaVal,
                                DataTagList = ButDataTagList,
                                Comp1ToolTip = compName1,
                                Comp2ToolTip = compName2,
                                DataInfoToolTip = areaVal
                            });
                        }
                    }
                }
            }

        }


        /// <summary>
        /// The smallest distance between a host body and a tool body (see DRARINIXAssemblyInterference.FindNearestRange).
        /// A distance within the specified distance is kept with its two end points, so that
        /// m_ArrayDistancePointStructure stays in step with the bodies listed as within the distance.
        /// </summary>
        private double FindTopolRange(List<int> hostBodies, System.Collections.ArrayList toolBodies)
        {
            // The start and end point arrays are filled by the nearest-range call, because the
            // arrays passed in are the ones the struct holds.
            DistancePointStructure nearest = new DistancePointStructure(true);
            nearest.distance = DRARINIXAssemblyInterference.FindNearestRange(hostBodies, toolBodies, nearest.startPoint, nearest.endPoint);
            if (nearest.distance <= m_SpecifiedDistance)
            {
                m_ArrayDistancePointStructure.Add(nearest);
            }
            return nearest.distance;
        }

        private void AddItemToAssemreqdistListView()
        {
            // Builds one distance row per part found within the threshold, taking distance i from
            // the matching entry of m_ArrayDistancePointStructure. The rows keep only the raw
            // distance, not a key, because selection finds the part by index.
            if (m_BodiesWithinSpecifiedDistance.Count != 0)
            {

                for (int i = 0; i < m_BodiesWithinSpecifiedDistance.Count; i++)
                {

                    FileItemNode node = m_BodiesWithinSpecifiedDistance[i];
                    m_dDisplayValue = m_ArrayDistancePointStructure[i].distance;
                    List<string> distDataTagList = new List<string>();
                    distDataTagList.Add(m_dDisplayValue.ToString());
                    m_InterfereBodyType = INTERFERE_BODYTYPE.AREA;
                    string distanceVal = UnitConvert.GetRoundedValueAsString(m_dDisplayValue
                                                        * Math.Pow(CADDocument.GetDisplayConverFactor(), 1),
                                                        CADDocument.GetDocumentPrecession()) + " " + CADDocument.GetDocumentDisplayUnitAsString();
                    int Sno = i + 1;
                    string compName1 = (m_SelectedNode as FileItemNode).GetName();
                    string compName2 = node.GetName();
                    AssemreqdistGridList.Add(new AssemInterToolGridInfo()
                    {
                        SNo = Sno,
                        ComponentName1 = compName1,
                        ComponentName2 = compName2,
                        DataInfo = distanceVal,
                        DataTagList = distDataTagList,
                        Comp1ToolTip = compName1,
                        Comp2ToolTip = compName2,
                        DataInfoToolTip = distanceVal
                    });
                }

            }
        }

        /// <summary>
        /// Highlights the part at iIndex in the given list. In DISTANCE mode it first loads that
        /// pair's distance into m_dDisplayValue and creates the feature display node, so the list
        /// index must match the distance-result index. ReDraw then reformats the grids if the unit
        /// changed, and the display is refreshed.
        /// </summary>
        private void HighlightSelectedNode(object sender, int iIndex, List<FileItemNode> listToHighlight)
        {
            if (iIndex == -1)
            {
                return;
            }
            CADDocument.ClearSelectedEntities();

            FileItemNode toBeHighlightNode = listToHighlight[iIndex];
            if (m_InterfereBodyType == INTERFERE_BODYTYPE.DISTANCE)
            {
                m_dDisplayValue = m_ArrayDistancePointStructure[iIndex].distance;
                CreateFeatureDisplayNode();
            }
            HighlightNode(toBeHighlightNode);

            ReDraw();
            Document.RefreshDisplay();
        }

        /// <summary>
        /// For each target body, intersects a fresh copy of it with fresh copies of all tool
        /// bodies. Copies are used so that the boolean works on temporary bodies, not on the
        /// model's own bodies. Results from all targets are summed into one volume. When
        /// highlighting is requested they are kept and isolated; otherwise they are deleted
        /// straight after measuring.
        /// </summary>
        private unsafe void IntersectBodies(List<int> targetBodies, List<int> toolBodies, bool bHighLightEntities)
        {
            List<int> tempBodies = new List<int>();
            for (int i = 0; i < targetBodies.Count; i++)
            {

                BODY_t[] tool = new BODY_t[toolBodies.Count];
                for (int n = 0; n < toolBodies.Count; n++)
                {
                    ENTITY_t f;
                    ENTITY.copy((ENTITY_t)toolBodies[n], &f);
                    tool[n] = (BODY_t)(int)f;
                }
                ENTITY_t e;
                ENTITY.copy((ENTITY_t)targetBodies[i], &e);

                BODY_t target = (BODY_t)(int)e;

                int n_bodies = 0;
                BODY_t* bodies;
                // On failure the partial results and the copies used in this round are deleted,
                // and the next target body is tried.
                if (BODY.intersect_bodies(target, toolBodies.Count, tool, &n_bodies, &bodies) != ERROR.code_t.no_errors)
                {
                    DeleteEntities(n_bodies, bodies, (int)target, toolBodies.Count, tool);
                    continue;
                }
                for (int nn = 0; nn < n_bodies; nn++)
                {
                    tempBodies.Add((int)bodies[nn]);
                }
                // Frees the returned tag array; the result bodies themselves stay alive until
                // deleted or highlighted.
                MEMORY.free(bodies);
            }
            CalulateIntresectBodiesVolume(tempBodies);
            if (bHighLightEntities)
            {
                HighlightSpecfiedBodies(tempBodies);
            }
            else
            {
                foreach (int iEntity in tempBodies)
                {
                    PsUtility.DeleteEntity(iEntity);
                }
            }
        }

        /// <summary>
        /// Deletes every body made in one failed intersection round: its results, the target copy
        /// and each tool copy, then frees the result array if the modeller allocated one.
        /// </summary>
        private unsafe void DeleteEntities(int n_bodies, BODY_t* bodies, int target, int toolBodies, BODY_t[] tools)
        {
            for (int n = 0; n < n_bodies; n++)
            {
                PsUtility.DeleteEntity((int)bodies[n]);
            }
            PsUtility.DeleteEntity(target);
            for (int n = 0; n < toolBodies; n++)
            {
                PsUtility.DeleteEntity((int)tools[n]);
            }
            if ((IntPtr)bodies != IntPtr.Zero)
            {
                MEMORY.free(bodies);
            }
        }
        /// <summary>
        /// Shows result bodies isolated over a 0.2-transparent model. A display node is built only
        /// the first time a tag is seen and is cached in m_IntersectBodies. Without a core-profile
        /// display it is tessellated; with one it gets GL data under the smooth shader. Instance
        /// buffers are rebuilt once after the loop, and the bodies then become the selection and
        /// the isolated set.
        /// </summary>
        private void HighlightSpecfiedBodies(List<int> arrBodies)
        {
            if (arrBodies.Count == 0)
            {
                return;
            }
            List<System.Web.UI.Pair> entityPairs = new List<System.Web.UI.Pair>(arrBodies.Count);
            ICCEGLDataTable dataTable = null;
            for (int i = 0; i < arrBodies.Count; i++)
            {
                int bodyTag = arrBodies[i];
                if (!m_IntersectBodies.ContainsKey(bodyTag))
                {
                    //create one EntityItemNode
                    EntityItemNode intsectbodyNode = new EntityItemNode();
                    EntityItemObject originalDataObject = new EntityItemObject();
                    originalDataObject.TreeNodes.Add(intsectbodyNode);
                    intsectbodyNode.OriginalDataObject = originalDataObject;
                    intsectbodyNode.AddEntity((uint)arrBodies[i]);
                    intsectbodyNode.CreateDisplayItem();
                    m_IntersectBodies.Add(bodyTag, intsectbodyNode);
                    List<EntityItemNode> cloneNodeList = new List<EntityItemNode>(1);
                    cloneNodeList.Add(intsectbodyNode);
                    if (!(CADDocument.DisplayControl is ICoreProfileDisplayControl))
                        CADDocuments.DRARINIXNodeGLTools.TessellateDocument(cloneNodeList, null);
                    else
                    {
                        // The render table is fetched once, for the first new node, and shared by
                        // the rest.
                        if (dataTable == null)
                            dataTable = (CADDocument.CADRenderer as ICADGL4Operations).DocumentGLRenderTable;
                        CCEGLRenderData customRenderData = dataTable as CCEGLRenderData;
                        Dictionary<ShaderProgramCategory, ICCEShader> dShader_Program =
                                            (CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList;
                        intsectbodyNode.CreateGLData(null, dShader_Program, dShader_Program[ShaderProgramCategory.Smooth], 
                                                                                            ref customRenderData, null);
                    }
                    cloneNodeList.Clear();

                }

                EntityItemNode bodyNode = m_IntersectBodies[bodyTag];

                System.Web.UI.Pair ePair = new System.Web.UI.Pair(bodyTag, bodyNode);

                entityPairs.Add(ePair);
            }
            if (CADDocument.DisplayControl is ICoreProfileDisplayControl)
            {
                Dictionary<ShaderProgramCategory, ICCEShader> dShader_Program =
                                           (CADDocument.DisplayControl as ICoreProfileDisplayControl).ShaderList;
                (dataTable as CCEGLRenderData).ReCreateInstanceBuffers(ref dShader_Program);
            }
            CADDocument.ClearSelectedEntities();
            CADDocument.DisplayControl.TRANSPERENCY = 0.2f;
            CADDocument.AddSelectedEntity(entityPairs);
            if (CADDocument.DisplayControl != null)
            {
                CADDocument.DisplayControl.UpdateIsolateEntities(entityPairs);
            }
            CADDocument.RefreshDisplay();
            entityPairs.Clear();
        }


        /// <summary>
        /// Reads mass properties for all given bodies together and stores the first mass value as
        /// the measured quantity. An empty list sets it to 0. When the property query fails, it
        /// returns without changing the value or building the display node.
        /// </summary>
        private void CalulateIntresectBodiesVolume(List<int> intresectBodies)
        {
            if (intresectBodies.Count == 0)
            {
                m_dDisplayValue = 0.0;
                return;
            }
            CLASS_t type = new CLASS_t();
            double[] mass = new double[1];
            double[] volume = new double[1];
            double[] cofG = new double[3];
            double[] xx_MI = new double[9];
            double[] area = new double[1];
            int count = intresectBodies.Count;
            TOPOL_t[] bodies = new TOPOL_t[intresectBodies.Count];
            for (int i = 0; i < count; i++)
            {
                bodies[i] = (TOPOL_t)intresectBodies[i];
            }
            if (!PsUtility.GetTopologicalBodyProperties(count, bodies, ref mass, ref volume, ref cofG, ref xx_MI, ref area, ref type))
            {
                return;
            }
            m_dDisplayValue = mass[0];
            // The display node is made only after a successful measurement, so it reflects the new
            // value.
            CreateFeatureDisplayNode();
        }

        /// <summary>
        /// Measures the contact area between touching parts. Solid regions of the bodies are made
        /// void before intersecting. Two bodies that only share faces would otherwise give an empty
        /// or zero-volume result; voiding them leaves the shared faces as sheet geometry, whose
        /// area is read through the same mass-property call. The tool bodies are copied before
        /// voiding, and the target side is copied first.
        /// </summary>
        private unsafe void ImprintBodies(List<int> targetBodies, List<int> toolBodies,bool bHighLightEntities)
        {
			// This loop voids copies of the model's tool bodies; the per-target copies
			// below are taken from these already-voided copies.
			BODY_t[] tools = new BODY_t[toolBodies.Count];
			for (int w = 0; w < toolBodies.Count; w++)
			{
				int nn;
				REGION_t* rr;
				ENTITY_t c;
				ENTITY.copy((ENTITY_t)toolBodies[w], &c);
				// The region array belongs to the caller and is freed once each solid region has
				// been made void.
				BODY.ask_regions((BODY_t)(int)c, &nn, &rr);
				for (int x = 0; x < nn; x++)
				{
					LOGICAL_t is_solid = LOGICAL_t.@false;
					REGION.is_solid(rr[x], &is_solid);
					if (is_solid == LOGICAL_t.@true)
					{
						REGION.make_void(rr[x]);
					}
				}
				// The voided copy is kept in tools and reused for every target body.
				tools[w] = (BODY_t)(int)c;
				MEMORY.free(rr);
			}
			List<int> EntitiesToAdd = new List<int>();
			for (int j = 0; j < targetBodies.Count; j++)
            {
				BODY_t[] tool = new BODY_t[toolBodies.Count];
				int nn;
				REGION_t* rr;
				for (int n = 0; n < toolBodies.Count; n++)
				{
					ENTITY_t f;
					// Each round needs its own tool copies, taken from the voided ones, so the
					// copies in tools stay unchanged between targets.
					ENTITY.copy((ENTITY_t)(int)tools[n], &f);
					tool[n] = (BODY_t)(int)f;
				}
				ENTITY_t e;
				ENTITY.copy((ENTITY_t)targetBodies[j], &e);
				// The target copy is voided the same way, so both sides of the intersection are
				// hollow.
				BODY.ask_regions((BODY_t)(int)e, &nn, &rr);
				for (int x = 0; x < nn; x++)
				{
					LOGICAL_t is_solid = LOGICAL_t.@false;
					REGION.is_solid(rr[x], &is_solid);
					if (is_solid == LOGICAL_t.@true)
					{
						REGION.make_void(rr[x]);
					}
				}
				BODY_t target = (BODY_t)(int)e;
				MEMORY.free(rr);

                int n_bodies = 0;
                BODY_t* bodies;
                // On failure this round's result bodies and copies are deleted, and the next
                // target body is tried.
                if (BODY.intersect_bodies(target, toolBodies.Count, tool, &n_bodies, &bodies) != ERROR.code_t.no_errors)
                {
                    DeleteEntities(n_bodies, bodies, (int)target, toolBodies.Count, tool);
                    continue;
                }
                for (int nb = 0; nb < n_bodies; nb++)
                {
                    EntitiesToAdd.Add((int)bodies[nb]);
                }
                MEMORY.free(bodies);
            }
			// Deletes the voided tool copies once every target has been processed; the model's own
			// tool bodies were never modified.
			for (int w = 0; w < tools.Length; w++)
			{
				PsUtility.DeleteEntity((int)tools[w]);
			}
			CalulateIntresectBodiesVolume(EntitiesToAdd);
            if (bHighLightEntities)
            {
                HighlightSpecfiedBodies(EntitiesToAdd);
            }
            else
            {
                foreach (int iEntity in EntitiesToAdd)
                {
                    PsUtility.DeleteEntity(iEntity);
                }
            }
        }


        /// <summary>
        /// Adds the tag of every solid body under node, searching all levels, to BodiesList. A body
        /// in a transformed position yields a temporary copy whose tag is also recorded in
        /// m_TransBodyList, so each caller must call DeleteAllBodies after use. A null node adds
        /// nothing.
        /// </summary>
        private void GetSolidBodies(DRARINIXTreeNode node, ref List<int> BodiesList)
        {

            if (node != null)
            {
                List<NODETYPE> singleOptions = new List<NODETYPE>(1);
                singleOptions.Add(NODETYPE.NODE_BODY);
                Dictionary<DRARINIXTreeNode, NODETYPE> selBodiesnodes = new Dictionary<DRARINIXTreeNode, NODETYPE>();
                node.GetNodesOfTypes(singleOptions, true, ref selBodiesnodes);
                singleOptions.Clear();
                foreach (KeyValuePair<DRARINIXTreeNode, NODETYPE> a in selBodiesnodes)
                {
                    EntityItemNode bodyDispNode = a.Key as EntityItemNode;

                    if ((bodyDispNode.GetEsDataSubtype() ==
                        ESDATASUBTYPE.Solids))
                    {
                        bool isBodyTransformed = false;
                        int bodyTag = bodyDispNode.GetTransformedBodyTag(ref
                                          isBodyTransformed);
                        BodiesList.Add(bodyTag);
                        if (isBodyTransformed)
                        {
                            m_TransBodyList.AddBody(bodyTag);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Classifies two parts by key. An excluded part, or one with no solid bodies, counts as
		/// not interfering without any clash test. The transformed copies are deleted once the test
		/// finishes.
		/// </summary>
		private CLASH_TYPE DetectComponentClash(string firstKey, string secondKey)
		{
			FileItemNode firstItemNode = GetFileItemNode(firstKey) as FileItemNode;
			if (firstItemNode.ExcludedState)
			{
				return CLASH_TYPE.BODY_NOT_INTERFERE;
			}
			List<int> targetBodies = new List<int>();
			GetSolidBodies(firstItemNode, ref targetBodies);
			if (targetBodies.Count <= 0)
			{
				return CLASH_TYPE.BODY_NOT_INTERFERE;
			}
			FileItemNode secondItemNode = GetFileItemNode(secondKey) as FileItemNode;
			if (secondItemNode.ExcludedState)
			{
				return CLASH_TYPE.BODY_NOT_INTERFERE;
			}
			List<int> toolBodies = new List<int>();
			GetSolidBodies(secondItemNode, ref toolBodies);
			if (toolBodies.Count <= 0)
			{
				return CLASH_TYPE.BODY_NOT_INTERFERE;
			}
			CLASH_TYPE clashResult = FindTopolClash(targetBodies, toolBodies);
            m_TransBodyList.DeleteAllBodies();
			return clashResult;
		}

		/// <summary>
		/// Records the pair (first, second) when it clashes, computing the clash first if status is
		/// BODY_UNKNOWN. When second is a non-excluded assembly, each child FileItemNode is tested
		/// against first as well. With partOnly set, a pair is kept only when neither side is an
		/// assembly.
		/// </summary>
		private void CollectInterferencePairs(DRARINIXTreeNode first, DRARINIXTreeNode second,
			ref List<InterferencePairStructure> interferencePairs, bool partOnly,
			CLASH_TYPE status)
		{
			if (status == CLASH_TYPE.BODY_UNKNOWN)
			{
				status = DetectComponentClash(first.Key, second.Key);
			}
			if (status != CLASH_TYPE.BODY_NOT_INTERFERE)
			{
				if ((second as FileItemNode).ExcludedState)
				{
					return;
				}
				FileItemNode secondFileItemNode = second as FileItemNode;
				if ((secondFileItemNode != null) && secondFileItemNode.IsAssembly)
				{
					for (int childno = 0; childno < second.Nodes.Count; childno++)
					{
						if (second.Nodes[childno] is FileItemNode)
						{
							CollectInterferencePairs(first, second.Nodes[childno] as DRARINIXTreeNode,
								ref interferencePairs, partOnly, CLASH_TYPE.BODY_UNKNOWN);
						}
					}
				}
				if (secondFileItemNode != null)
				{
					bool bMeetOptions = true;
					if (partOnly)
					{
						if (secondFileItemNode.IsAssembly || (first as FileItemNode).IsAssembly)
						{
							bMeetOptions = false;
						}
					}
					if (bMeetOptions)
					{
						InterferencePairStructure interferencePair;
						interferencePair.first = first.Key;
						interferencePair.second = second.Key;
						interferencePair.status = status;
						interferencePairs.Add(interferencePair);
					}
				}
			}
		}

		/// <summary>
		/// Tests first against second once. When they clash and first is a non-excluded assembly,
		/// each child of first is also tested against second. The clash status is then passed on,
		/// so the same pair is not tested a second time.
		/// </summary>
		private void CollectInterferencePairs(DRARINIXTreeNode first, DRARINIXTreeNode second,
			ref List<InterferencePairStructure> interferencePairs, bool partOnly)
		{
			CLASH_TYPE status = DetectComponentClash(first.Key, second.Key);
			if (status != CLASH_TYPE.BODY_NOT_INTERFERE)
			{
				FileItemNode firstFileItemNode = first as FileItemNode;
				if ((firstFileItemNode != null) && firstFileItemNode.IsAssembly && !firstFileItemNode.ExcludedState)
				{
					for (int childno = 0; childno < first.Nodes.Count; childno++)
					{
						if (first.Nodes[childno] is FileItemNode)
						{
							CollectInterferencePairs(first.Nodes[childno] as DRARINIXTreeNode, second, ref interferencePairs, partOnly);
						}
					}
				}
				CollectInterferencePairs(first, second, ref interferencePairs, partOnly, status);
			}
		}

		/// <summary>
		/// For a non-excluded assembly, recurses into each child and then pairs that child with
		/// every later sibling, so each unordered pair is visited once. For children A, B and C the
		/// pairs are (A,B), (A,C) and (B,C).
		/// </summary>
		private void CollectInterferencePairs(DRARINIXTreeNode node, 
			ref List<InterferencePairStructure> interferencePairs, bool partOnly)
		{
			FileItemNode fileItemNode = node as FileItemNode;
			if ((fileItemNode != null) && fileItemNode.IsAssembly && !fileItemNode.ExcludedState)
			{
				for (int childno = 0; childno < node.Nodes.Count; childno++)
				{
					if (node.Nodes[childno] is FileItemNode)
					{
						CollectInterferencePairs(node.Nodes[childno] as DRARINIXTreeNode, ref interferencePairs, partOnly);
						for (int child = childno + 1; child < node.Nodes.Count; child++)
						{
							if (node.Nodes[child] is FileItemNode)
							{
								CollectInterferencePairs(
									node.Nodes[childno] as DRARINIXTreeNode,
									node.Nodes[child] as DRARINIXTreeNode,
									ref interferencePairs, partOnly);
							}
						}
					}
				}
			}
		}

		private void CollectInterferencePairs(ref List<InterferencePairStructure> interferencePairs, bool partOnly)
		{
			// Starts from the first node of the tree.
			DRARINIXTreeNode rootNode = mTree.Nodes[0] as DRARINIXTreeNode;
			CollectInterferencePairs(rootNode, ref interferencePairs, partOnly);
		}

		/// <summary>
		/// Lists the keys of all leaf parts below node, depth first. An excluded node and its whole
		/// subtree are skipped.
		/// </summary>
		private void CollectParts(DRARINIXTreeNode node, ref List<string> parts)
		{
			FileItemNode fileItemNode = node as FileItemNode;
			if ((fileItemNode != null) && !fileItemNode.ExcludedState)
			{
				if (fileItemNode.IsAssembly)
				{
					for (int childno = 0; childno < node.Nodes.Count; childno++)
					{
						if (node.Nodes[childno] is FileItemNode)
						{
							CollectParts(node.Nodes[childno] as DRARINIXTreeNode, ref parts);
						}
					}
				}
				else
				{
					parts.Add(node.Key);
				}
			}
		}

		private void CollectParts(ref List<string> parts)
		{
			// Collection starts at the tree's first node.
			DRARINIXTreeNode rootNode = mTree.Nodes[0] as DRARINIXTreeNode;
			CollectParts(rootNode, ref parts);
		}

		/// <summary>
		/// Returns the bounding box of the part with the given key, leaving wires out, in the same
		/// way as the per-part candidate search.
		/// </summary>
		private Box3D GetNodeBoundingBox(string nodeKey)
		{
			FileItemNode node = GetFileItemNode(nodeKey);
            Box3D nodeBB = new Box3D();
			nodeBB.Initialize();
			(node as ITreeNodeInterface).GetNodeBoundingBoxWithoutWire(ref nodeBB);
			return nodeBB;
		}

		/// <summary>
		/// Global check: tests each pair of parts i &lt; j once, so n parts need n(n-1)/2 box
		/// tests, for example 6 for 4 parts. Only pairs whose widened boxes meet get a clash test,
		/// and each pair that does not come back as not interfering is recorded.
		/// </summary>
		private void CollectInterferencePairs(ref List<InterferencePairStructure> interferencePairs)
		{
            // Collect the parts
			List<string> parts = new List<string>();
			CollectParts(ref parts);

            // Iterate through parts list and detect interferring bodies
			for (int i = 0; i < parts.Count - 1; i++)
			{
				string first = parts[i];
				Box3D firstBB = GetNodeBoundingBox(first);
				for (int j = i + 1; j < parts.Count; j++)
				{
					string second = parts[j];
					Box3D secondBB = GetNodeBoundingBox(second);
					if (IsBoundingBoxesInterferring(firstBB, secondBB))
					{
						CLASH_TYPE clashType = DetectComponentClash(first, second);
						if (clashType != CLASH_TYPE.BODY_NOT_INTERFERE)
						{
							InterferencePairStructure interferencePair;
							interferencePair.first = first;
							interferencePair.second = second;
							interferencePair.status = clashType;
							interferencePairs.Add(interferencePair);
						}
					}
				}
			}
		}

		/// <summary>
		/// Measures each recorded pair and adds a row: a volume for interfering pairs, an area for
		/// abutting ones. The two grids are numbered separately. DataTagList holds three entries,
		/// [value, first key, second key], which is how the grid handlers tell global rows from
		/// per-part rows. Pairs measured at zero get no row.
		/// </summary>
		private void AddIntfPairsToListView(List<InterferencePairStructure> interferencePairs)
		{
			int volno = 1;
			int areano = 1;
			foreach (InterferencePairStructure interferencePair in interferencePairs)
			{
				FileItemNode node = GetFileItemNode(interferencePair.first) as FileItemNode;
				List<int> target = new List<int>();
				GetSolidBodies(node, ref target);
				FileItemNode node2 = GetFileItemNode(interferencePair.second) as FileItemNode;
				List<int> tool = new List<int>();
				GetSolidBodies(node2, ref tool);
                
				// The first part is the target and the second is the tool, matching the order the
				// grid handlers use for three-entry rows.
				switch (interferencePair.status)
				{
					case CLASH_TYPE.BODY_INTERFERE:
                        m_InterfereBodyType = INTERFERE_BODYTYPE.VOLUME;
						IntersectBodies(target, tool, false);
						if (m_dDisplayValue != 0.0)
                        {
							List<string> InterferDatatagList = new List<string>();
							InterferDatatagList.Add(m_dDisplayValue.ToString());
							InterferDatatagList.Add(interferencePair.first);
							InterferDatatagList.Add(interferencePair.second);
							string volumeVal = GetContactVolume();

							int Sno = volno++;
							string compName1 = GetFileItemNode(interferencePair.first).GetName();
							string compName2 = GetFileItemNode(interferencePair.second).GetName();
							AssemInterfGridList.Add(
											  new AssemInterToolGridInfo()
											  {
												  SNo = Sno,
												  ComponentName1 = compName1,
												  ComponentName2 = compName2,
												  DataInfo = volumeVal,
												  DataTagList = InterferDatatagList,
												  Comp1ToolTip = compName1,
												  Comp2ToolTip = compName2,
												  DataInfoToolTip = volumeVal
											  });
						}
						else
						{
							continue;
						}
						break;
					case CLASH_TYPE.BODY_ABUT:
                        m_InterfereBodyType = INTERFERE_BODYTYPE.AREA;
						ImprintBodies(target, tool, false);
						if (m_dDisplayValue != 0.0)
						{
							List<string> ButDataTagList = new List<string>();

							ButDataTagList.Add(m_dDisplayValue.ToString());
							ButDataTagList.Add(interferencePair.first);
                            ButDataTagList.Add(interferencePair.second);
							string areaVal = GetContactArea();

							int Sno = areano++;
							string compName1 = GetFileItemNode(interferencePair.first).GetName();
							string compName2 = GetFileItemNode(interferencePair.second).GetName();
							AsssemTouchingGridList.Add(new AssemInterToolGridInfo()
								{
									SNo = Sno,
									ComponentName1 = compName1,
									ComponentName2 = compName2,
									DataInfo = areaVal,
									DataTagList = ButDataTagList,
									Comp1ToolTip = compName1,
									Comp2ToolTip = compName2,
									DataInfoToolTip = areaVal
								});
						}
						else
						{
							continue;
						}
						break;
					default:
						break;
				}
                // Deletes the transformed copies made by GetSolidBodies for this pair.
                m_TransBodyList.DeleteAllBodies();
			}
		}

		/// <summary>
		/// Replaces the per-part results with an assembly-wide check. Earlier result bodies are
		/// removed first. The distance option and its check-box area are disabled because the
		/// global check makes no distance rows. The grids are bound again after the pairs are
		/// measured, and the progress dialog is closed.
		/// </summary>
		private void globalInterferenceBtn_Click(object sender, EventArgs e)
		{
			CADDocument.ClearSelectedEntities();
			ClearIntersectionPairs();
			AssemInterfdistCheckBox1.IsEnabled = false;
			AssemInterfGridList.Clear();
			AsssemTouchingGridList.Clear();
			checkBoxGrid.IsEnabled = false;
			dataGridPanel.Visibility = System.Windows.Visibility.Visible;
			labelPanel.Visibility = System.Windows.Visibility.Hidden;

			string processMsg = "Computing interferences...";
			DRARINIXProcessDialog processDialog = null;
			Thread thread = null;

			List<InterferencePairStructure> interferencePairs = new List<InterferencePairStructure>();

			ShowProgress(processMsg, ref processDialog, ref thread);
			CollectInterferencePairs(ref interferencePairs);
			AddIntfPairsToListView(interferencePairs);
			AssemInterfGrid.ItemsSource = AssemInterfGridList;
			AsssemTouchingGrid.ItemsSource = AsssemTouchingGridList;

			CloseProgress(ref processDialog, ref thread);
		}

		/// <summary>
		/// Creates and shows the progress dialog over the document form, then runs its progress
		/// loop on a new thread. CloseProgress must be given the same dialog and thread.
		/// </summary>
		private void ShowProgress(string processMsg, ref DRARINIXProcessDialog processDialog, ref Thread thread)
		{
			processDialog = new DRARINIXProcessDialog();
			Form parentForm = Document as Form;
			processDialog.SetupAndShow(parentForm, processMsg);
			thread = new Thread(new ThreadStart(processDialog.ShowProgress));
			thread.Start();
		}

		/// <summary>
		/// Waits for the progress thread to end, clears the reference, and then finishes the
		/// dialog. Either argument may be null.
		/// </summary>
		private void CloseProgress(ref DRARINIXProcessDialog processDialog, ref Thread thread)
		{
			if (thread != null)
			{
				thread.Join();
				thread = null;
			}
			if (processDialog != null)
			{
				processDialog.Finish();
			}
		}

		/// <summary>
		/// Formats m_dDisplayValue as a volume, scaling by the conversion factor cubed. For
		/// example, 1 with a factor of 10 gives 1000 cubic units at the document precision.
		/// </summary>
		private string GetContactVolume()
		{
			return UnitConvert.GetRoundedValueAsString(m_dDisplayValue * Math.Pow(CADDocument.GetDisplayConverFactor(), 3),
				CADDocument.GetDocumentPrecession()) + " cubic " + CADDocument.GetDocumentDisplayUnitAsString();
		}

		/// <summary>
		/// Formats m_dDisplayValue as an area, scaling by the conversion factor squared. For
		/// example, 3 with a factor of 10 gives 300 square units.
		/// </summary>
		private string GetContactArea()
		{
			return UnitConvert.GetRoundedValueAsString(m_dDisplayValue * Math.Pow(CADDocument.GetDisplayConverFactor(), 2),
				CADDocument.GetDocumentPrecession()) + " square " + CADDocument.GetDocumentDisplayUnitAsString();
		}

		private FileItemNode GetFileItemNode(string nodeKey)
		{
			// Gives null when no node has the key or when the node found is not a FileItemNode.
			return mTree.GetNodeByKey(nodeKey) as FileItemNode;
		}
	}
}
