/*
 * Handles the bounding-box feature's UI events and rebuilds the box when they fire. Tree picks,
 * combo boxes, direction controls and flip events each update shared fields (m_SelectedEntity,
 * m_SelectedCsys, the direction controls, focus, m_bRetainBtmPoint) and then call ShowBBox.
 * ShowBBox runs ComputeBBoxFor2Dirs for the mode in m_CaseSelected and deletes the feature's GL
 * display list so the next refresh draws the box again. The focus field records which control last
 * had mouse focus, and FillSpecifiDirUI uses it to route a tree pick to a direction control or to
 * the entity. The dimension labels are drawn at the point that m_iBottomPtIndex selects from
 * m_BBoxPoints.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

using DRARINIX.DisplayUtility;
using DRARINIX.CADDocuments;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MathUtil;
using DRARINIX.MelveTor;
using DRARINIX.LorlaLio;
using DRARINIX.TalviNix.CCECADControls;

namespace DRARINIX.TalviNix
{
	public sealed partial class DRARINIXBoundingBox : CADFeatureBase, IFeatureUI, ICADFeature, ITreeEvents
	{
		#region Private Methods / implicit event handlers

		/// <summary>
		/// Rebuilds the box for the current entity and mode, and refreshes the display only when
		/// bNeedRefresh is true. bErrorStatus is true when no box could be built, and that path
		/// empties m_BBoxPoints.
		/// </summary>
		private void ShowBBox(bool bNeedRefresh)
		{
			bool bErrorStatus = false;
			// Handlers set m_bRetainBtmPoint when the same entity or C-Sys is picked again, so the
			// label corner survives that recompute; any other pick resets it to index 0.
			if(!m_bRetainBtmPoint)
			{
				ResetBtmPoint();
			}
			m_bIsValuesModified = true;
			// The pick arrows are dropped before every recompute. Only FillValidatedDirs builds
			// them again, and only for the direction it corrected.
			m_pickDirArrowZ = null;
			m_pickDirArrowX = null;
			if(m_SelectedEntity != null)
			{
				// Only part and body node types can be boxed; any other node type, or no entity at
				// all, takes the error path.
				if(m_SelectedEntity.GetNodeType() == UnifiedInterop.NODETYPE.NDT_Body ||
					m_SelectedEntity.GetNodeType() == UnifiedInterop.NODETYPE.NDT_PartInst ||
					m_SelectedEntity.GetNodeType() == UnifiedInterop.NODETYPE.NDT_PartI ||
					m_SelectedEntity.GetNodeType() == UnifiedInterop.NODETYPE.NDT_Part ||
					m_SelectedEntity.GetNodeType() == UnifiedInterop.NODETYPE.NDT_CNxtPart)
				{
					try
					{
						switch(m_CaseSelected)
						{
							case BoxComputationType.SELCSYS:
							{
								// In C-Sys mode the system's transformed normal is passed as the Z
								// direction and its reference direction as the X direction.
								double[] bitNorDir = m_SelectedCsys.GetTransformedNormalDirection().coord;
									
								double[] NodeFirstRefCoord = m_SelectedCsys.GetTransformedRefDirection().coord;

								// ComputeBBoxFor2Dirs returns true on success, so its result is
								// inverted to give the error flag.
								bErrorStatus = ComputeBBoxFor2Dirs(bitNorDir, NodeFirstRefCoord, m_SelectedEntity) == true ? false : true;
							}
								break;
							case BoxComputationType.SELDIR:
							{
								// ComputeBBForSpecifiedDirection returns true on error. The
								// validation dialog is offered only when both direction controls
								// hold a picked entity.
								bErrorStatus = ComputeBBForSpecifiedDirection();
								if(bErrorStatus)
								{
									if(BBoxSpecDirDirectionCtrl1.IsEntitySet && BBoxSpecDirDirectionCtrl2.IsEntitySet)
									{
										EsVector dirX = GetXDirection();
										EsVector dirZ = GetZDirection();
										FeatureUtilityUI.UserSelectedOption eUserSelectedOption = FeatureUtilityUI.UserSelectedOption.None;
										if(ValidateDirections(ref dirX, ref dirZ, ref eUserSelectedOption))
										{
											FillValidatedDirs(dirX, dirZ, eUserSelectedOption);
											// The box is recomputed with the corrected pair. If
											// either vector was cleared to zero in the dialog, the
											// error flag stays set and the points are cleared
											// below.
											if(!dirX.IsZeroVector() && !dirZ.IsZeroVector() && ComputeBBoxFor2Dirs(dirZ.coord, dirX.coord, m_SelectedEntity))
											{
												bErrorStatus = false;
											}
										}
									}
								}
							}
								break;
						}
							
					}
					catch(Exception)
					{
						bErrorStatus = true;
					}					
				}
				else
				{
					bErrorStatus = true;
				}
			}
			else
			{				
				bErrorStatus = true;
			}

			// On error the point list and the volume edit box are emptied, so no stale box is
			// drawn. On success, focus moves back to the entity pick.
			if(bErrorStatus)
			{
				m_BBoxPoints.Clear();
				ClearVolumeEditBBox();
			}
			else
			{
				focus = MouseFocus.Entity;
			}
			// The cached GL list is deleted on every call, so the next display pass rebuilds the
			// geometry from m_BBoxPoints.
			if(GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
			{
				GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
			}
			CADDocument.ClearSelectedEntities();
			if(bNeedRefresh)
			{
				this.Document.RefreshDisplay();
			}
		}
		
		/// <summary>
		/// Shows a modal dialog that lets the user fix one direction and correct the other, or
		/// clear one or both. It changes dirX and dirZ only when the result is OK. It returns false
		/// only for the Fix options, when either vector is zero or when the absolute value of dirX
		/// % dirZ is 1 within BBoxTolValue.
		/// </summary>
		public bool ValidateDirections(ref EsVector dirX, ref EsVector dirZ, ref FeatureUtilityUI.UserSelectedOption BBoxFixDir)
		{
			bool bRetVal = true;
			FeatureUtilityUI utilUI;
			utilUI = new FeatureUtilityUI("Bounding Box", "Direction validation");
			DialogResult dialogResult = utilUI.ShowDialog(CADDocument);
			// The chosen option is copied out before the dialog result is checked, so the caller
			// receives it even on Cancel.
			BBoxFixDir = utilUI.BBoxFixDir;
			if(dialogResult == DialogResult.OK)
			{
				switch(utilUI.BBoxFixDir)
				{
					case FeatureUtilityUI.UserSelectedOption.FixX:
					{
						if(dirX.IsZeroVector() || dirZ.IsZeroVector())
						{
							bRetVal = false;						
						}
						else
						{
							double dAngle = dirX % dirZ;
							if(MathUtility.EQ_M(Math.Abs(dAngle), 1.0, BBoxTolValue) == true)
							{
								bRetVal = false;
							}
							else if(MathUtility.EQ_0(Math.Abs(dAngle), BBoxTolValue) == false)
							{
								// FixX keeps dirX and replaces dirZ with (normalized dirX * dirZ)
								// * dirX. This runs only when dirX % dirZ is not 0 within the
								// tolerance; otherwise both vectors are left unchanged.
								EsVector dir = new EsVector();
								dir = dirX * dirZ;
								dir.Normalize();
								dirZ = dir * dirX;
								dir = null;
							}
						}
					}
						break;
					case FeatureUtilityUI.UserSelectedOption.FixZ:
					{
						if(dirX.IsZeroVector() || dirZ.IsZeroVector())
						{
							bRetVal = false;						
						}
						else
						{
							double dAngle = dirX % dirZ;
							if(MathUtility.EQ_M(Math.Abs(dAngle), 1.0, BBoxTolValue) == true)
							{
								bRetVal = false;
							}
							else if(MathUtility.EQ_0(Math.Abs(dAngle), BBoxTolValue) == false)
							{
								// FixZ mirrors FixX: dirZ is kept and dirX becomes dirZ *
								// (normalized dirX * dirZ).
								EsVector dir = new EsVector();
								dir = dirX * dirZ;
								dir.Normalize();
								dirX = dirZ * dir;
								dir = null;
							}
						}
					}
						break;
					case FeatureUtilityUI.UserSelectedOption.ClearX:
						// The clear options zero the components on the passed vector objects.
						// ShowBBox then sees IsZeroVector and does not retry the computation.
						dirX.i = 0.0;
						dirX.j = 0.0;
						dirX.k = 0.0;
						break;
					case FeatureUtilityUI.UserSelectedOption.ClearZ:
						dirZ.i = 0.0;
						dirZ.j = 0.0;
						dirZ.k = 0.0;
						break;
					case FeatureUtilityUI.UserSelectedOption.ClearAll:
						dirX.i = 0.0;
						dirX.j = 0.0;
						dirX.k = 0.0;
						dirZ.i = 0.0;
						dirZ.j = 0.0;
						dirZ.k = 0.0;
						break;
					case FeatureUtilityUI.UserSelectedOption.None:
						break;
				}
				
			}

			return bRetVal;
		}

		/// <summary>
		/// Index 0 is the first entry of m_BBoxPoints, the corner that DrawDimensionText uses by
		/// default.
		/// </summary>
		private void ResetBtmPoint()
		{
			m_iBottomPtIndex = 0;
		}

		private void FillValidatedDirs(EsVector dirX, EsVector dirZ, FeatureUtilityUI.UserSelectedOption BBoxFixDir)
		{
			switch(BBoxFixDir)
			{
				case FeatureUtilityUI.UserSelectedOption.FixX:
				{
					// The handler is detached while the corrected components are written back and
					// reattached afterwards. Without this, writing the values would raise
					// InfoValueChangedEvent, which could call ShowBBox again while ShowBBox is
					// still running.
					BBoxSpecDirDirectionCtrl2.InfoValueChangedEvent -= new EventHandler(this.InfoValueChangedEvent);
					BBoxSpecDirDirectionCtrl2.X_Direction = dirZ.i.ToString();
					BBoxSpecDirDirectionCtrl2.Y_Direction = dirZ.j.ToString();
					BBoxSpecDirDirectionCtrl2.Z_Direction = dirZ.k.ToString();
					if(m_pickDirArrowZ == null)
					{
						m_pickDirArrowZ = new EsAxis1();
					}
					m_pickDirArrowZ.axis = dirZ.GetUnitVector();
					// The Z arrow starts at the control's ArrowBasePoint and uses the unit vector
					// of the corrected direction.
					m_pickDirArrowZ.location = new EsPoint(BBoxSpecDirDirectionCtrl2.ArrowBasePoint);
					// The edit box shows the components rounded to m_iDocumentPrecession in the
					// form "( i, j, k )"; the X_Direction, Y_Direction and Z_Direction properties
					// keep the full ToString values.
					string dirString = "( " + UnitConvert.GetRoundedValueAsString(dirZ.i,m_iDocumentPrecession);
					dirString = dirString + ", " + UnitConvert.GetRoundedValueAsString(dirZ.j,m_iDocumentPrecession);
					dirString = dirString + ", " + UnitConvert.GetRoundedValueAsString(dirZ.k,m_iDocumentPrecession);
					dirString = dirString + " )";
					BBoxSpecDirDirectionCtrl2.EditBoxText = dirString;
					BBoxSpecDirDirectionCtrl2.InfoValueChangedEvent += new EventHandler(this.InfoValueChangedEvent);
				}
					break;
				case FeatureUtilityUI.UserSelectedOption.FixZ:
				{
					BBoxSpecDirDirectionCtrl1.InfoValueChangedEvent -= new EventHandler(this.InfoValueChangedEvent);
					BBoxSpecDirDirectionCtrl1.X_Direction = dirX.i.ToString();
					BBoxSpecDirDirectionCtrl1.Y_Direction = dirX.j.ToString();
					BBoxSpecDirDirectionCtrl1.Z_Direction = dirX.k.ToString();
					if(m_pickDirArrowX == null)
					{
						m_pickDirArrowX = new EsAxis1();
					}
					m_pickDirArrowX.axis = dirX.GetUnitVector();
					m_pickDirArrowX.location = new EsPoint(BBoxSpecDirDirectionCtrl1.ArrowBasePoint);
					string dirString = "( " + UnitConvert.GetRoundedValueAsString(dirX.i,m_iDocumentPrecession);
					dirString = dirString + ", " + UnitConvert.GetRoundedValueAsString(dirX.j,m_iDocumentPrecession);
					dirString = dirString + ", " + UnitConvert.GetRoundedValueAsString(dirX.k,m_iDocumentPrecession);
					dirString = dirString + " )";
					BBoxSpecDirDirectionCtrl1.EditBoxText = dirString;
					BBoxSpecDirDirectionCtrl1.InfoValueChangedEvent += new EventHandler(this.InfoValueChangedEvent);
				}
					break;
				case FeatureUtilityUI.UserSelectedOption.ClearX:
					// After a clear, mouse focus returns to the emptied control, so the next tree
					// pick fills it.
					BBoxSpecDirDirectionCtrl1.ClearData();
					focus = MouseFocus.XDirection;
					break;
				case FeatureUtilityUI.UserSelectedOption.ClearZ:
					BBoxSpecDirDirectionCtrl2.ClearData();
					focus = MouseFocus.ZDirection;
					break;
				case FeatureUtilityUI.UserSelectedOption.ClearAll:
				{
					BBoxSpecDirDirectionCtrl1.ClearData();
					BBoxSpecDirDirectionCtrl2.ClearData();
					focus = MouseFocus.XDirection;
				}
					break;
				case FeatureUtilityUI.UserSelectedOption.None:
					break;
				default:
					break;
			}

		}

		/// <summary>
		/// Returns true on error: when either direction is zero, or when dirX % dirZ is not 0
		/// within BBoxTolValue. When the value is 0 within tolerance, it calls ComputeBBoxFor2Dirs
		/// with Z first, then X, and returns false.
		/// </summary>
		private bool ComputeBBForSpecifiedDirection()
		{
			bool bRetVal = false;
			EsVector dirX = GetXDirection();
			EsVector dirZ = GetZDirection();
			if(dirX.IsZeroVector() || dirZ.IsZeroVector())
			{
				bRetVal = true;
			}
			else
			{
				if(MathUtility.EQ_0(dirX % dirZ, BBoxTolValue))
				{
					ComputeBBoxFor2Dirs(dirZ.coord, dirX.coord, m_SelectedEntity);
				}
				else
				{
					bRetVal = true;
				}
			}
			return bRetVal;
		}

		/// <summary>
		/// Parses the three text components of the X direction control and normalizes the vector. A
		/// parse failure is swallowed, so the components read before the failure stay set, the
		/// vector is not normalized and is returned as is.
		/// </summary>
		private EsVector GetXDirection()
		{
			EsVector dirX = new EsVector();
			try
			{

				dirX.i = Convert.ToDouble(BBoxSpecDirDirectionCtrl1.X_Direction);
				dirX.j = Convert.ToDouble(BBoxSpecDirDirectionCtrl1.Y_Direction);
				dirX.k = Convert.ToDouble(BBoxSpecDirDirectionCtrl1.Z_Direction);
				dirX.Normalize();
			}
			catch
			{}
			return dirX;
		}

		private EsVector GetZDirection()
		{
			EsVector dirZ = new EsVector();
			try
			{
				dirZ.i = Convert.ToDouble(BBoxSpecDirDirectionCtrl2.X_Direction);
				dirZ.j = Convert.ToDouble(BBoxSpecDirDirectionCtrl2.Y_Direction);
				dirZ.k = Convert.ToDouble(BBoxSpecDirDirectionCtrl2.Z_Direction);
				dirZ.Normalize();
			}
			catch
			{}
			return dirZ;
		}

		// Feedback event for keeping the track of mouse focus in U.I. components
		private void FocusInfoEvent(object sender,object info)
		{
			
			// The info string names the kind of control, and the sender's Tag picks the specific
			// one. Unknown tags leave focus unchanged.
			switch(info.ToString())
			{
				case "Direction":
				{
					DRARINIXDirectionCtrl refCtrl = sender as DRARINIXDirectionCtrl;
					if(refCtrl != null)
					{
						string tag = refCtrl.Tag.ToString();
						switch(tag)
						{
							case "X Direction":
								focus = MouseFocus.XDirection;
								break;
							case "Z Direction":
								focus = MouseFocus.ZDirection;
								break;
							default:
								break;
						}
					}
				}
					break;
				case "Entity":
				{
					DRARINIXPickCtrl refCtrl = sender as DRARINIXPickCtrl;
					if(refCtrl != null)
					{
						string tag = refCtrl.Tag.ToString();
						switch(tag)
						{
							case "SelCSys_Entity":
							case "SPecifiedDir_Entity":
								focus = MouseFocus.Entity;
								break;
							default:
								break;
						}
					}
				}
					break;
				case "C-Sys":
				{
					DRARINIXPickCtrl refCtrl = sender as DRARINIXPickCtrl;
					if(refCtrl != null && refCtrl.Tag.ToString() == "SelCSys_CSYS")
					{
						focus = MouseFocus.CSys;
					}
				}
					break;
				default:
					break;
			}

		}
		//Flip event for updating the UI
		private void FlipEvent(object sender,EventArgs e)
		{
			// A flip recomputes the box and always refreshes the display.
			ShowBBox(true);
		}
		// Event to update UI
		private void InfoValueChangedEvent(object sender,EventArgs e)
		{
			DRARINIXEditBox refCtrl = sender as DRARINIXEditBox;
			// Only edits made while the box has keyboard focus trigger a rebuild. This filters out
			// values that code writes, such as those from FillValidatedDirs.
			if(refCtrl != null && refCtrl.Focused == true)
			{
				ShowBBox(true);
			}
		}

		/// <summary>
		/// Event to update the UI when the data is cleared from the DRARINIXPickCtrls
		/// </summary>
		/// <param name="sender"></param>
		private void PickCtrl_PickCtrlOnDataClearEvent(object sender)
		{
			// Point cloud documents ignore clears from the pick controls.
			if(this.Document.GetDocumentType() == DOCUMENTTYPE.POINTCLOUD)
				return;

			//Data in the entity pick control is cleared...
			if(sender is DRARINIXPickCtrl)
			{
				// Clearing the entity pick removes the box, the selected entity and any
				// highlighted tree nodes before the display is refreshed.
				ClearVolumeEditBBox();
				m_BBoxPoints.Clear();
				m_SelectedEntity = null;				
				this.ReDraw();
				CADDocument.ClearSelectedEntities();
				CCECADFeatureUtility.ClearSelectedTreeNodes(CADDocument.GetTree());				
				CADDocument.RefreshDisplay();
			}
		}

		/// <summary>
		/// Event to update the UI when the data is cleared from the DRARINIXDirectionPickCtrls.
		/// </summary>
		/// <param name="sender"></param>
		private void DirectionCtrl_DirectionCtrlOnDataClearEvent(object sender)
		{
			DRARINIXDirectionCtrl refCtrl = sender as DRARINIXDirectionCtrl;
			if(refCtrl != null)
			{
				// The control's Name decides which pick arrow to drop. Both controls then clear
				// the GL list and the box points.
				switch(refCtrl.Name)
				{
					case "BBoxSpecDirDirectionCtrl1":
						m_pickDirArrowX = null;
						break;
					case "BBoxSpecDirDirectionCtrl2":
						m_pickDirArrowZ = null;
						break;
				}
				if(GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
				{
					GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
				}
				m_BBoxPoints.Clear();
				CADDocument.ClearSelectedEntities();  
				CADDocument.RefreshDisplay();						
			}
		}

		// Function: Get/Set IsAssembly property
		private bool IsAssembly
		{
			get
			{
				return m_bIsAssembly;
			}
			set
			{
				m_bIsAssembly = value;
                // In point cloud documents only the flag is stored; the group boxes and pick
                // controls keep their visibility.
                if (this.Document.GetDocumentType() != DOCUMENTTYPE.POINTCLOUD)
                {
                    // Assemblies choose the component from combo boxes, while single parts use the
                    // entity pick controls. Exactly one of the two sets is visible.
                    BBoxSelComponentGBox.Visible = BBoxSpecComponentGBox.Visible = m_bIsAssembly;
                    drarinixBoundingBoxSelCSysEntityPickCtrl.Visible = drarinixBBoxSpecifiedDirEntityPickCtrl.Visible = !m_bIsAssembly;
                }
			}
		}

		private void BBoxSelComponentCBox_ValueChanged(object sender, System.EventArgs e)
		{
			// Only user changes are handled. FillAlignUI and FillSpecifiDirUI set SelectedIndex
			// from code while the combo is unfocused, so this returns without running ShowBBox a
			// second time.
			if(!BBoxSelComponentCBox.Focused)
			{
				return;
			}
			m_SelectedEntity = (DRARINIXTreeNode) BBoxSelComponentCBox.SelectedItem.DataValue;
			ShowBBox(true);
		}

		private void BBoxSpecComponentCBox_ValueChanged(object sender, System.EventArgs e)
		{
			if(!BBoxSpecComponentCBox.Focused)
			{
				return;
			}
			DRARINIXTreeNode tmpTreeNode = (DRARINIXTreeNode)(BBoxSpecComponentCBox.SelectedItem.DataValue);
			// Picking the component that is already selected keeps the bottom point index.
			if(m_SelectedEntity != null && m_SelectedEntity == tmpTreeNode)
			{
				m_bRetainBtmPoint = true;
			}
			else
			{
				m_bRetainBtmPoint = false;
			}
			m_SelectedEntity = tmpTreeNode;
			ShowBBox(true);
		}
		private void CSysComboBox_ValueChanged(object sender, System.EventArgs e)
		{
			if(!CSysComboBox.Focused)
			{
				return;
			}
			RefCoordSysNode tmpNode = (RefCoordSysNode)(CSysComboBox.SelectedItem.DataValue);
			if(m_SelectedCsys != null && m_SelectedCsys == tmpNode)
			{
				m_bRetainBtmPoint = true;
			}
			else
			{
				m_bRetainBtmPoint = false;
			}
			m_SelectedCsys = tmpNode;
			((CADDocumentBase)this.Document).DisplayControl.ClearSelectedEntities();
			// The chosen C-Sys is made the only selected entity in the display control, keyed by
			// its node ID.
			Pair selPair = new Pair(m_SelectedCsys.m_NodeID, m_SelectedCsys);
			((CADDocumentBase)this.Document).DisplayControl.AddSelectedEntity(selPair);
			ShowBBox(true);
		}
		private void BBoxSelSliderCtrl_Scroll(object sender, System.EventArgs e)
		{
			// Transparency is one minus the slider value divided by the slider range. The GL list
			// is deleted so the box is drawn again with the new value.
			BoxTransparency = 1.0 - (BBoxSelSliderCtrl.Value / (BBoxSelSliderCtrl.Maximum - BBoxSelSliderCtrl.Minimum));
			if(GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
			{
				GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
			}
			this.Document.RefreshDisplay();
		}

		private void BBoxSpecSliderCtrl_Scroll(object sender, System.EventArgs e)
		{
			BoxTransparency = 1.0 - (BBoxSpecSliderCtrl.Value / (BBoxSpecSliderCtrl.Maximum - BBoxSpecSliderCtrl.Minimum));
			if(GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
			{
				GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
			}
			this.Document.RefreshDisplay();
		}
		private void drarinixPtCloudDoxBBoxSliderControl_Scroll(object sender, System.EventArgs e)
		{
			BoxTransparency = 1.0 - (drarinixPtCloudDocBBoxSliderCtrl.Value / (drarinixPtCloudDocBBoxSliderCtrl.Maximum - drarinixPtCloudDocBBoxSliderCtrl.Minimum));
			if(GlUtility.IsGLList(m_featureDisplayNode.m_NodeID))
			{
				GlUtility.DeleteGLList(m_featureDisplayNode.m_NodeID);
			}
			this.Document.RefreshDisplay();
		}
		#endregion

		#region Private methods/handlers

		/// <summary>
		/// A node selected in the model tree is taken as a pick: it aligns the box to a C-Sys or
		/// selects the entity to box, then the box is shown again.
		/// </summary>
		public bool OnTreeNodeSelected(object sender, ITreeItem node)
		{
			DRARINIXTreeNode selectedTreeNode = node as DRARINIXTreeNode;
			if(selectedTreeNode == null)
				return false;
			// C-Sys mode passes the node directly. Specified-direction mode wraps it in a Pair
			// with 0 as its first item.
			bool bBoxvalid = m_CaseSelected == BoxComputationType.SELCSYS ? FillAlignUI(selectedTreeNode) : FillSpecifiDirUI(new Pair(0, selectedTreeNode));
			if(bBoxvalid)
				ShowBBox(true);
			// Any tree node is reported as handled, even when the fill method rejected it and no
			// box was shown.
			return true;
		}


		private bool FillSpecifiDirUI(Pair selPair)
		{
			bool bRetVal = true;
			DRARINIXTreeNode SelectedNode = selPair.Second as DRARINIXTreeNode;
			UnifiedInterop.NODETYPE NodeType;
			NodeType = SelectedNode.GetNodeType();
			// While a direction control has focus, a pick is treated as a direction source.
			// Reference axes, reference planes and IEntityItem nodes go to the focused control,
			// and other nodes are ignored, yet the method still returns true.
			if(focus == MouseFocus.XDirection || focus == MouseFocus.ZDirection)
			{
				bool bWasMainAssembly = false;
				// handle directional setting
				m_bRetainBtmPoint = false;
				if((SelectedNode is RefAxisNode) || (SelectedNode is RefPlaneNode))
				{
                    bWasMainAssembly = true;
				}			
				if(SelectedNode is IEntityItem)
				{
					bWasMainAssembly = true;
				}

				if(bWasMainAssembly)
				{
					// consider this case only for direction
					if(focus == MouseFocus.XDirection)
					{
						BBoxSpecDirDirectionCtrl1.SetPickedEntity(selPair);
					}
					else if(focus == MouseFocus.ZDirection)
					{
						BBoxSpecDirDirectionCtrl2.SetPickedEntity(selPair);
					}
				}

			}
			else if(NodeType == UnifiedInterop.NODETYPE.NDT_Part || NodeType == UnifiedInterop.NODETYPE.NDT_Body
						|| NodeType == UnifiedInterop.NODETYPE.NDT_PartI || NodeType == UnifiedInterop.NODETYPE.NDT_PartInst
						|| NodeType == UnifiedInterop.NODETYPE.NDT_CNxtPart)
			{
				if(m_SelectedEntity != null && m_SelectedEntity == SelectedNode)
				{
					m_bRetainBtmPoint = true;
				}
				else
				{
					m_bRetainBtmPoint = false;
				}
				// In an assembly the pick must be matched to an entry of m_FileItemNodeList so
				// that the component combo box follows it.
				if(IsAssembly)
				{
					if(NodeType == UnifiedInterop.NODETYPE.NDT_PartInst)
					{
						// A part instance is selected only if it appears in the list. If it is
						// absent, m_SelectedEntity is left unchanged but the method still returns
						// true.
						for(int counter = 0; counter < m_FileItemNodeList.Count; counter++)
						{
							if(SelectedNode == (DRARINIXTreeNode)(m_FileItemNodeList[counter]) )
							{
								this.BBoxSpecComponentCBox.SelectedIndex = counter;
								m_SelectedEntity = SelectedNode;
								break;
							}
						}
					}
					else if( NodeType == UnifiedInterop.NODETYPE.NDT_PartI)
					{						
						// A part item is selected as is, and the combo box shows the list entry
						// that is its tree parent.
						m_SelectedEntity = SelectedNode;
						for(int counter = 0; counter < m_FileItemNodeList.Count; counter++)
						{
							DRARINIXTreeNode refNode = m_FileItemNodeList[counter]  as DRARINIXTreeNode;						
							if((DRARINIXTreeNode)SelectedNode.Parent == refNode)
							{								
								this.BBoxSpecComponentCBox.SelectedIndex = counter;
								break;
							}
						}
					}
					else if(NodeType == UnifiedInterop.NODETYPE.NDT_Part || NodeType == UnifiedInterop.NODETYPE.NDT_Body
						|| NodeType == UnifiedInterop.NODETYPE.NDT_CNxtPart)
					{
						// In an assembly, part, body and CNxtPart nodes are rejected, so no box is
						// shown.
						bRetVal = false;
					}
				}
				else
				{
					// For a single part the pick fills the entity box and becomes the selected
					// entity directly.
					SetSpecifiedEntityBox(SelectedNode);
					m_SelectedEntity = SelectedNode;
				}
			}
			else
			{
				bRetVal = false;
			}
			return bRetVal;
		}

		private bool FillAlignUI(DRARINIXTreeNode SelectedNode)
		{			
			bool bRetVal = true;
			UnifiedInterop.NODETYPE NodeType;
			NodeType = SelectedNode.GetNodeType();

			if(NodeType == UnifiedInterop.NODETYPE.NDT_Part || NodeType == UnifiedInterop.NODETYPE.NDT_Body
				|| NodeType == UnifiedInterop.NODETYPE.NDT_PartI || NodeType == UnifiedInterop.NODETYPE.NDT_PartInst
				|| NodeType == UnifiedInterop.NODETYPE.NDT_CNxtPart)
			{
				if(m_SelectedEntity != null && m_SelectedEntity == SelectedNode)
				{
					m_bRetainBtmPoint = true;
				}
				else
				{
					m_bRetainBtmPoint = false;
				}
				if(IsAssembly)
				{
					if(NodeType == UnifiedInterop.NODETYPE.NDT_PartInst)
					{
						for(int counter = 0; counter < m_FileItemNodeList.Count; counter++)
						{
							if(SelectedNode == (DRARINIXTreeNode)(m_FileItemNodeList[counter]) )
							{
								this.BBoxSelComponentCBox.SelectedIndex = counter;
								m_SelectedEntity = SelectedNode;
								break;
							}
						}
					}
					else if(NodeType == UnifiedInterop.NODETYPE.NDT_PartI)
					{
						m_SelectedEntity = SelectedNode;
						for(int counter = 0; counter < m_FileItemNodeList.Count; counter++)
						{
							DRARINIXTreeNode refNode = m_FileItemNodeList[counter]  as DRARINIXTreeNode;
							if((DRARINIXTreeNode)SelectedNode.Parent == refNode)
							{								
								this.BBoxSelComponentCBox.SelectedIndex = counter;
								break;
							}
						}
					}
					else if(NodeType == UnifiedInterop.NODETYPE.NDT_Part || NodeType == UnifiedInterop.NODETYPE.NDT_Body
						|| NodeType == UnifiedInterop.NODETYPE.NDT_CNxtPart)
					{
						bRetVal = false;
					}
				}
				else
				{
					SetSelectedEntityBox(SelectedNode);
					m_SelectedEntity = SelectedNode;
				}
			}
			else if(NodeType == UnifiedInterop.NODETYPE.NDT_RCS)
			{
				// A reference coordinate system pick empties the current box points and selects
				// the matching entry of m_CSysNodeList. A C-Sys not found there leaves
				// m_SelectedCsys unchanged.
				RefCoordSysNode refRCS = (RefCoordSysNode)(SelectedNode);
				//Clear the points
				m_BBoxPoints.Clear();
				if(m_SelectedCsys != null && m_SelectedCsys == refRCS)
				{
					m_bRetainBtmPoint = true;
				}
				else
				{
					m_bRetainBtmPoint = false;
				}
				for(int counter = 0; counter < m_CSysNodeList.Count; counter++)
				{
					if(SelectedNode == (DRARINIXTreeNode)(m_CSysNodeList[counter]) )
					{
						this.CSysComboBox.SelectedIndex = counter;
						m_SelectedCsys = (RefCoordSysNode)SelectedNode;
						break;
					}
				}				
			}
			else
			{
				bRetVal = false;
			}
			return bRetVal;
		}

		private void ptCloudBBoxCloseBtn_Click(object sender, System.EventArgs e)
		{
			if(CADDocument != null)
				CADDocument.ResetFeature();
		}

		/// <summary>
		/// Fills cntdPtsIndex with three corner indexes from a fixed table for corners 0 to 7. For
		/// example, ptIndex 0 gives {1, 3, 4}. An index outside 0 to 7 returns early and leaves the
		/// caller's array unchanged.
		/// </summary>
		private void GetConnectedPointsIndex(int ptIndex, ref int[] cntdPtsIndex)
		{
			if(ptIndex > 7 || ptIndex < 0)
				return;

			cntdPtsIndex = new int[3];
			switch(ptIndex)
			{
				case 0:
					cntdPtsIndex[0] = 1;
					cntdPtsIndex[1] = 3;
					cntdPtsIndex[2] = 4;
					break;
				
				case 1:
					cntdPtsIndex[0] = 5;
					cntdPtsIndex[1] = 2;
					cntdPtsIndex[2] = 0;
					break;
				
				case 2:
					cntdPtsIndex[0] = 3;
					cntdPtsIndex[1] = 1;
					cntdPtsIndex[2] = 6;
					break;
				
				case 3:
					cntdPtsIndex[0] = 7;
					cntdPtsIndex[1] = 0;
					cntdPtsIndex[2] = 2;
					break;
				
				case 4:
					cntdPtsIndex[0] = 0;
					cntdPtsIndex[1] = 7;
					cntdPtsIndex[2] = 5;
					break;
				
				case 5:
					cntdPtsIndex[0] = 4;
					cntdPtsIndex[1] = 6;
					cntdPtsIndex[2] = 1;
					break;
				
				case 6:
					cntdPtsIndex[0] = 2;
					cntdPtsIndex[1] = 5;
					cntdPtsIndex[2] = 7;
					break;
				
				case 7:
					cntdPtsIndex[0] = 6;
					cntdPtsIndex[1] = 4;
					cntdPtsIndex[2] = 3;
					break;
				default:
					break;

			}
		}

		private void  DrawDimensionText()
		{
			// Nothing is drawn when there are no points or when m_iBottomPtIndex is past the end
			// of the list.
			if(m_BBoxPoints.Count < 1 || m_iBottomPtIndex > (m_BBoxPoints.Count - 1))
				return;
			
			GlUtility.GlSettingsON();
			// Text size scales with the box diagonal; for example, a diagonal of 140 gives a size
			// of 2. The original width is restored afterwards so other text keeps its size.
			if(BOXDIAGONAL > 0)
				GlUtility.SetGlTextSize((BOXDIAGONAL / 70));
			Draw3DTextinHorizontalDirection();
			GlUtility.SetGlTextSize(m_dOriginalTextWidth);
			GlUtility.GLSettingsOFF();
		}

		private void Draw3DTextinHorizontalDirection()
		{
			double[] btmPoint = (double[])(m_BBoxPoints[m_iBottomPtIndex]);

			DrawDimTextinHorizontalDir(m_DirX, btmPoint, m_StrDirX);
			DrawDimTextinHorizontalDir(m_DirY, btmPoint, m_StrDirY);
			DrawDimTextinHorizontalDir(m_DirZ, btmPoint, m_StrDirZ);
			
		}

		private void DrawDimTextinHorizontalDir(double[] dir, double[] btmPoint, string dirTxt)
		{
			double[] rtDir = new double[3];
			double[] upDir = new double[3];
			double[] viewNorm = new double[3];
			double[] endPnt = new double[3];
			double[] sPnt = new double[3];
			double[] tmpPnt = new double[3];
			double[] orig = new double[3];

			// The bottom point and a point 0.1 along dir are projected to the screen. With depth
			// zeroed, their difference gives the direction's on-screen unit vector.
			GlUtility.ConvertGlPntToScreenPnt(btmPoint, sPnt);
			Vector.FindEndPoint(btmPoint, 0.1, dir, orig);
			GlUtility.ConvertGlPntToScreenPnt(orig, tmpPnt);
			double[] vec = new double[3];
			sPnt[2] = tmpPnt[2] = 0.0;
			Vector.FindUnitVector(sPnt, tmpPnt, vec);
			GlUtility.GetCurrentTransformation(ref rtDir, ref upDir, ref viewNorm);
			// The on-screen direction is compared with screen right, left and up. After sorting,
			// the smallest angle decides where the label sits relative to the arrow tip.
			double rightAng = Vector.FindAngleBtwn2Vect(vec, new double[3]{1.0, 0.0, 0.0});
			double leftAng = Vector.FindAngleBtwn2Vect(vec, new double[3]{-1.0, 0.0, 0.0});
			double upAng = Vector.FindAngleBtwn2Vect(vec, new double[3]{0.0, 1.0, 0.0});
			sPnt = null;
			tmpPnt = null;
			orig = null;
			List<double> tmpAngList = new List<double>(3);
			tmpAngList.Add(rightAng);
			tmpAngList.Add(leftAng);
			tmpAngList.Add(upAng);
			tmpAngList.Sort();
			GlUtility.ComputeLineEnd(btmPoint, dir, m_iArrowPixels, endPnt);
			double[] tmpVar = new double[3];
			// The branches are tested in the order right, left, up, so ties go to right. For
			// example, a direction pointing straight down on screen gives angles of 90, 90 and
			// 180, and the label takes the right placement.
			if(tmpAngList[0] == rightAng)
			{	
				// Right placement moves the anchor down half a text height and one space to the
				// right, so the label starts just past the arrow tip.
				Vector.FindEndPoint(endPnt, ((-1 * GlUtility.GL3DTextHeight) / 2), upDir, tmpVar);
				Vector.FindEndPoint(tmpVar, GlUtility.GlStringLength(" "), rtDir, endPnt);
			}
			else if(tmpAngList[0] == leftAng)
			{
				// Left placement moves the anchor back by the label length plus one space, so the
				// text ends before the arrow tip.
				Vector.FindEndPoint(endPnt, ((-1 * GlUtility.GL3DTextHeight) / 2), upDir, tmpVar);
				Vector.FindEndPoint(tmpVar, (-1 * (GlUtility.GlStringLength(dirTxt + " "))), rtDir, endPnt);
			}
			else
			{
				// Up placement raises the anchor half a text height and centres the label on the
				// arrow tip.
				Vector.FindEndPoint(endPnt, (GlUtility.GL3DTextHeight / 2), upDir, tmpVar);
				Vector.FindEndPoint(tmpVar, ((-1 * GlUtility.GlStringLength(dirTxt)) / 2), rtDir, endPnt);
			}
			
			tmpAngList.Clear();
			tmpAngList = null;
			tmpVar = null;
			double[] tMetrix = new double[16];
			// The transform aligns the text with the current view's right and up axes, so the
			// label reads horizontally on screen whatever the model rotation.
			GlUtility.Set3DTextTransfMatrix(endPnt, rtDir, upDir, viewNorm, ref tMetrix);
			SetDimensionTextToEdge(endPnt, rtDir, dirTxt, tMetrix);
			tMetrix = null;
			endPnt = null;
			rtDir = null;
			upDir = null;
			viewNorm = null;
		}

		#endregion
	}
}
