using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;

using UnifiedInterop;

using DRARINIX.LorlaLio;
using DRARINIX.MelveTor;
using DRARINIX.CybeLor;
using DRARINIX.EnSuiteUIUtility;
using DRARINIX.OpenGL;
using DRARINIX.Drivers;

namespace DRARINIX.CADDocuments
{
	public class DRARINIXNodeGLTools
	{
		/// <summary>
		/// Builds the face and edge display lists for each distinct original body once. A body
		/// whose face or edge tag is already set skips that step, so calling this again only fills
		/// in what is missing.
		/// </summary>
		public static void TessellateDocument(List<EntityItemNode> BodyNodes, DRARINIXProgress Progress)
		{
            ArrayList InterrogatedBodies = new ArrayList();
            // Set once here, before any edge of any body is rendered in the loop below.
            gl.LineWidth(1.4f);
			
            for (int i = 0; i < BodyNodes.Count; i++)
            {
                int iBodyKey = BodyNodes[i].GetOriginalBody();
                // Several nodes can share one original body; only the first node seen for a key
                // does the work.
                if (InterrogatedBodies.Contains(iBodyKey))
                    continue;
                InterrogatedBodies.Add(iBodyKey);

                EntityItemObject obj =  (EntityItemObject)BodyNodes[i].OriginalDataObject;

                //Clear the names associated with any edge, face, vertex drawings in EntityItemObject.cs
                obj.ClearGLPSTagMap();
				
				//Check if the body has display list created and call tessellate document
				// if no display list is created.

				if(obj.m_GLFaceTag == null)
				{
					//Record the Names(Tags) added to GL  :-Faces
					Frustrum.m_GlPsTag += new DelegateGLPSTag(obj.GLPSTagEventFromGO);
					
					// Failures are only logged, so one bad body does not stop the remaining bodies
					// from being tessellated.
					try
					{
						PsUtility.CreateFaceDisplayList(iBodyKey, BodyNodes[i].SPHERERADIUS, Progress);
					}
					catch(Exception exFD)
					{
						CCConvertDocument.WriteLogFile(exFD.Message);
					}
					finally
					{
						// Unsubscribed in finally so tags raised while the next body is built are
						// never recorded into this object.
						Frustrum.m_GlPsTag -= new DelegateGLPSTag(obj.GLPSTagEventFromGO);
					}
				}
				
				if(obj.m_GLEdgeTag == null)
				{
					//Record the Names(Tags) added to GL  :- Edges
					Frustrum.m_GlPSEdgeTag += new DelegateGLPSTag(obj.EdgeGOEvent);
					
					//Render all the body edges here
					try
					{
                        BodyNodes[i].RenderAllBodyEdges();
					}
					catch(Exception exED)
					{
						CCConvertDocument.WriteLogFile(exED.Message);
					}
					finally
					{
						Frustrum.m_GlPSEdgeTag -= new DelegateGLPSTag(obj.EdgeGOEvent);
					}
				}
            }

			//Free the Array
            InterrogatedBodies.Clear();
		}

		//Render Each Nodes
		public static bool RenderNodeData(DRARINIXTreeNode node, ENTITYTYPE type, 
			float[] InstanceColor, bool bPushNodeID, bool bRenderTranspEnt)
		{
			if(node.ISVISIBILE == 0) // Invisible node
				return true;

			bool rtnVal = true;
			// Key must convert to a non-negative 32-bit value, or this throws before any name is
			// pushed.
			uint NodeKey = Convert.ToUInt32(node.Key);

			//Push Node ID used for SelectByPoint
			NODETYPE Type = node.GetNodeType();
			// PushName and PopName are guarded by the same flag with no return between them, so
			// the GL name stack stays balanced.
			if(bPushNodeID)
				gl.PushName(NodeKey);	
			
			// Other node types draw nothing and still return true.
			switch(Type)
			{
				case NODETYPE.ASSEMBLYNODE : 
				case NODETYPE.PARTNODE	   : 
				case NODETYPE.WIRENODE     :
				case NODETYPE.BODYNODE     :
				case NODETYPE.REFERENCENODE :
				case NODETYPE.FACENODE :
				case NODETYPE.PMINODE :
					// A node that does not implement the interface draws nothing and returns true.
					ITreeNodeInterface nodeInterface = node as ITreeNodeInterface;
					if(nodeInterface != null)
						rtnVal = nodeInterface.RenderNode(type, InstanceColor, bPushNodeID, bRenderTranspEnt);
					break;			

			}

			if(bPushNodeID)
				gl.PopName();
		    return (rtnVal);
		}

		//Render Transparent Each Nodes
		public static bool RenderTransparentEntities(DRARINIXTreeNode node, ENTITYTYPE type, float[] InstanceColor, bool bPushNodeID)
		{
			if(node.ISVISIBILE == 0) // Invisible node
				return true;

			bool rtnVal = true;
			uint NodeKey = Convert.ToUInt32(node.Key);

			//Push Node ID used for SelectByPoint
			NODETYPE Type = node.GetNodeType();
			if(bPushNodeID)
				gl.PushName(NodeKey);	
			
			switch(Type)
			{
				case NODETYPE.ASSEMBLYNODE : 
				case NODETYPE.PARTNODE	   : 
				case NODETYPE.WIRENODE     :
				case NODETYPE.BODYNODE     :
				case NODETYPE.REFERENCENODE :
				case NODETYPE.FACENODE :
				case NODETYPE.PMINODE :
					ITreeNodeInterface nodeInterface = node as ITreeNodeInterface;
					if(nodeInterface != null)
						rtnVal = nodeInterface.RenderTransparentEntities(type, InstanceColor, bPushNodeID);
					break;			
			}

			if(bPushNodeID)
				gl.PopName();
		    return (rtnVal);
		}
	}
}
