using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using DRARINIX.CADDocuments;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using PLMComponents.Parasolid.PK_.Unsafe;
using DRARINIX.EnSuiteUIUtility;
using PLMComponents.Parasolid.PK_;
namespace DRARINIX.TalviNix
{
	/// <summary>
	/// Summary description for CADFeatureBase.
	/// </summary>
	public class CADFeatureBase : FeatureBase
	{
		protected ESFeatureDisplayNode m_featureDisplayNode = null;
		private CADDocumentBase cadDoc;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public CADFeatureBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public OnPickSelected pickProperty
		{
			get
			{
				return new OnPickSelected(PickedEntities);
			}
		}
		public bool PickedEntities(PickEventArgs e)
		{
			return false;
		}

		public OnPickValidate PickValidate
		{
			get
			{
				return new OnPickValidate(PickedEntityValidate);
			}
		}
		public OnPickMouseUp pickMouseUpProperty
		{
			get
			{
				return new OnPickMouseUp(pickObj_eventpickMouseUp);
			}
		}


		public void PickedEntityValidate(ref ArrayList pickedents)
		{
		}
		public bool pickObj_eventpickMouseUp()
		{
			return false;
		}

		public OnPickMouseMove pickMouseMoveProperty
		{
			get
			{
				return null;
			}
		}

		//Gets the type of Select to be used in graphic selection/pick event
		public int GetPickFilter()
		{
			return CADDocument.GetPickFilter();
		}

		//Sets the type of Select to be used in graphic selection/pick event
		public void SetPickFilter(int pickFilter)
		{
			CADDocument.SetPickFilter(pickFilter);
		}
		//Sets an additional type of Select to be used in graphic selection/pick event
		public void AddPickFilter(int pickFilter)
		{
			CADDocument.AddPickFilter(pickFilter);
		}
		//Removes a type of Select used in graphic selection/pick event
		public void RemovePickFilter(int pickFilter)
		{
			CADDocument.RemovePickFilter(pickFilter);
		}
		protected void CreateFeatureDisplayNode()
		{
			if (m_featureDisplayNode == null)
			{
				// Create the display node 
				this.m_featureDisplayNode = new ESFeatureDisplayNode();
				// The node ID doubles as the GL display list ID that ClearFeatureDisplayNode later
				// checks and deletes.
				this.m_featureDisplayNode.m_NodeID = (uint)UniqueIDGenerator.GetUniqueTag();
				IFeatureUI 	feature  = this as IFeatureUI ;
				
				// If this panel is not an IFeatureUI, the node is kept but never attached or added
				// to the display list, and later calls will not retry because the field is no
				// longer null.
				if (feature == null)
					return ;

				this.m_featureDisplayNode.SetFeature(feature);
				CADDocument.AddNodeToDisplayList(this.m_featureDisplayNode);
			}
		}
		protected void ClearFeatureDisplayNode()
		{
			if (m_featureDisplayNode != null)
			{
				// The node leaves the display list before its GL list is deleted and the node
				// disposed, so nothing draws it after release; an ID of 0 skips the GL delete.
				CADDocument.RemoveNodeFromDisplayList(this.m_featureDisplayNode);
				if (this.m_featureDisplayNode.m_NodeID > 0 && 
					DRARINIX.DisplayUtility.GlUtility.IsGLList(this.m_featureDisplayNode.m_NodeID))
					DRARINIX.DisplayUtility.GlUtility.DeleteGLList(this.m_featureDisplayNode.m_NodeID);
				this.m_featureDisplayNode.Dispose();
				this.m_featureDisplayNode = null;
			}
		}
		public CADDocumentBase CADDocument
		{
			get
			{
				// cadDoc is never assigned here, so this falls back to the base Document cast to
				// CADDocumentBase, and returns null when there is none.
				if (cadDoc == null)
				{
					if (this.Document != null)
						return this.Document as CADDocumentBase;
			
					return null;
				}
				else
				{
					return cadDoc;
				}
			}
		}

		public bool IsDocumentInCoreProfileMode()
		{
			return CADDocument.IsDocumentInCoreProfileMode();
		}
		public void Redraw_CoreProfile()
		{
		}

		public bool IsSupportedInCoreProfileMode()
		{
			return false;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// HighlightNode
		/// </summary>
		/// <param name="node"></param>
		protected void HighlightNode(FileItemNode node)
		{
			// The -1 first value marks the entry as a file item node rather than a picked graphic
			// entity.
			System.Web.UI.Pair p = new System.Web.UI.Pair(-1, node);
			this.CADDocument.AddSelectedEntity(p);    
		}
		/// <summary>
		/// Returns one tag per BODYITEM node found under fNode, searching recursively; the array
		/// has exactly as many slots as nodes found, so an empty file yields an empty array.
		/// </summary>
		static public TOPOL_t[] GetBodiesOfFileNode(FileItemNode fNode, ref DRARINIX.Drivers.DRARINIXTransBodyList TransBodyList)
		{
			List<UnifiedInterop.NODETYPE> sectypes = new List<UnifiedInterop.NODETYPE> (1);
			sectypes.Add(UnifiedInterop.NODETYPE.BODYITEM);
			System.Collections.Generic.Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE> nodes = new Dictionary<DRARINIXTreeNode,UnifiedInterop.NODETYPE>(); ; 
			fNode.GetNodesOfTypes(sectypes, true, ref nodes);
			sectypes.Clear();
			TOPOL_t[] bodies = new TOPOL_t[nodes.Count];
			Dictionary<DRARINIXTreeNode, UnifiedInterop.NODETYPE>.Enumerator enumerator = nodes.GetEnumerator();
			int cnt = 0;
			while (enumerator.MoveNext())
			{
				EntityItemNode post = enumerator.Current.Key as EntityItemNode;
				bool transformed = false;
				bodies[cnt] = (TOPOL_t)post.GetTransformedBodyTag(ref transformed);
				// Only bodies whose tag came back as a transformed copy are added to
				// TransBodyList, so the caller can tell them apart from the file's own bodies.
				if (transformed)
					TransBodyList.AddBody((int)bodies[cnt]);
				cnt ++;
			}            
			nodes.Clear();
			return bodies;
		}
	}
} //namespace
