using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.CADDocuments;
using DRARINIX.LorlaLio;
using UnifiedInterop;
using DRARINIX.Drivers;
using System.Threading;
using PLMComponents.Parasolid.PK_.Unsafe;

namespace DRARINIX.TalviNix
{

	internal class DRARINIXShrinkWrap : CADFeatureBase, IFeatureUI
	{
		ArrayList ShrinkWrappedBody = new ArrayList();
		private Dictionary<int, EntityItemNode> m_BodyEntityNodeMap = null;

		public DRARINIXShrinkWrap()
		{ }

		/*************************************************************
		'/ This method returns the name of the feature.
		'*************************************************************/
		public string GetFeatureName()
		{
			return "DRARINIXShrinkWrap";
		}

		/*************************************************************
		'/ This method tells if a PropertyGrid is used for the feature.
		'/ Return - True if UI provided through PropertyGrid
		'            False if otherwise
		'************************************************************/

		public bool HasUI()
		{
			return false;
		}

		/*************************************************************
		'/ This method is called when the "Redraw" button is clicked.
		'*************************************************************/

		public void ReDraw()
		{ }

		/*************************************************************
		 '/ This method is called when the feature tool is initialized.
		'*************************************************************/

		public void Initialize()
		{
			ProcessShrinkWrapFeature();
		}
		/*************************************************************
		 '/ This method is called when the feature tool is closed.
		'*************************************************************/
		public void End()
		{
			// End can run more than once. The null checks keep a second call harmless, since
			// ProcessShrinkWrapFeature already clears ShrinkWrappedBody and sets it to null.
			if (ShrinkWrappedBody != null)
			{
				ShrinkWrappedBody.Clear();
				ShrinkWrappedBody = null;
			}
			if (m_BodyEntityNodeMap != null)
			{
				m_BodyEntityNodeMap.Clear();
				m_BodyEntityNodeMap = null;
			}
		}

		/// <summary>
		/// This function returns an original body tag if no transformations were applied on it else returns a copied body with transformations applied on it.
		/// </summary>
		private int TransformOrCopyEntity(EntityItemNode EntityitemNode)
		{
			// bCopyBody is set by GetTransformedBodyTag. When it is false, the returned tag is the
			// node's own body, so it is copied before use and the caller may delete or unite it
			// freely.
			bool bCopyBody = false;
			int bodyTag = EntityitemNode.GetTransformedBodyTag(ref bCopyBody); //This function will return a transformed body if any transformation feature was applied on it.
			//If there were no transformations and no transformation features were applied on it then copy the body.
			if (!bCopyBody)
			{
				int copiedBody = 0;
				DRARINIX.Drivers.PsUtility.CopyEntity(bodyTag, ref copiedBody);
				bodyTag = copiedBody;
			}
			return bodyTag;
		}

