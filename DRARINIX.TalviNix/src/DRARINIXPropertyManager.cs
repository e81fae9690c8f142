using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;

namespace DRARINIX.TalviNix
{
	/// <summary>
	/// Summary description for DRARINIXPropertyManager.
	/// </summary>
	public partial class DRARINIXPropertyManager : CADFeatureBase, EnSuiteUIUtility.IFeatureUI, EnSuiteUIUtility.ICADFeature, EnSuiteUIUtility.ITreeEvents
	{
		#region Enum

		/// <summary>
		/// Part is the mode set by the Component filter entry in assemblies.
		/// </summary>
		enum SelectedEntity
		{
			Face,
			Body,
			Part
		};

		#endregion

		#region Declarations

		private Infragistics.Win.IGControls.IGContextMenu m_Contextmenu;
		/// <summary>
		/// Matches the initial m_fTranspValueGL of 0.5, which is 1 - 50/100.
		/// </summary>
		private const int m_iDefaultSliderValue = 50;
		private bool m_bIsOperationDone;
		private float m_fTranspValueGL = 0.5f; // Value used to update transparent value to GL
		private SelectedEntity m_nSelectedEntity;

		#endregion

		#region Constructor

		public DRARINIXPropertyManager()
		{
			InitializeComponent();

			m_Contextmenu = new Infragistics.Win.IGControls.IGContextMenu();
			m_Contextmenu.Style = Infragistics.Win.IGControls.MenuStyle.Office2007;
			m_Contextmenu.ImageList = faceImageList;
			Infragistics.Win.IGControls.IGMenuItem mnRemove = new Infragistics.Win.IGControls.IGMenuItem("Remove", new System.EventHandler(menuItem_Click));
			mnRemove.Image = 0;
			m_Contextmenu.MenuItems.Add(mnRemove);
			m_Contextmenu.MenuItems.Add(new Infragistics.Win.IGControls.IGMenuItem("Remove All", new System.EventHandler(menuItem_Click)));

			//Hide help button
			this.helpButton.Location = new System.Drawing.Point(163, 0);
			//Inorder to uniformly deplay the docked list image in width and height
			this.entityListView.ViewSettingsList.ImageSize = new Size(-1, -1);
		}

		#endregion

		#region IFeatureUI members

		/// <summary>
		/// Initializes the feature UI and the pick filter.
		/// </summary>
		public void Initialize()
		{
			this.Dock = DockStyle.Fill;
			// Assemblies offer Component and Body; parts keep the designer's Face and Body entries
			// and start in face mode.
			if ((Document as CADDocuments.CADDocumentBase).IsAssembly())
			{
				PopulatePickFilterComboForAssemblyFiles();
			}
			else
			{
				SetPickFilter((int)DRARINIX.CybeLor.CommonUtil.PickFilters.FACE);//Only faces can be selected
				m_nSelectedEntity = SelectedEntity.Face;
				PickFilterComboBox.SelectedIndex = 0;
			}
			ActivateColorPickerChkBox.Checked = true;
			TransparencySliderCtrl.Value = m_iDefaultSliderValue;
			(Document as CADDocuments.CADDocumentBase).IsUnitsDropDownBtnVisible = false;
		}

		/// <summary>
		/// Fills the pick filter combo with the entries used for assembly files.
		/// </summary>
		private void PopulatePickFilterComboForAssemblyFiles()
		{
			// The designer entries are replaced so that index 0 means Component in assemblies.
			PickFilterComboBox.Items.Clear();
			Infragistics.Win.ValueListItem componentItem = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem bodyItem = new Infragistics.Win.ValueListItem();
			componentItem.DataValue = "ValueListItem0";
			componentItem.Tag = "Component";
			componentItem.DisplayText = "Component";
			bodyItem.DataValue = "ValueListItem1";
			bodyItem.Tag = "Body";
			bodyItem.DisplayText = "Body";
			PickFilterComboBox.Items.AddRange(new Infragistics.Win.ValueListItem[] { componentItem, bodyItem });
			PickFilterComboBox.SelectedIndex = 0;
		}

		public void ReDraw()
		{
		}

		/// <summary>
		/// Ends the feature, restoring the entities when the operation was not confirmed.
		/// </summary>
		public void End()
		{
			// Anything not confirmed with OK is put back to its original appearance.
			if (!m_bIsOperationDone)
			{
				RestoreListViewItems();
			}
			ClearSelectAndHighlightEnty();
		}

		// member of IFeatureUI
		/// <summary>
		/// Gets the Title of the feature.
		/// </summary>
		/// <returns></returns>
		public string GetFeatureName()
		{
			return "Property Manager";
		}

		// member of IFeatureUI
		/// <summary>
		/// Gives feature UI.
		/// </summary>
		/// <returns></returns>
		public bool HasUI()
		{
			return true;
		}

		// member of IFeatureUI
		/// <summary>
		/// holds formand dockable property.
		/// </summary>
		/// <returns></returns>
		public bool IsFeatureUIDocked()
		{
			return false;
		}

		// Member of IFeatureUI
		/// <summary>
		/// Gets the height of the feature UI.
		/// </summary>
		/// <returns></returns>
		public int GetFeatureUIHeight()
		{
			return 245;
		}

		// member of ICADFeature
		/// <summary>
		/// Property which returns OnPickSelected delegate.
		/// </summary>
		DRARINIX.EnSuiteUIUtility.OnPickSelected EnSuiteUIUtility.ICADFeature.pickProperty
		{
			get
			{
				return new EnSuiteUIUtility.OnPickSelected(this.PickedEntity);
			}
		}

		// member of ICADFeature
		/// <summary>
		/// Returns pointer to OnPickValidate delegate.
		/// </summary>
		EnSuiteUIUtility.OnPickValidate EnSuiteUIUtility.ICADFeature.PickValidate
		{
			get
			{
				return new EnSuiteUIUtility.OnPickValidate(this.PickedEntityValidate);
			}
		}

		#endregion

		#region OnPickSelected Delegates

		/// <summary>
		/// Called when an entity is selectect.
		/// </summary>
		/// <param name="e">pick event arguments</param>
		/// <returns>true, if the preview is to be shown off</returns>
		public bool PickedEntity(EnSuiteUIUtility.PickEventArgs e)
		{
			if (e.PsIDs.Count == 0)
			{
				return false;
			}

			// Only the first picked id is used; other ids in the same pick are ignored.
			bool AddStatus = AddToListView(e.PsIDs[0] as Pair);
			if (AddStatus)
			{
				ReGenerateGL();
			}

			//Clears the Selected and Highlighted entites
			CADDocument.ClearSelectedEntities();
			CADDocument.ClearHighLightedEntities();
			return AddStatus;
		}