		/// <summary>
		/// This function is the entry point for Shrink Wrap feature
		/// </summary>
		public void ProcessShrinkWrapFeature()
		{

			List<NODETYPE> NodeTypesList = new List<NODETYPE>(1);
			NodeTypesList.Add(NODETYPE.ENTITY_ITEM);
			Dictionary<DRARINIXTreeNode, NODETYPE> extractedNodes = base.CADDocument.GetNodesOfTypes(NodeTypesList);
			NodeTypesList.Clear();
			Dictionary<DRARINIXTreeNode, NODETYPE>.Enumerator objDictEnum1 = extractedNodes.GetEnumerator();
			ArrayList GeometryBodyList = new ArrayList();
			ArrayList SolidBodyList = new ArrayList();
			m_BodyEntityNodeMap = new Dictionary<int, EntityItemNode>();


			while (objDictEnum1.MoveNext())
			{
				EntityItemNode bodyNode = objDictEnum1.Current.Key as EntityItemNode;
				//When solidGeometry type is disjoint geometry then there may be multiple bodies stored in body tag field, When transformations settings procuess it will create copies of these entity items for each items.
				//If it is single solid then transform setting process will modifie the body itself.
				int bodyEntity = 0;
				// Solid bodies are always copies or transformed tags, so the merge never changes
				// the source model. Geometry bodies are read-only and are only recorded, keyed by
				// tag so duplicates map to their first node.
				if (bodyNode.GetEsDataSubtype() == ESDATASUBTYPE.Solids)
				{
					bodyEntity = TransformOrCopyEntity(bodyNode);
					SolidBodyList.Add(bodyEntity);
				}
				else if (bodyNode.GetEsDataSubtype() == ESDATASUBTYPE.Solids)
				{
					bodyEntity = bodyNode.GetOriginalBody();
					GeometryBodyList.Add(bodyEntity); //Geometry body, Read Only do not Transform and Copy.
					if (!m_BodyEntityNodeMap.ContainsKey(bodyEntity))
						m_BodyEntityNodeMap.Add(bodyEntity, bodyNode);
				}
			}
			extractedNodes.Clear();

			ArrayList BodyList = (ArrayList)SolidBodyList.Clone();//Bodies to be worked on
			// A merge needs at least two solids. A single copied body is deleted so it does not
			// outlive the feature.
			if (BodyList.Count <= 1)
			{
				if (BodyList.Count == 1)
					DRARINIX.Drivers.PsUtility.DeleteEntity((int)BodyList[0]);

				BodyList.Clear();
				BodyList = null;
				GeometryBodyList.Clear();
				GeometryBodyList = null;
				string Msg = "Could not proceed with Shrink Wrap as it requires multiple solid bodies for processing.";
				DRARINIX.LorlaLio.GeneralUI.ActivateWarningMsgWnd((Form)CADDocument, ((DocumentBase)CADDocument).MainApplication.GetApplicationName(), "Shrink Wrap", Msg);
				return;
			}
			int TargetBody;
			int ToolBody;
			int position = 0;
			int passCount = 0;

			//ProcessDialog Initialization
			DRARINIXProcessDialog pd = new DRARINIXProcessDialog();
			//Start and Show the process dialog
			pd.SetupAndShow(base.Document as Form);

			//Show the progress in a seperate thread
			Thread tProcess = new Thread(pd.ShowProgress);
			tProcess.Start();

			TargetBody = (int)BodyList[0];
			BodyList.Remove(TargetBody);
			// Each pass takes the first body as target and sweeps the rest as tools. A union
			// restarts the sweep at position 0, because the grown target may now touch bodies that
			// were already passed over. BodyList only shrinks when a tool is absorbed or deleted.
			do
			{
				ToolBody = (int)BodyList[position];
				FindTopolClash(ref TargetBody, ref ToolBody, ref BodyList, ref position);
				//All remaining bodies were checked against the target, so continue with the next body as target.
				if (position == BodyList.Count && BodyList.Count > 0)
				{
					int previousTarget = TargetBody;
					TargetBody = (int)BodyList[0];
					BodyList.Remove(BodyList[0]);
					BodyList.Add(previousTarget);
					passCount++;
					position = 0;
					if (passCount > BodyList.Count)
						break;
				}
			}
			while (BodyList.Count > 0);

			tProcess.Join();
			pd.Finish();

			//Display the Shrink Wrapped Body in an external ES3D file
			DisplayShrinkWrapBody(GeometryBodyList);

			ShrinkWrappedBody.Clear();
			ShrinkWrappedBody = null;
			BodyList.Clear();
			BodyList = null;
			GeometryBodyList.Clear();
			GeometryBodyList = null;
		}