		/// <summary>
		/// Called when an entity is picked to validate the selection.
		/// </summary>
		/// <param name="pickedents">ArrayList containing the pair entityid and the Node</param>
		public void PickedEntityValidate(ref ArrayList pickedents)
		{
			ArrayList newValidate = new ArrayList();
			for (int i = 0; i < pickedents.Count; i++)
			{
				Pair readPair = (Pair)pickedents[i];
				DRARINIX.MelveTor.DRARINIXTreeNode treeNode = (readPair.Second as DRARINIX.MelveTor.DRARINIXTreeNode);
				switch (treeNode.GetNodeType())
				{
						//Entities
					case UnifiedInterop.NODETYPE.NODETYPE_ENTITY:
						{
							// selected Node is face and face as top prority 
							if (m_nSelectedEntity == SelectedEntity.Face)
							{
								// In face mode anything that is not a face is dropped from the
								// pick.
								if (Drivers.PsUtility.IsFace(Convert.ToInt32(readPair.First)))
								{
									newValidate.Add(pickedents[i]);
								}
							}
							// selected Node is Body and Body as top prority
							else if (m_nSelectedEntity == SelectedEntity.Body)
							{
								CybeLor.EntityItemNode entityNode = (treeNode as CybeLor.EntityItemNode);
								int entityID = Convert.ToInt32(readPair.First);

								// In body mode, a pick that already names the body is kept as is.
								if (entityNode.GetOriginalBody() == entityID)
								{
									newValidate.Add(pickedents[i]);
								}
								else
								{
									if (Drivers.PsUtility.IsEdge(entityID))
									{
										// An edge of a solid body is replaced by its owning body,
										// so picking an edge selects the whole solid. Edges of
										// other bodies are dropped.
										if (entityNode.GetEsDataSubtype() == UnifiedInterop.ESDATASUBTYPE.Solids)
										{
											newValidate.Add(new Pair(entityNode.GetOriginalBody(), entityNode));
										}
									}
								}
							}
						}
						break;
						// All other entities
					case UnifiedInterop.NODETYPE.NODETYPE_FILEITEMNODE:
						{
							// The root file node has no parent and is never accepted.
							if (treeNode.Parent == null)
							{
								continue;
							}
							newValidate.Add(pickedents[i]);
						} break;
					case UnifiedInterop.NODETYPE.NODETYPE_REFERENCE_POINT:
						{
							newValidate.Add(pickedents[i]);
						}
						break;
					default:
						break;
				}
			}
			// The list is passed by reference and the caller reads it back, so its contents are
			// replaced rather than the reference.
			pickedents.Clear();
			pickedents.AddRange(newValidate.Clone() as ICollection);
		}

		#endregion

		#region ITreeNodeSelected Members

		/// <summary>
		/// Raised when a tree node is selected.
		/// </summary>
		/// <param name="tnode">The tree node selected</param>
		/// <returns>true if selection has to be allowed</returns>
		public bool OnTreeNodeSelected(object sender, DRARINIX.EnSuiteUIUtility.ITreeItem node)
		{
			// Face mode takes picks only from the 3D view; tree selections are refused.
			if (m_nSelectedEntity == SelectedEntity.Face)
			{
				return false;
			}
			MelveTor.DRARINIXTreeNode selectedNode = node as MelveTor.DRARINIXTreeNode;
			bool result = false;
			switch (selectedNode.GetNodeType())
			{
				case UnifiedInterop.NODETYPE.NODETYPE_ENTITY:
					{
						// Component mode accepts only file item nodes from the tree.
						if ((m_nSelectedEntity != SelectedEntity.Part))
						{
							CybeLor.EntityItemNode entityNode = selectedNode as CybeLor.EntityItemNode;
							if (entityNode == null)
							{
								// Entity nodes that are not EntityItemNode, such as curves and
								// points, are refused.
								return false; // for Curves and Points
							}
							int bodyOrFaceId = entityNode.GetOriginalBody();
							UnifiedInterop.ESDATASUBTYPE nodeDataSubType = entityNode.GetEsDataSubtype();
							Pair selectedPair = new Pair(bodyOrFaceId, entityNode);
							// selected Node is body or face
							switch (nodeDataSubType)
							{
								case UnifiedInterop.ESDATASUBTYPE.Solids:
									{
										result = AddToListView(selectedPair);
										if (result)
										{
											// Without GL4 operations, a solid body refreshes
											// vertex data and sheet or wire bodies refresh face
											// data rather than regenerating everything.
											if (CADDocument.CADRenderer is EnSuiteUIUtility.ICADGL4Operations)
											{
												ReGenerateGL();
											}
											else
											{
												CADDocument.RegenerateGL(EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_VERTEX);
											}
										}
									} break;
		
								case UnifiedInterop.ESDATASUBTYPE.Sheets:
								case UnifiedInterop.ESDATASUBTYPE.ESDATASUBTYPE_WIREBODY:
									{
										
										result = AddToListView(selectedPair);
										if (result)
										{
											if (CADDocument.CADRenderer is EnSuiteUIUtility.ICADGL4Operations)
											{
												ReGenerateGL();
											}
											else
											{
												CADDocument.RegenerateGL(EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_FACE);
											}										
										}
									}
									break;
		
								default:
									result = false;
									break;
							}
						}
					} break;
		
				case UnifiedInterop.NODETYPE.NODETYPE_FILEITEMNODE:
					{
						// Body mode refuses file item nodes. The root is skipped because it has no
						// parent.
						if ((m_nSelectedEntity != SelectedEntity.Body))
						{
							if (selectedNode.Parent != null)
							{
								// Components carry no modeller id, so -1 stands in the pair.
								Pair selectedPair = new Pair(-1, selectedNode as MelveTor.FileItemNode);
								result = AddToListView(selectedPair);
								if (result)
								{
									ReGenerateGL();
								}
							}
						}					
					} break;
				case UnifiedInterop.NODETYPE.NODETYPE_REFERENCE_POINT:
					{
						
						if ((m_nSelectedEntity != SelectedEntity.Part))
						{
							MelveTor.ReferencePointNode currentPoint = selectedNode as MelveTor.ReferencePointNode;
							Pair selectedPair = new Pair((int)currentPoint.m_NodeID, currentPoint);
							result = AddToListView(selectedPair);
							if (result)
							{
								if (CADDocument.CADRenderer is EnSuiteUIUtility.ICADGL4Operations)
								{
									ReGenerateGL();
								}
								else
								{
									CADDocument.RegenerateGL(EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_VERTEX);
								}
							}
						}
					}
					break;
			}
			return result;
		}

		/// <summary>
		/// Called by the CADApps module when the focus is moved away from the tree to the CAD control
		/// </summary>
		public void OnTreeLostFocus()
		{
		}
		#endregion

		#region Events

		/// <summary>
		/// Called when mouse is left from faceListView
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void faceListView_MouseLeave(object sender, System.EventArgs e)
		{
			selectFaceGroupBox.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
		}

		/// <summary>
		/// Called when mouse is down on faceListView for ContextMenu
		/// And sets appearance for FaceListView
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void faceListView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			// Tree selection is cleared so the list view becomes the only source of the current
			// selection.
			if (CADDocument.GetTree().SelectedNodes.Count > 0)
			{
				CADDocument.GetTree().SelectedNodes.Clear();
				CADDocument.GetTree().Override.ResetActiveNodeAppearance();
			}