		/// <summary>
		/// Combines the disjoint bodies after the shrink wrap operation into a composite body
		/// </summary>
		private void DisplayShrinkWrapBody(ArrayList NonSolidBodies)
		{
			FileItemNode fileItemNode = null;

			string SourceFileName = base.CADDocument.DocumentName;
			string modelFileName = base.CADDocument.SourceFileName;
			modelFileName = CCECADDocumentUtilities.GetModifiedDocumentName(ref SourceFileName, ref modelFileName);

			//Reset the parent node since we are copying the existing es3d document without any node change.
			DRARINIX.MelveTor.DRARINIXTreeNode contextNode = null;

			// The derived document name is the modified model name with the "_ShrinkWrapped.ES3D"
			// suffix added.
			SourceFileName = modelFileName + "_ShrinkWrapped.ES3D";
			Document newDocument = CCECADFeatureUtility.CreateNewDocument(CADDocument, contextNode, SourceFileName);
			if (newDocument == null)
				return;

			DRARINIX.MelveTor.MelveTor melveTor = newDocument.GetMelveTorObject();

			bool isExistingNode = false;
			fileItemNode = (FileItemNode)melveTor.CreateNewNode(null, NODETYPE.FILE_ITEM, SourceFileName, ref isExistingNode);

			fileItemNode.AddInternalProperty(PROPERTY.LABEL, SourceFileName, UNITS.UNITS_NONE, VALUE_TYPE.VT_STRING);

			// This prepends the composite body to NonSolidBodies, so the array built next holds
			// the composite first, then the geometry bodies.
			CombineRegion(ref NonSolidBodies);
			PLMComponents.Parasolid.PK_.Unsafe.BODY_t[] bodyArray = new PLMComponents.Parasolid.PK_.Unsafe.BODY_t[NonSolidBodies.Count];
			for (int i = 0; i < NonSolidBodies.Count; i++)
			{
				bodyArray[i] = (PLMComponents.Parasolid.PK_.Unsafe.BODY_t)(int)NonSolidBodies[i];
			}
			AddShrinkWrappedBodyEntityItemNode(newDocument, fileItemNode, bodyArray);

			if (fileItemNode != null)
			{
				newDocument.ChildNode = fileItemNode;
				CADDocument.AddDocument(newDocument);
			}
			if (SourceFileName != null)
				SourceFileName = null;

			bodyArray = null;
		}


		/// <summary>
		/// This function creates a region with regions of all the disjoint solid bodies
		/// </summary>
		private unsafe void CombineRegion(ref ArrayList NonSolidBodies)
		{
			// ShrinkWrappedBody can still hold tags that were consumed by a later union or deleted
			// after a clash. Only entities that still exist are kept.
			ArrayList solidBodies = new ArrayList();
			for (int i = 0; i < ShrinkWrappedBody.Count; i++)
			{
				if (DRARINIX.Drivers.PsUtility.IsValidEnty((int)ShrinkWrappedBody[i]))
				{
					solidBodies.Add(ShrinkWrappedBody[i]);
				}
			}
			REGION_t target = (REGION_t)0;
			int region_n;
			REGION_t* region;
			// solidBodies[0] must exist, so at least one valid body has to have survived the
			// merge. Its regions are searched for a non-solid one. If there are several, the last
			// one found wins; if there are none, target stays 0.
			BODY.ask_regions((BODY_t)(int)solidBodies[0], &region_n, &region);
			//Finding the non solid region
			for (int j = 0; j < region_n; j++)
			{
				LOGICAL_t is_solid;
				REGION.is_solid(region[j], &is_solid);
				if (is_solid == LOGICAL_t.@false)
				{
					target = region[j];
				}
			}
			// The other valid solids are merged as regions into the first body, giving one
			// composite body.
			for (int i = 1; i < solidBodies.Count; i++)
			{
				REGION.combine_bodies(target, (BODY_t)(int)solidBodies[i]);
			}
			MEMORY.free(region);

			// The composite goes first so it precedes the geometry bodies passed to the new
			// document.
			NonSolidBodies.Insert(0, solidBodies[0]);
		}

		/// <summary>
		/// This function tries to find interset between two bodies and combines them if they overlap.
		/// </summary>
		private unsafe void FindTopolClash(ref int TargetBodies, ref int ToolBodies, ref ArrayList BodyList, ref int position)
		{
			int BodyCount = 1, ToolCount = 1;
			TOPOL_t[] targetBody = new TOPOL_t[BodyCount], toolBody = new TOPOL_t[ToolCount];
			TRANSF_t[] targetTransf = new TRANSF_t[BodyCount], toolTransf = new TRANSF_t[ToolCount];
			TOPOL.clash_o_t options = new TOPOL.clash_o_t(true);
			options.find_all = LOGICAL_t.@true;
			options.find_intersect = LOGICAL_t.@true;
			int Count = 0;

			targetBody[0] = (TOPOL_t)TargetBodies;
			toolBody[0] = (TOPOL_t)ToolBodies;
			TOPOL.clash_t* ansBody;
			TOPOL.clash(BodyCount, targetBody, targetTransf, ToolCount, toolBody, toolTransf, &options, &Count, &ansBody);
			if (Count > 0 && ansBody != null)
			{
				// A single clash result of equal, contains or positive drops one body and returns
				// without a union. The tool leaves BodyList and the surviving body stays the target,
				// while position is kept so the caller tries the next tool. The block also returns
				// before the MEMORY.free below, so ansBody is not released on these paths.
				if (Count == 1)
				{
					if (ansBody->clash_type == TOPOL.clash_type_t.@equal)
					{
						DRARINIX.Drivers.PsUtility.DeleteEntity((int)targetBody[0]);
						BodyList.Remove(ToolBodies);
						TargetBodies = ToolBodies;
						if (!(ShrinkWrappedBody.Contains(TargetBodies)))
							ShrinkWrappedBody.Add(TargetBodies);
						return;
					}
					else if (ansBody->clash_type == TOPOL.clash_type_t.contains)
					{
						DRARINIX.Drivers.PsUtility.DeleteEntity((int)toolBody[0]);
						BodyList.Remove(ToolBodies);
						if (!(ShrinkWrappedBody.Contains(TargetBodies)))
							ShrinkWrappedBody.Add(TargetBodies);
						return;
					}
					else if (ansBody->clash_type == TOPOL.clash_type_t.positive)
					{
						DRARINIX.Drivers.PsUtility.DeleteEntity((int)toolBody[0]);
						BodyList.Remove(ToolBodies);
						if (!(ShrinkWrappedBody.Contains(TargetBodies)))
							ShrinkWrappedBody.Add(TargetBodies);
						return;
					}
				}
				// The clash array is freed here, before the boolean, so that the answer pointer is
				// not used after this point.
				MEMORY.free(ansBody);
				BODY_t body = new BODY_t((int)targetBody[0]);
				int newBodyCount = 0;
				BODY_t* newBody;
				BODY_t[] conflict_body = new BODY_t[1];
				conflict_body[0] = (BODY_t)(int)toolBody[0];
				BODY.boolean_o_t boolOptions = new BODY.boolean_o_t(true);
				boolOptions.function = boolean_function_t.unite;
				boolOptions.merge_imprinted = LOGICAL_t.@true;
				boolOptions.default_tol = 0.0001;
				boolOptions.max_tol = 0.001;
				PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t error = (PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t)0;
				error = BODY.boolean(body, 1, conflict_body, &boolOptions, &newBodyCount, &newBody);
				if (error == PLMComponents.Parasolid.PK_.Unsafe.ERROR.code_t.no_errors && newBody != null)
				{
					// The first result body becomes the new target. Every piece the union returns
					// is recorded, because a unite can split into several disjoint lumps.
					TargetBodies = (int)*newBody;
					BodyList.Remove(ToolBodies);
					for (int i = 0; i < newBodyCount; i++)
					{
						if (!(ShrinkWrappedBody.Contains((int)newBody[i])))
							ShrinkWrappedBody.Add((int)newBody[i]);
					}
					position = 0;
					MEMORY.free(newBody);
				}
				else
				{
					position = position + 1;
					if (!(ShrinkWrappedBody.Contains(ToolBodies)))
						ShrinkWrappedBody.Add(ToolBodies);
				}
			}
			else
			{
				position = position + 1;
				if (!(ShrinkWrappedBody.Contains(ToolBodies)))
					ShrinkWrappedBody.Add(ToolBodies);
			}

		} //End of FindTopolClash function