			//Below code is to display menu on right mouse click
			if (e.Button == MouseButtons.Right)
			{
				entityListView.ContextMenu = m_Contextmenu;
				if (entityListView.Items != null && entityListView.Items.Count > 0)
				{
					Infragistics.Win.UltraWinListView.UltraListViewItem mouseSelectedItem = entityListView.ItemFromPoint(e.Location);
					if (mouseSelectedItem != null)
					{
						entityListView.SelectedItems.Clear();
						entityListView.SelectedItems.Add(mouseSelectedItem);
						entityListView.ActiveItem = mouseSelectedItem;
						CADDocument.ClearSelectedEntities();
						PickedEntRestoreData restoreEntity = mouseSelectedItem.Tag as PickedEntRestoreData;
						Pair selectedEntity = new Pair(restoreEntity.EntityId, restoreEntity.Node);
						CADDocument.AddSelectedEntity(selectedEntity);
					}
					// Remove All is hidden for a single item, but the branch below shows it again
					// whenever an item is selected.
					if (entityListView.Items.Count == 1)
					{
						//Removeall menu item will be invisible when there is only one item
						//In the list view
						entityListView.ContextMenu.MenuItems[1].Visible = false;
					}
					else
					{
						entityListView.ContextMenu.MenuItems[1].Visible = true;
					}
					if (entityListView.SelectedItems != null && entityListView.SelectedItems.Count > 0)
					{
						entityListView.ContextMenu.MenuItems[0].Visible = true;	//ShowRemove menuitem
						entityListView.ContextMenu.MenuItems[1].Visible = true;	//ShowRemove menuitem
					}
					else
					{
						// With no item under the cursor, only Remove All is offered.
						entityListView.ContextMenu.MenuItems[0].Visible = false; //HideRemove menuitem Button
						entityListView.ContextMenu.MenuItems[1].Visible = true;  //ShowRemove menuitem
					}
					Document.RefreshDisplay();
					// Shown at the click point in list-view coordinates.
					entityListView.ContextMenu.Show(entityListView, new Point(e.X, e.Y));
				}
				else
				{
					//No item in the list view
					entityListView.ContextMenu = null;
				}
			}
			else if (e.Button == MouseButtons.Left)
			{
				//Below code is to display header Bold on mouse left click
				selectFaceGroupBox.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
				bool IsRefreshDisplay = false;
				Infragistics.Win.UltraWinListView.UltraListViewItem mouseSelectedItem = entityListView.ItemFromPoint(e.Location);
				if (mouseSelectedItem != null)
				{
					CADDocument.ClearSelectedEntities();
					PickedEntRestoreData selittedItem = mouseSelectedItem.Tag as PickedEntRestoreData;
					Pair selectedPair = new Pair(selittedItem.EntityId, selittedItem.Node);
					CADDocument.AddSelectedEntity(selectedPair);
					IsRefreshDisplay = true;
				}
				else
				{
					System.Collections.Generic.List<Pair> selectedEntities = CADDocument.GetSelectedEntities();
					if (selectedEntities != null && selectedEntities.Count > 0)
					{
						entityListView.SelectedItems.Clear();
						IsRefreshDisplay = true;
						CADDocument.ClearSelectedEntities();
					}
				}
				if (IsRefreshDisplay)
				{
					Document.RefreshDisplay();
				}
			}
		}
		
		/// <summary>
		/// Set focus to entityListView when the mouse enters the entityListView
		/// This is required as we are using precise selection mode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void faceListView_MouseEnter(object sender, System.EventArgs e)
		{
			entityListView.Focus();
		}