		/// <summary>
		/// This function adds entity item nodes for the shrink wrapped bodies to the new document.
		/// </summary>
		private void AddShrinkWrappedBodyEntityItemNode(Document newDocument, FileItemNode fileItemNode, PLMComponents.Parasolid.PK_.Unsafe.BODY_t[] ShrinkWrappedBody)
		{
			//Add Body Entity Item Nodes
			if (fileItemNode != null && ShrinkWrappedBody != null)
			{
				bool isValidBodyEntity = false;

				for (int i = 0; i < ShrinkWrappedBody.Length; i++)
				{
					isValidBodyEntity = false;
					EntityItemNode ParentnodeItem = null;
					int BodyEntity = (int)ShrinkWrappedBody[i];
					//Retrieve the ParentnodeItem node pointer if the body came from our EntityItemNode.
					if (m_BodyEntityNodeMap != null && m_BodyEntityNodeMap.ContainsKey(BodyEntity))
					{
						ParentnodeItem = m_BodyEntityNodeMap[BodyEntity];
					}

					//For Shrink Wrap Feature we need to create new Solid bodies for newly created geometry.
					string bodyText = "";
					// Geometry bodies map back to their source node and are re-copied with its
					// transforms. They also reuse its text, so feature ids stay consistent after
					// renames.
					if (ParentnodeItem != null)
					{
						//If the parent body node is found then all the transformations are applied on a copy of its body, which is used for the new Entity Item node
						BodyEntity = TransformOrCopyEntity(ParentnodeItem);
						isValidBodyEntity = true;
						//Since this is a newly added entity we need to use the parent body node text which will be upadted by the name change feature if any. 
						//This is important for Feature List Feat ids to generate correctly. 
						bodyText = ParentnodeItem.Text;
					}
					else if (DRARINIX.Drivers.PsUtility.IsSolidBody(BodyEntity))
					{
						bodyText = "ShrinkWrappedSolid";
						isValidBodyEntity = true;
					}

					// Tags that match no known node and are not solid get no entity node.
					if (isValidBodyEntity) //Will be false for bodies that are neither from a known node nor solid.
					{
						bool isNodeExist = false;
						EntityItemNode bodyEntity = newDocument.GetMelveTorObject().CreateNewNode(fileItemNode, NODETYPE.ENTITY_ITEM, bodyText, ref isNodeExist) as EntityItemNode;//Creating the ShrinkWrapped Entity

						bodyEntity.AddEntity((uint)BodyEntity);
						bodyEntity.AddInternalProperty(PROPERTY.LABEL, bodyText, UNITS.UNITS_NONE, VALUE_TYPE.VT_STRING);
					}
				}
			}

		}//End of AddShrinkWrappedBodyEntityItemNode function

		#region IFeatureUI members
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
		bool IFeatureUI.IsFeatureUIDocked()
		{
			return base.IsFeatureUIDocked();
		}
		bool IFeatureUI.IsTreeFeatureTool()
		{
			return base.IsTreeFeatureTool();
		}
		int IFeatureUI.ValidateInput()
		{
			return base.ValidateInput();
		}
		IDocument IFeatureUI.Document
		{
			get { return base.Document; }
			set { base.Document = value; }
		}
		string IFeatureUI.GetSubToolbar()
		{
			return base.GetSubToolbar();
		}
		string IFeatureUI.GetDisplayTitle()
		{
			return base.GetDisplayTitle();
		}
		int IFeatureUI.GetFeatureUIHeight()
		{
			return base.GetFeatureUIHeight();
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
		#endregion IFeatureUI members
	}//End of DRARINIXShrinkWrap CADFeature class

} //End of namespace