		/// <summary>
		/// Called when Menuitem is clicked in the context menu.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.IGControls.IGMenuItem item = sender as Infragistics.Win.IGControls.IGMenuItem;
			bool bRefreshDisplay = false ;
			if (item == null)
				return;
			// The display is refreshed here only when nothing is selected, because
			// ClearSelectAndHighlightEnty refreshes in the other case.
			if (CADDocument.GetSelectedEntities().Count == 0)
			{
				bRefreshDisplay = true ;
			}
			switch (item.Text)
			{
				case "Remove":
					{
						if (entityListView.SelectedItems != null && entityListView.SelectedItems.Count > 0)
						{
                            bool bWasChanged = false;
							foreach (Infragistics.Win.UltraWinListView.UltraListViewItem subItem in entityListView.SelectedItems)
							{
								PickedEntRestoreData restoreEntity = subItem.Tag as PickedEntRestoreData;
								// Each item is restored, disposed and removed one at a time; GL is
								// regenerated once after the loop.
								restoreEntity.RestoreProperties();
                                if (restoreEntity.Node is CybeLor.EntityItemNode)
                                {
                                    ModifyGL4Data(restoreEntity.EntityId, restoreEntity.Node as CybeLor.EntityItemNode);
                                }
                                restoreEntity.Dispose();
                                bWasChanged = true;
								entityListView.Items.Remove(subItem);
							}
                            if (bWasChanged)
                            { 
							    ReGenerateGL();//Applies the changes to GL.
                            }
						}
					} break;
				case "Remove All":
					{
						RestoreListViewItems();  //reset appearance and remove tag of each items in the list view
					} break;
			}
			ClearSelectAndHighlightEnty();	//Clears the Selected and Highlighted entites
			EnableDisableOkButton();
			if (bRefreshDisplay)
			{
				CADDocument.RefreshDisplay();
			}
		}

		/// <summary>
		/// Handles the OK button click on the feature UI form.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void okBtn_Click(object sender, System.EventArgs e)
		{
			// Note: OK button click even happens only when either Apply Color or Apply Transparency is enabled
			// And that's why we don't need to check whether  ActivateTransparencyChkBox or ActivateColorPickerChkBox is checked

			// Soon after confirm button press, clear all entities that have been added into the list view
			if (entityListView.Items.Count > 0)
			{
				MelveTor.DRARINIXTreeNode rootNode = CADDocument.GetTree().Nodes[0] as MelveTor.DRARINIXTreeNode;

				// The root data object is marked modified so the changes count as unsaved edits.
				if (rootNode != null) //Make root nodes dirty and enure the status becomes modified.
				{
					if (!rootNode.OriginalDataObject.ISMODIFIED)
					{
						rootNode.OriginalDataObject.ISMODIFIED = true;
					}
				}
                if (CADDocument.DocumentState != EnSuiteUIUtility.DOCUMENTSTATE.DATAMODIFIED)
                {
                    // Only a committed document moves to modified; any other state is left as it
                    // is.
                    if (CADDocument.DocumentState == EnSuiteUIUtility.DOCUMENTSTATE.DATACOMMITED)
                    {
                        CADDocument.DocumentState = EnSuiteUIUtility.DOCUMENTSTATE.DATAMODIFIED;
                    }
                }
			}
			// Items are disposed without restoring, which keeps the applied colour and
			// transparency.
			ClearListViewItems();

			okBtn.Enabled = false;

			// The flag is set before ResetFeature so End, which reads it, does not undo the
			// confirmed changes.
			m_bIsOperationDone = true;
			CADDocument.ResetFeature();
		}

		/// <summary>
		/// hadles the cancel button click on the feauture UI form.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cancelBtn_Click(object sender, System.EventArgs e)
		{
			// Clearing the flag makes End restore every listed entity.
			m_bIsOperationDone = false;
			CADDocument.ResetFeature();
		}

		/// <summary>
		/// handles the Colour change event on the Colour picker ctrl.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void colorPicker_ColorChanged(object sender, System.EventArgs e)
		{
			// Colour edits are ignored while the colour option is off, so the picker cannot change
			// entities it is not meant to.
			if (!ActivateColorPickerChkBox.Checked)
			{
				return;
			}
			UpdateColor(); // Updates only when ActivateColorPickerChkBox is checked
		}

		/// <summary>
		/// handles the PickFilter combobox's Value change.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PickFilterComboBox_ValueChanged(object sender, System.EventArgs e)
		{
			// The list holds one kind of entity, so switching the filter first restores and
			// removes everything picked so far.
			RestoreListViewItems();
			if (CADDocument.IsAssembly())
			{
				switch (PickFilterComboBox.SelectedItem.Tag as string)
				{
					case "Body":
						{
							SetPickFilter((int)DRARINIX.CybeLor.CommonUtil.PickFilters.PART);//Only parts can be selected
							m_nSelectedEntity = SelectedEntity.Body;
							break;
						}
					case "Component":
						{
							SetPickFilter((int)DRARINIX.CybeLor.CommonUtil.PickFilters.ASSEMBLY);//Only assemblies can be selected
							m_nSelectedEntity = SelectedEntity.Part;
							break;
						}
				}
			}
			else
			{
				switch (PickFilterComboBox.SelectedItem.Tag as string)
				{
					case "Face":
						{
							SetPickFilter((int)DRARINIX.CybeLor.CommonUtil.PickFilters.FACE);//Only faces can be selected
							m_nSelectedEntity = SelectedEntity.Face;
						}
						break;
					case "Body":
						{
							SetPickFilter((int)DRARINIX.CybeLor.CommonUtil.PickFilters.PART);//Only bodies can be selected
							m_nSelectedEntity = SelectedEntity.Body;
						}
						break;
				}
			}
			EnableDisableOkButton();
			CADDocument.RefreshDisplay();
		}

		/// <summary>
		/// Called when change the check state of color picker
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ActivateColorPickerChkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!ActivateColorPickerChkBox.Checked)//Restore previous colour
			{
				if (entityListView.Items != null && entityListView.Items.Count > 0)//Restore previous Colour.
				{
					for (int i = 0; i < entityListView.Items.Count; i++)
					{
						PickedEntRestoreData restoreEntity = entityListView.Items[i].Tag as PickedEntRestoreData;
						// Turning colour off restores only colour; transparency applied so far
						// stays.
						restoreEntity.RestorePreviousColor();
                        if (restoreEntity.Node is CybeLor.EntityItemNode)
                        {
                            ModifyGL4Data(restoreEntity.EntityId, restoreEntity.Node as CybeLor.EntityItemNode);
                        }
					}
                    ReGenerateGL();
					CADDocument.RefreshDisplay();
				}
			}
			else
			{
				UpdateColor();
			}
			colorPicker.Enabled = ActivateColorPickerChkBox.Checked;
			EnableDisableOkButton();
		}

		/// <summary>
		/// Called when change the check state of transparency
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ActivateTransparencyChkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!ActivateTransparencyChkBox.Checked)
			{
				if (entityListView.Items != null && entityListView.Items.Count > 0)
				{
					for (int i = 0; i < entityListView.Items.Count; i++)
					{
						PickedEntRestoreData restoreEntity = entityListView.Items[i].Tag as PickedEntRestoreData;
                        CybeLor.EntityItemNode entityItem = restoreEntity.Node as CybeLor.EntityItemNode;
                        int entityId = restoreEntity.EntityId;
						// The node and id are read before restoring, since the restore data is
						// used again afterwards.
						restoreEntity.RestorePreviousTransparency();
                        if (entityItem != null)
                        {
                            ModifyGL4Data(entityId, entityItem);
                        }
					}
                    if (CADDocument.CADRenderer is EnSuiteUIUtility.ICADGL4Operations)
                    {
                        ReGenerateGL();
                    }
                    else
                    {
                        CADDocument.RegenerateGL(EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_FACE);
                    }
					CADDocument.RefreshDisplay();
				}

				// OK and Cancel move up to close the gap left by the hidden transparency box, and
				// move back below it when it is shown.
				okBtn.Location = new System.Drawing.Point(okBtn.Location.X, this.TransperancyGBox.Location.Y + this.TransperancyGBox.Margin.Bottom);

				cancelBtn.Location = new System.Drawing.Point(cancelBtn.Location.X, this.TransperancyGBox.Location.Y + this.TransperancyGBox.Margin.Bottom);
			}
			else
			{
				UpdateTransparency();

				okBtn.Location = new System.Drawing.Point(okBtn.Location.X, this.TransperancyGBox.Location.Y + this.TransperancyGBox.Height + 2 * this.TransperancyGBox.Margin.Bottom);

				cancelBtn.Location = new System.Drawing.Point(cancelBtn.Location.X, this.TransperancyGBox.Location.Y + this.TransperancyGBox.Height + 2 * this.TransperancyGBox.Margin.Bottom);
			}
			EnableDisableOkButton();
			this.TransperancyGBox.Visible = ActivateTransparencyChkBox.Checked;
		}
		#endregion

		#region Private Methods

		private void EnableDisableOkButton()
		{
			// OK needs at least one listed item and at least one of the two options on.
			if (ActivateTransparencyChkBox.Checked || ActivateColorPickerChkBox.Checked)
			{
				//if listview items more than 0 then enable ok button.
				if (entityListView.Items.Count > 0)
				{
					okBtn.Enabled = true;
					return;
				}
			}
			okBtn.Enabled = false;
			return;
		}

		/// <summary>
		/// Invoked when value is changed by the transparency slider.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TransparencySliderCtrl_ValueChanged(object sender, System.EventArgs e)
		{
			//Transparency value = 1 - (TransparencySliderCtrl.Value / MaximumValue)
			if (!ActivateTransparencyChkBox.Checked)
			{
				return;
			}
			CADDocument.ClearSelectedEntities();
			CADDocument.ClearHighLightedEntities();
			// The slider runs 0 to 100 and is stored inverted, so slider 80 gives 1 - 80/100 = 0.2
			// here. Appliers then write 1.0 - 0.2 = 0.8 as the transparency, so the slider
			// position equals the transparency in percent.
			float currentSliderValue = (1 - ((float)TransparencySliderCtrl.Value) / 100.0f);
			// Dragging can raise Scroll with an unchanged value; skipping it avoids re-applying
			// transparency and regenerating GL for every item when nothing moved.
			if (m_fTranspValueGL != currentSliderValue)
			{
				m_fTranspValueGL = currentSliderValue;
				UpdateTransparency();
			}
		}

        /// <summary>
        /// Set colour and transparency data to the vbo
        /// </summary>
        /// <param name="EntityID">The entity id of the face to set the data</param>
        /// <param name="entNode">the entity node</param>
        private void ModifyGL4Data(int EntityID, CybeLor.EntityItemNode entNode)
        {
            // Both GL4 helpers only act in the core graphics profile; other profiles pick up
            // changes through RegenerateGL alone.
            if (CADDocument.DisplayControl.DisplayControlProfileType != EnSuiteUIUtility.DISPLAYCONTROLPROFILE.CORE_GRAPHICS_PROFILE)
            {
                return;
            }
            // A whole-body id rebuilds the colour of every face of the body; any other id updates
            // only that one entity's slice of the buffer.
            if ((EntityID == entNode.GetOriginalBody()))
            {
                ReCreateBodyColorBuffer(entNode);
            }
            else
            {
                SetDataToVBO(EntityID, entNode);
            }
        }

        /// <summary>
        /// Set colour and transparency data to the vbo
        /// </summary>
        /// <param name="entityID">The id of the entity to set the data</param>
        /// <param name="entNode">the entity node</param>
        private void ModifyGL4WireframeData(int entityID, CybeLor.EntityItemNode entNode)
        {
            if (CADDocument.DisplayControl.DisplayControlProfileType != EnSuiteUIUtility.DISPLAYCONTROLPROFILE.CORE_GRAPHICS_PROFILE)
            {
                return;
            }
            Dictionary<int, int>.KeyCollection configuredEdges = ((MelveTor.CCEGLDataObject)entNode.OriginalDataObject.GLDataObject).m_EdgeOriginalIds.Keys;
            // Nodes without recorded edge ids have nothing in the VBO to update.
            if (configuredEdges.Count <= 0)
            {
                return;
            }
            foreach (int eaId in configuredEdges)
            {
                SetDataToVBO(eaId, entNode);
            }
        }
        /// <summary>
        /// Set colour and transparency data to the vbo for all the faces of the body that is edited
        /// </summary>
        /// <param name="entNode">the entity node</param>
        private void ReCreateBodyColorBuffer(CybeLor.EntityItemNode entNode)
        {
            int bodyID = entNode.GetOriginalBody();
            List<int> facesOfBody = new List<int>();
            DRARINIX.Drivers.PsUtility.GetFaceList(bodyID, ref facesOfBody);
            foreach (int faceId in facesOfBody)
            {
                SetEntityDataToVBO(faceId, entNode);
            }
            // After all face colours are written, the node's face transparency info and GL
            // transparency table are rebuilt once for the body.
            SetTranspToNodeGLData(entNode);
        }

        /// <summary>
        /// Function sets the color values to the buffer
        /// </summary>
        /// <param name="EntityID"></param>
        /// <param name="entNode"></param>
        /// <returns></returns>
        private bool SetEntityDataToVBO(int EntityID, CybeLor.EntityItemNode entNode)
        {
            if (entNode == null)
            {
                return false;
            }
            if (!CADDocument.IsDocumentInCoreProfileMode())
            {
                return false;
            }
            UnifiedInterop.DRARINIXColor newColor;
            if (ActivateColorPickerChkBox.Checked)
            {
                newColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(colorPicker.Color);
            }
            else
            {
                newColor = entNode.GetColor();
            }

            // This should be called only for faces and edges. But not for bodies
            // This check is added as it crashes occassionsally where BODY also comes to this point
            if (entNode.GetEsDataSubtype() != UnifiedInterop.ESDATASUBTYPE.Solids)
            {
                System.Drawing.Color entityColor = default(System.Drawing.Color);
                if (DRARINIX.Drivers.PsUtility.GetEntityColor(EntityID, ref entityColor))
                {
                    newColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(entityColor);
                }
                else
                {
                    // When no colour is stored on a face or edge, all three channels are set to -1
                    // instead of a real colour. The alpha is still written.
                    newColor.Red = newColor.Green = newColor.Blue = -1;
                }
            }

            //Update colour buffer 
            double transValue = 0;
            // The returned flag reports whether a transparency value exists on the entity. It is
            // passed on so the node's transparency bit follows the entity.
            bool IsTransparency = Drivers.PsUtility.GetTransparencyValue(EntityID, ref transValue);   //Get transparency for the entity(face)
            // The alpha channel is opacity, the complement of the stored transparency: a face at
            // transparency 0.8 gets alpha 0.2, and a face with no stored value keeps transValue 0
            // and gets alpha 1.
            OpenTK.Vector4 currentColor = new OpenTK.Vector4((float)newColor.Red, (float)newColor.Green, (float)newColor.Blue, (float)(1 - transValue));

            // The indexer assumes the entity already has an entry in this node's GL index table;
            // an id not built into the VBO is not checked for here.
            DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.BufferIndexDetail buffDetail = entNode.OriginalDataObject.GLDataObject.EntityGLIndices[EntityID];
            int colorBufferId = entNode.OriginalDataObject.GLDataObject.GLDataVbo.m_iColorBufferID;

            DRARINIX.CoreProfileDisplayUtility.CoreProfileUtility.ModifyVBO(buffDetail, colorBufferId, currentColor);

            return IsTransparency;
        }

        /// <summary>
        /// Set colour and transparency data to the vbo
        /// </summary>
        /// <param name="EntityID">The face id to set the data</param>
        /// <param name="entNode">the entity node</param>
        private void SetDataToVBO(int EntityID, CybeLor.EntityItemNode entNode)
        {
            bool IsTransparency = SetEntityDataToVBO(EntityID, entNode);           
            SetTransparencyofFaceToGLData(entNode, IsTransparency);
        }

        /// <summary>
        /// Update the index table based on the arguement given and then updtaes the degux dictionary and transparency index table
        /// </summary>
        /// <param name="entNode">the entity node</param>
        private void SetTransparencyofFaceToGLData(CybeLor.EntityItemNode entNode, bool bIsTransp)
        {
            ReSetTransparencyBit(entNode, bIsTransp);
            SetUpGLTranspInfo(entNode);
        }

        /// <summary>
        /// Function to update the transparency info in the face id list and the transparency index table
        /// </summary>
        /// <param name="entNode"></param>
        private void SetTranspToNodeGLData(CybeLor.EntityItemNode entNode)
        {
            ReSetFaceTransparencyInNode(entNode);
            SetUpGLTranspInfo(entNode);
        }

        /// <summary>
        /// Renderers without GL4 operations rebuild face and vertex data separately; GL4 renderers
        /// rebuild every entity.
        /// </summary>
        private void ReGenerateGL()
        {
            if (!(CADDocument.CADRenderer is EnSuiteUIUtility.ICADGL4Operations))
            {
                CADDocument.RegenerateGL(EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_FACE);
                CADDocument.RegenerateGL(EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_VERTEX);
            }
            else
            {
                this.CADDocument.ReGenerateAllEntities();
            }
        }

        /// <summary>
        /// Apply Colour by iterating the entity items in the list view.
        /// </summary>
        private void UpdateColor()
        {
            Infragistics.Win.UltraWinListView.UltraListViewItemsCollection itemsCollection = entityListView.Items;
            // A null collection would fall through to the loop; only an empty one returns early.
            if ((itemsCollection != null) && itemsCollection.Count < 1)
            {
                return;
            }

            foreach (Infragistics.Win.UltraWinListView.UltraListViewItem objItem in itemsCollection)
            {
                PickedEntRestoreData restoreEntity = objItem.Tag as PickedEntRestoreData;
                switch (restoreEntity.Node.GetNodeType()) 
                {
                    case UnifiedInterop.NODETYPE.NODETYPE_ENTITY:
                        {
                            CybeLor.EntityItemNode entityNode = restoreEntity.Node as CybeLor.EntityItemNode;
                            ApplyColorToSelEntity(restoreEntity.EntityId, entityNode);                            
                        }
                        break;
                    case UnifiedInterop.NODETYPE.NODETYPE_REFERENCE_POINT:
                        {
                            MelveTor.DRARINIXTreeNode ccItem = restoreEntity.Node as MelveTor.DRARINIXTreeNode;
                            SetPointColor(ccItem);
                        }
                        break;
                    case UnifiedInterop.NODETYPE.NODETYPE_FILEITEMNODE:
                        {
                            ApplyColorToSelEntity(restoreEntity.EntityId, restoreEntity.Node);
                        }
                        break;
                }                
            }
			ReGenerateGL();
            CADDocument.RefreshDisplay();
        }

		/// <summary>
		/// Apply transparency by iterating the entity items in the list view.
		/// </summary>
		private void UpdateTransparency()
		{
			Infragistics.Win.UltraWinListView.UltraListViewItemsCollection itemsCollection = entityListView.Items;
			// Nothing to update with an empty list.
			if (itemsCollection.Count < 1)
			{
				return;
			}

			foreach (Infragistics.Win.UltraWinListView.UltraListViewItem objItem in itemsCollection)
			{
				PickedEntRestoreData restoreEntity = objItem.Tag as PickedEntRestoreData;
				switch (restoreEntity.Node.GetNodeType())
				{
                    // Reference points are not given transparency.
                    case UnifiedInterop.NODETYPE.NODETYPE_FILEITEMNODE:
						ApplyTransparencyToSelEntity(restoreEntity.EntityId, restoreEntity.Node);
						break;
					case UnifiedInterop.NODETYPE.NODETYPE_ENTITY:
						{
							CybeLor.EntityItemNode entityNode = restoreEntity.Node as CybeLor.EntityItemNode;
							if (entityNode != null)
							{
								ApplyTransparencyToSelEntity(restoreEntity.EntityId, entityNode);
							}
						} break;					
				}
			}

            ReGenerateGL();
			CADDocument.RefreshDisplay();
		}

		/// <summary>
		/// Clears the Selected and Highlighted entites
		/// </summary>
		private void ClearSelectAndHighlightEnty()
		{
			bool IsRefreshDisplay = false ;
			// The display is refreshed only if something was actually highlighted or selected, to
			// avoid a needless redraw.
			if (CADDocument.GetHighlightedList().Count > 0)
			{
				 IsRefreshDisplay = true ;
			}
			if (CADDocument.GetSelectedEntities() != null)
			{ 
				if ((IsRefreshDisplay==false) && (CADDocument.GetSelectedEntities().Count > 0))
				{
					IsRefreshDisplay = true ;
				}
			}
			CADDocument.ClearHighLightedEntities();
			CADDocument.ClearSelectedEntities();
			if (IsRefreshDisplay==true)
			{
				Document.RefreshDisplay();
			}
		}

		/// <summary>
		/// Adds the Entity/Node to Listview
		/// </summary>
		/// <param name="obj">Pair to be added to listview</param>
		/// <returns>added or not</returns>
		private bool AddToListView(Pair pair)
		{
			int entityID = Convert.ToInt32(pair.First);
			MelveTor.DRARINIXTreeNode stdNode = pair.Second as MelveTor.DRARINIXTreeNode;

			string key = stdNode.GetUniqueRef();

			bool IsPickedEntAdded = false;

			// Items are keyed by unique tree ref in an assembly and by entity id in a part. Both
			// keys are tested because either may already be present.
			if (entityListView.Items.Exists(entityID.ToString()) || entityListView.Items.Exists(key))
			{
				PickedEntRestoreData lstItem = null;
				if (CADDocument.IsAssembly())
				{
					lstItem = entityListView.Items[key].Tag as PickedEntRestoreData;
				}
				else
				{
					lstItem = entityListView.Items[entityID.ToString()].Tag as PickedEntRestoreData;
				}
				// Only a second pick of the same node is rejected. A different node that shares
				// the key falls through and is added again.
				if (lstItem.Node == (pair.Second as MelveTor.DRARINIXTreeNode))
				{
					return false;
				}
			}

			Infragistics.Win.UltraWinListView.UltraListViewItem listItem = new Infragistics.Win.UltraWinListView.UltraListViewItem();
			switch (stdNode.GetNodeType())
			{
					//Entities
				case UnifiedInterop.NODETYPE.NODETYPE_ENTITY:
					{
						CybeLor.EntityItemNode entityNode = stdNode as CybeLor.EntityItemNode; ;
						listItem = SetToFilterList(entityID, entityNode);
                        // A new item takes the current settings at once, so the preview matches
                        // the panel.
                        if (ActivateColorPickerChkBox.Checked)
                        {
                            ApplyColorToSelEntity(entityID, entityNode);
                        }
                        if (ActivateTransparencyChkBox.Checked)
                        {
                            ApplyTransparencyToSelEntity(entityID, entityNode);
                        }
						IsPickedEntAdded = true;
					} break;
					//points
				case UnifiedInterop.NODETYPE.NODETYPE_REFERENCE_POINT:
					{
						// Points are coloured on add regardless of the colour checkbox.
						listItem.Value = "POINT<" + entityID.ToString() + ">";
						listItem.Appearance.Image = entityImageList.Images[5];
						PickedEntRestoreData restoreEntity = new PickedEntRestoreData(entityID, stdNode);
						listItem.Tag = restoreEntity;
						SetPointColor(stdNode);
						IsPickedEntAdded = true;
					} break;
					//All other entities
				case UnifiedInterop.NODETYPE.NODETYPE_FILEITEMNODE:
					{
						listItem.Value = stdNode.OriginalDataObject.NODENAME;
						listItem.Appearance.Image = entityImageList.Images[1];
						// Assemblies and parts get different icons.
						if ((stdNode as MelveTor.FileItemNode).IsAssembly)
						{
							listItem.Appearance.Image = entityImageList.Images[0];
						}
						PickedEntRestoreData restoreEntity = new PickedEntRestoreData(entityID, stdNode);
						listItem.Tag = restoreEntity;

                        if (ActivateColorPickerChkBox.Checked)
                        {
                            ApplyColorToSelEntity(entityID, stdNode);
                        }

						if (ActivateTransparencyChkBox.Checked)
						{
							ApplyTransparencyToSelEntity(entityID, stdNode);
						}
						IsPickedEntAdded = true;
					} break;
				default:
					IsPickedEntAdded = false;
					break;
			}

            if (IsPickedEntAdded)
            {
                if (CADDocument.IsAssembly())
                {
                    listItem.Key = stdNode.GetUniqueRef();
                }
                else
                {
                    listItem.Key = entityID.ToString();
                }
                entityListView.Items.Add(listItem);
                // The new item becomes the only selected and active item.
                entityListView.SelectedItems.Clear();
                entityListView.SelectedItems.Add(listItem);
                entityListView.ActiveItem = listItem;
                EnableDisableOkButton();
            }

            return IsPickedEntAdded;
        }

		/// <summary>
		/// Used to populate tag and appearance for individual properties.
		/// </summary>
		/// <param name="SelctedEntyid">SelectedEntyid</param>
		private Infragistics.Win.UltraWinListView.UltraListViewItem SetToFilterList(int SelctedEntyid, CybeLor.EntityItemNode entityItemNode)
		{
			Infragistics.Win.UltraWinListView.UltraListViewItem listItem = new Infragistics.Win.UltraWinListView.UltraListViewItem();
			DRARINIX.EnSuiteUIUtility.ENTITYTYPE entityType = (DRARINIX.EnSuiteUIUtility.ENTITYTYPE)Drivers.PsUtility.GetEntityType(SelctedEntyid);
			switch (m_nSelectedEntity)
			{
				case SelectedEntity.Face:
					{
						if (entityItemNode.IsFaceEdgeVertex(SelctedEntyid, ref entityType))
						{
							if (entityType == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_FACE)
							{
								listItem.Value = "FACE<" + SelctedEntyid.ToString() + ">";
								listItem.Appearance.Image = entityImageList.Images[3];
							}
						}
						break;
					}
				case SelectedEntity.Body:
					{
						if (entityType == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_BODY)
						{
							listItem.Value = "BODY<" + SelctedEntyid.ToString() + ">";
							listItem.Appearance.Image = entityImageList.Images[2];
						}
						else if (entityType == DRARINIX.EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_EDGE) //for Arc
						{
							// The curve class of the edge decides only the label; any non-line
							// curve is shown as ARC.
							if ((int)Drivers.PsUtility.EdgeGetCurveType((PLMComponents.Parasolid.PK_.Unsafe.EDGE_t)SelctedEntyid) == (int)PLMComponents.Parasolid.PK_.Unsafe.CLASS_t.PK_CLASS_line)
							{
								listItem.Value = "LINE<" + SelctedEntyid.ToString() + ">";
							}
							else
							{
								listItem.Value = "ARC<" + SelctedEntyid.ToString() + ">";
							}
							
							listItem.Appearance.Image = entityImageList.Images[4];
						}
						break;
					}
			}
			PickedEntRestoreData restoreEntity = new PickedEntRestoreData(SelctedEntyid, entityItemNode);
			listItem.Tag = restoreEntity;
			// This key is replaced in AddToListView by the unique ref in assembly mode. It only
			// holds for parts.
			listItem.Key = SelctedEntyid.ToString();
			return listItem;
		}

		/// <summary>
		/// Apply the transparency for particular entity with respect to SelctedEntyid
		/// </summary>
		/// <param name="SelctedEntyid">entity id</param>
		private void ApplyTransparencyToSelEntity(int SelctedEntyid, MelveTor.DRARINIXTreeNode tNode)
		{
			bool transparencyAtBodyLevel = false;
			//Check in the tree node has the body id which was selected, so that we can apply transparency at body level
			//If the selected entity is body level transparency will be applied to body else will be applied to each entity
			if ((tNode.Parent.Parent == null) && !(tNode is MelveTor.FileItemNode))
			{
				transparencyAtBodyLevel = true;
			}

			//In assembly mode
			//application node won't be having the ID in it we cannot work with current logic
			if (CADDocument.IsAssembly() && !transparencyAtBodyLevel)
			{
				DRARINIX.MelveTor.FileItemNode rootFileNode = tNode.RootNode as DRARINIX.MelveTor.FileItemNode;
				// The assembly path stores transparency as text, e.g. slider 30 gives
				// m_fTranspValueGL 0.7 and the string "0.3".
				double dTransVal = (1.0 - m_fTranspValueGL);
				string sFaceTransp = dTransVal.ToString();
				bool AreInstanceProperties = false;
				// A node directly below the root gets an instance property. Deeper nodes get an
				// override held by the root file node, which then has to be pushed to siblings via
				// SetParentColorTransOverrideState.
				if (tNode.Parent.Parent == null)
				{
					AreInstanceProperties = true;
				}
				if (AreInstanceProperties)
				{
					(tNode as DRARINIX.MelveTor.FileItemNode).AddInstanceProperty(UnifiedInterop.PROPERTY.FACETRANSPARENCY, sFaceTransp, UnifiedInterop.UNITS.NONE, UnifiedInterop.VALUE_TYPE.STRING);
				}
				else
				{
					rootFileNode.SetOverrides((tNode as UnifiedInterop.ITreeNode), UnifiedInterop.PROPERTY.TRANSPARENCY, sFaceTransp, UnifiedInterop.UNITS.NONE, UnifiedInterop.VALUE_TYPE.STRING);
				}
				(tNode.RootNode as DRARINIX.MelveTor.FileItemNode).ResetTransparencyStatusFlag();

                UnifiedInterop.PROPERTY localOverrideProperty = UnifiedInterop.PROPERTY.TRANSPARENCY;
				if (!AreInstanceProperties)
				{
                    SetParentColorTransOverrideState(tNode, localOverrideProperty);
				}

				//reset color override status
				if (tNode is MelveTor.FileItemNode)
				{
                    RemoveChildColorTransOverrides(tNode, rootFileNode, localOverrideProperty);
				}
			}
			else
			{
				// A body id spreads the value to each face; an empty face list leaves the body
				// untouched.
				if ((tNode as CybeLor.EntityItemNode).GetOriginalBody() == SelctedEntyid)
				{
					List<int> faceList = new List<int>();
					Drivers.PsUtility.GetFaceList(SelctedEntyid, ref faceList);
					if (faceList.Count > 0)
					{
						foreach (int face in faceList)
						{
							(tNode as CybeLor.EntityItemNode).SetTransparency(face, 1.0 - m_fTranspValueGL);
							this.ModifyGL4Data(face, tNode as CybeLor.EntityItemNode);
						}
					}
				}
				else
				{
					(tNode as CybeLor.EntityItemNode).SetTransparency(SelctedEntyid, 1.0 - m_fTranspValueGL);
					this.ModifyGL4Data(SelctedEntyid, tNode as CybeLor.EntityItemNode);
				}
			}
		}

        private void RemoveChildColorTransOverrides(MelveTor.DRARINIXTreeNode tNode, MelveTor.FileItemNode rootFileNode, UnifiedInterop.PROPERTY propertyType)
        {
            foreach (MelveTor.DRARINIXTreeNode node in tNode.Nodes)
            {
                string overrideVal = string.Empty;
                if (node != null)
                {
                    bool bColOverridePresent = false;
                    UnifiedInterop.NODETYPE nTYpe = node.GetNodeType();
                    // Reference points are never queried for an override, but their children are
                    // still walked.
                    if (nTYpe != UnifiedInterop.NODETYPE.NODETYPE_REFERENCE_POINT)
                    {
                        bColOverridePresent = node.GetOverridenPropertyValue(propertyType, ref overrideVal);
                    }
                    if (bColOverridePresent)
                    {
                        rootFileNode.RemoveOverrides(node as UnifiedInterop.ITreeNode, propertyType);
                    }
                    // Recursion continues only through entity and point nodes, so nested file item
                    // nodes keep their own overrides.
                    if ((nTYpe == UnifiedInterop.NODETYPE.NODETYPE_ENTITY) ||
                        (nTYpe == UnifiedInterop.NODETYPE.NODETYPE_REFERENCE_POINT))
                    {
                        RemoveChildColorTransOverrides(node, rootFileNode, propertyType);
                    }
                }
            }
        }
		private void SetParentColorTransOverrideState(MelveTor.DRARINIXTreeNode node, UnifiedInterop.PROPERTY propertyType)
		{
			MelveTor.DRARINIXTreeNode parent = node.Parent as MelveTor.DRARINIXTreeNode;
			if (parent != null)
			{
				if (parent.Enabled)
				{
					MelveTor.FileItemNode rootFileNode = parent.RootNode as MelveTor.FileItemNode;
					bool bColOverridePresent = false;
					string val = string.Empty;
					string val1 = string.Empty;
					bColOverridePresent = parent.GetOverridenPropertyValue(propertyType, ref val);
					// When the parent carries an override, it is copied down to every non-assembly
					// file item below it that has none of its own, then removed from the parent.
					// This lets a child differ from its siblings without losing the parent's value
					// for them.
					if (bColOverridePresent)//Get all children which does not have color Override
					{
						List<UnifiedInterop.NODETYPE> nodeTypeList = new List<UnifiedInterop.NODETYPE>(1);
						nodeTypeList.Add(UnifiedInterop.NODETYPE.NODETYPE_FILEITEMNODE);
						Dictionary<MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> allChildrenWithoutColOverride = new Dictionary<MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE>();
						parent.GetAllNodesOfTypes(nodeTypeList, true, ref allChildrenWithoutColOverride);
						foreach (KeyValuePair<MelveTor.DRARINIXTreeNode, UnifiedInterop.NODETYPE> kvPair in allChildrenWithoutColOverride)
						{
							bool bColorOverridePropertiesAvailable = false;
							bColorOverridePropertiesAvailable = kvPair.Key.GetOverridenPropertyValue(propertyType, ref val1);

							if (bColOverridePresent)
							{
								if (bColorOverridePropertiesAvailable == false)
								{
									if (!(kvPair.Key as MelveTor.FileItemNode).IsAssembly)
									{
										rootFileNode.SetOverrides(kvPair.Key as UnifiedInterop.ITreeNode, propertyType, val, UnifiedInterop.UNITS.NONE, UnifiedInterop.VALUE_TYPE.STRING);
									}
								}
							}
						}
						// When we come out of the assembly pick, we need to remove the overrides that are set by the DRARINIX_UNIFIED:set_overrides function.
						rootFileNode.RemoveOverrides(parent as UnifiedInterop.ITreeNode, propertyType);
					}
					// Walks upward until a parent is missing or disabled, so every ancestor's
					// override is split the same way.
					SetParentColorTransOverrideState(parent, propertyType);
				}
			}
		}

		/// <summary>
		/// Apply the choosen colour for particular entity with respect to SelctedEntyid
		/// </summary>
		/// <param name="SelctedEntyid">entity id</param>
		private void ApplyColorToSelEntity(int SelctedEntyid, MelveTor.DRARINIXTreeNode tNode)
		{
			//Tree node is only either root file item node or a face/edge/body child node for the root file item node
			if (tNode.GetNodeType() == UnifiedInterop.NODETYPE.NODETYPE_FILEITEMNODE)
			{
				if (CADDocument.IsAssembly())
				{
					DRARINIX.MelveTor.FileItemNode rootFileNode = tNode.RootNode as DRARINIX.MelveTor.FileItemNode;
					UnifiedInterop.DRARINIXColor parentSelectedColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(colorPicker.Color);
					// Produces text such as "RGB(0,0,255)" for the designer default blue.
					string rgbColorValue = "RGB(" + parentSelectedColor.Red.ToString() + "," + parentSelectedColor.Green.ToString() + "," + parentSelectedColor.Blue.ToString() + ")";
                    bool AreInstanceProperties = false;
					if (tNode.Parent.Parent == null)
					{
						AreInstanceProperties = true;
					}
					if (AreInstanceProperties)
					{
						(tNode as DRARINIX.MelveTor.FileItemNode).AddInstanceProperty(UnifiedInterop.PROPERTY.MODEL_COLOR, rgbColorValue, UnifiedInterop.UNITS.NONE, UnifiedInterop.VALUE_TYPE.STRING);
					}
					else
					{
						rootFileNode.SetOverrides(tNode as UnifiedInterop.ITreeNode, UnifiedInterop.PROPERTY.COLOUR, rgbColorValue, UnifiedInterop.UNITS.NONE, UnifiedInterop.VALUE_TYPE.STRING);
					}
                    UnifiedInterop.PROPERTY propertyType = UnifiedInterop.PROPERTY.COLOUR;
                    if (!AreInstanceProperties)
                    {
                        SetParentColorTransOverrideState(tNode, propertyType);
                    }
                    RemoveChildColorTransOverrides(tNode, rootFileNode, propertyType);
				}
			}
			else if (tNode.GetNodeType() == UnifiedInterop.NODETYPE.NODETYPE_ENTITY)
			{
				DRARINIX.EnSuiteUIUtility.ENTITYTYPE EntityType = (DRARINIX.EnSuiteUIUtility.ENTITYTYPE)Drivers.PsUtility.GetEntityType(SelctedEntyid);
				bool AreInstanceProperties = false;
				if (tNode.Parent.Parent == null)
				{
					AreInstanceProperties = true;
				}
				switch (EntityType)
				{
					case DRARINIX.EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_FACE:
						{
							DRARINIX.Drivers.PsUtility.SetEntityColor(SelctedEntyid, colorPicker.Color);
							ModifyGL4Data(SelctedEntyid, tNode as CybeLor.EntityItemNode);
						} break;

					case DRARINIX.EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_BODY:
						{
							// In an assembly, a body below the top level is coloured by override;
							// at top level or in a part its faces are coloured directly in the
							// modeller.
							if (CADDocument.IsAssembly() && !AreInstanceProperties)
							{
								DRARINIX.MelveTor.FileItemNode rootFileNode = tNode.RootNode as DRARINIX.MelveTor.FileItemNode;
								UnifiedInterop.DRARINIXColor parentSelectedColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(colorPicker.Color);
								string rgbColorValue = "RGB(" + parentSelectedColor.Red.ToString() + "," + parentSelectedColor.Green.ToString() + "," + parentSelectedColor.Blue.ToString() + ")";
								rootFileNode.SetOverrides(tNode as UnifiedInterop.ITreeNode, UnifiedInterop.PROPERTY.COLOUR, rgbColorValue, UnifiedInterop.UNITS.NONE, UnifiedInterop.VALUE_TYPE.STRING);
								SetParentColorTransOverrideState(tNode, UnifiedInterop.PROPERTY.COLOUR);
							}
							else
							{
								List<int> faceList = new List<int>();
								DRARINIX.Drivers.PsUtility.GetFaceList(SelctedEntyid, ref faceList);
								for (int index = 0; index < faceList.Count; index++)
								{
									DRARINIX.Drivers.PsUtility.SetEntityColor(faceList[index], colorPicker.Color);
								}
								ModifyGL4Data(SelctedEntyid, tNode as CybeLor.EntityItemNode);
							}
						} break;

					case DRARINIX.EnSuiteUIUtility.ENTITYTYPE.ENTITYTYPE_EDGE:
						{
							if (CADDocument.IsAssembly())
							{
								DRARINIX.MelveTor.FileItemNode rootFileNode = tNode.RootNode as DRARINIX.MelveTor.FileItemNode;
								UnifiedInterop.DRARINIXColor parentSelectedColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(colorPicker.Color);
								string rgbColorValue = "RGB(" + parentSelectedColor.Red.ToString() + "," + parentSelectedColor.Green.ToString() + "," + parentSelectedColor.Blue.ToString() + ")";
								rootFileNode.SetOverrides(tNode as UnifiedInterop.ITreeNode, UnifiedInterop.PROPERTY.COLOUR, rgbColorValue, UnifiedInterop.UNITS.NONE, UnifiedInterop.VALUE_TYPE.STRING);
								SetParentColorTransOverrideState(tNode, UnifiedInterop.PROPERTY.COLOUR);
							}
							else
							{
								UnifiedInterop.DRARINIXColor newColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(colorPicker.Color);
								SetWireframeColor(tNode as CybeLor.EntityItemNode, newColor);
								// Wireframe colour is always stored as a property; the VBO edit is
								// only made in the core profile.
								if (CADDocument.DisplayControl.DisplayControlProfileType == EnSuiteUIUtility.DISPLAYCONTROLPROFILE.CORE_GRAPHICS_PROFILE)
								{
									ModifyGL4WireframeData(SelctedEntyid, tNode as CybeLor.EntityItemNode);
								}
							}
						} break;
				}
			}
		}

		/// <summary>
		/// Method used to set wireframe colour
		/// </summary>
		/// <param name="entityItemNode">Entity item node</param>
		/// <param name="drarinixColor">Colour</param>
		private void SetWireframeColor(CybeLor.EntityItemNode entityItemNode, UnifiedInterop.DRARINIXColor drarinixColor)
		{
			string rgb = string.Format("RGB({0},{1},{2})", drarinixColor.Red.ToString(), drarinixColor.Green.ToString(), drarinixColor.Blue.ToString());
			entityItemNode.AddInternalProperty(UnifiedInterop.PROPERTY.MODEL_COLOR, rgb, UnifiedInterop.UNITS.NONE, UnifiedInterop.VALUE_TYPE.STRING);

		}

		/// <summary>
		/// Used to set colour of ReferencePointNode
		/// </summary>
		/// <param name="treeNode">tree node</param>
		private void SetPointColor(MelveTor.DRARINIXTreeNode treeNode)
		{
			UnifiedInterop.DRARINIXColor newColor = CCECADFeatureUtility.ConverColorToDRARINIXColor(colorPicker.Color);
			string rgbColor = string.Format("RGB({0},{1},{2})", newColor.Red.ToString(), newColor.Green.ToString(), newColor.Blue.ToString());
			if (CADDocument.IsAssembly())
			{
				(treeNode.RootNode as DRARINIX.MelveTor.FileItemNode).SetOverrides((treeNode as UnifiedInterop.ITreeNode), UnifiedInterop.PROPERTY.COLOUR, rgbColor, UnifiedInterop.UNITS.NONE, UnifiedInterop.VALUE_TYPE.STRING);
                SetParentColorTransOverrideState(treeNode, UnifiedInterop.PROPERTY.COLOUR);
			}
			else
			{
				(treeNode as MelveTor.ReferencePointNode).AddInternalProperty(UnifiedInterop.PROPERTY.MODEL_COLOR, rgbColor, UnifiedInterop.UNITS.NONE, UnifiedInterop.VALUE_TYPE.STRING);
				// Deleting the cached display list forces the point to be redrawn with the new
				// colour.
				DRARINIX.DisplayUtility.GlUtility.DeleteGLList((treeNode as DRARINIX.MelveTor.ReferencePointNode).NODE_DRAW_GLLIST);
			}
		}

		/// <summary>
		/// Clears the ListView items without restoring properties
		/// </summary>
		private void ClearListViewItems()
		{
			if (entityListView.Items.Count < 1)
			{
				return;
			}
			foreach (Infragistics.Win.UltraWinListView.UltraListViewItem objItem in entityListView.Items)
			{
				PickedEntRestoreData restoreEntity = objItem.Tag as PickedEntRestoreData;
				if (restoreEntity != null)
				{
					restoreEntity.Dispose();
				}
			}
			entityListView.Items.Clear();
		}

		/// <summary>
		/// Restore the items in the list view
		/// </summary>
		private void RestoreListViewItems()
		{
			foreach (Infragistics.Win.UltraWinListView.UltraListViewItem objItem in entityListView.Items)
			{
				// Tags are cleared so a second restore over the same items does nothing.
				if (objItem.Tag != null)
				{
					PickedEntRestoreData restoreEntity = objItem.Tag as PickedEntRestoreData;
					if (restoreEntity != null)
					{
						restoreEntity.RestoreProperties();
                        if (restoreEntity.Node is CybeLor.EntityItemNode)
                        {
						    ModifyGL4Data(restoreEntity.EntityId, restoreEntity.Node as CybeLor.EntityItemNode);
                        }
                        restoreEntity.Dispose();
					}
					objItem.Tag = null;
				}
			}
			// GL is regenerated only when something was removed.
			if (entityListView.Items.Count > 0)
			{
				entityListView.Items.Clear();
				this.ReGenerateGL();
			}
		}

		#endregion
	}
}
